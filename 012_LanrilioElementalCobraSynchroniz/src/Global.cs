using Lanrilio.Elemental.Generalized;

namespace Lanrilio.Elemental.Cobra.Synchronizer
{
    /// <summary>
    /// Global synchronizer objects
    /// </summary>
    public static class Global
    {
        /// <summary>
        /// Long timeout for snapshot synchronizations
        /// </summary>
        public static readonly int LOCK_TIMEOUT = 5000;

        /// <summary>
        /// Long lock timeout
        /// </summary>
        public static readonly int LONG_LOCK_TIMEOUT = 10000;
    }
}
