/*
 * Shared lock timeout values; the long one is twice the default.
 */
namespace Lanrilio.Elemental.Cobra.Automation
{
    public static class Global
    {
        public static readonly int LOCK_TIMEOUT = 5000;
        public static readonly int LONG_LOCK_TIMEOUT = 10000;
    }
}
