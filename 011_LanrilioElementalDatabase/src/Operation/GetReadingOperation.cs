using Lanrilio.Elemental.Generalized;

namespace Lanrilio.Elemental.Database.Operation
{
    /// <summary>
    /// Contains a operation to get a reading.
    /// </summary>
    public class GetReadingOperation : Operation
    {
        /// <summary>
        /// Constructor for getting reading.
        /// </summary>
        /// <param name="id">Identifier of the reading.</param>
        public GetReadingOperation(long id)
        {
            // Data holds a boxed long, so the handler must unbox it as long; unboxing as int would
            // throw.
            Data = id;
            Type = OperationType.GET_READING;
        }
    }
}
