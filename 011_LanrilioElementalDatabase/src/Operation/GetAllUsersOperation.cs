using Lanrilio.Elemental.Generalized;

namespace Lanrilio.Elemental.Database.Operation
{
    /// <summary>
    /// Contains a operation to get all users.
    /// </summary>
    public class GetAllUsersOperation : Operation
    {
        /// <summary>
        /// Constructor for getting all users.
        /// </summary>
        public GetAllUsersOperation()
        {
            // Data stays null for this request.
            Type = OperationType.GET_ALL_USERS;
        }
    }
}
