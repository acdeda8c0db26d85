/*
 * Service connection states; CONNECTING is first, so it is the default.
 */
namespace Lanrilio.Elemental.Cobra.Common {
    public enum ServiceConnectionStatus {
        CONNECTING,
        CONNECTED,
        NOT_CONNECTED
    }

}
