using Lanrilio.Elemental.Generalized;

namespace Lanrilio.Elemental.Database.Operation
{
    /// <summary>
    /// Contains a operation to get all data from user settings.
    /// </summary>
    public class GetUserSettingsOperation : Operation
    {
        /// <summary>
        /// Constructor for getting all users data from user settings.
        /// </summary>
        public GetUserSettingsOperation()
        {
            // Data stays null; nothing selects which settings, so all are fetched.
            Type = OperationType.GET_USER_SETTINGS;
        }
    }
}
