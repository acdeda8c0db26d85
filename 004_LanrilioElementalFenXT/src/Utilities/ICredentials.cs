namespace Lanrilio.Elemental.FenXT.Utilities
{
    /// <summary>
    /// Credentials that Authenticator.LogIn accepts; it signs in with the kinds it knows
    /// (UserPasswordCredentials) and refuses any other.
    /// </summary>
    public interface ICredentials
    {
    }
}
