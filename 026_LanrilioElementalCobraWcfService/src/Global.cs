/*
 * Holds two shared lock timeout values, fixed at type initialization.
 */
namespace Lanrilio.Elemental.Cobra.WcfService
{
    public static class Global
    {
        public static readonly int LOCK_TIMEOUT = 5000;
        public static readonly int LONG_LOCK_TIMEOUT = 10000;
    }
}
