using Lanrilio.Elemental.Generalized;

namespace Lanrilio.Elemental.Database.Operation
{
    /// <summary>
    /// Contains a operation to get all factory material library names.
    /// </summary>
    public class GetAllFactoryMaterialLibraries : Operation
    {
        /// <summary>
        /// Constructor for getting all factory material library names.
        /// </summary>
        public GetAllFactoryMaterialLibraries()
        {
            // Data stays null, since listing library names needs no input.
            Type = OperationType.GET_FACTORY_MATERIAL_LIBRARIES;
        }
    }
}
