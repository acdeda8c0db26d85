/*
 * Immutable ICredentials pairing a user name with a SecureString password. Both are stored as
 * passed, with no null check.
 */
using System.Security;

namespace Lanrilio.Elemental.FenXT.Utilities
{
    public class UserPasswordCredentials : ICredentials
    {
        #region Constructors

        public UserPasswordCredentials(string user, SecureString password)
        {
            User = user;
            Password = password;
        }

        #endregion

        #region Properties

        public string User { get; }

        public SecureString Password { get; }

        #endregion
    }
}
