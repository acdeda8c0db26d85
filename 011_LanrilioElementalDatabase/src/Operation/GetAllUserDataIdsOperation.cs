using Lanrilio.Elemental.Generalized;

namespace Lanrilio.Elemental.Database.Operation
{
    /// <summary>
    /// Contains a operation to get all user data ids.
    /// </summary>
    public class GetAllUserDataIdsOperation : Operation
    {
        /// <summary>
        /// Constructor for getting all user data ids.
        /// </summary>
        public GetAllUserDataIdsOperation()
        {
            // Data stays null; the request is fully described by its Type.
            Type = OperationType.GET_ALL_USER_DATA_IDS;
        }
    }
}
