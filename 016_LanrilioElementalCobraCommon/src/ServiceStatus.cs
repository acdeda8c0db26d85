/*
 * Stages a service can report, from startup through remote, database, license and first-time setup
 * checks to running, plus remote-not-found.
 */
namespace Lanrilio.Elemental.Cobra.Common {
    public enum ServiceStatus {
        STARTING_UP,
        CONNECTING_TO_REMOTE,
        RECONNECTING_TO_REMOTE,
        CONNECTING_TO_DATABASE,
        RECONNECTING_TO_DATABASE,
        CHECKING_LICENSE,
        NEEDS_LICENSE,
        CHECKING_FIRST_TIME_SETUP,
        NEEDS_FIRST_TIME_SETUP,
        CHECKING_FIRST_TIME_SETUP_DATA,
        INITIATING,
        REINITIATING,
        RUNNING,
        REMOTE_SERVICE_NOT_FOUND
    }

}
