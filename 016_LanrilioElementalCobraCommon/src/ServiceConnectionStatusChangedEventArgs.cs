/*
 * Declares the handler signature receiving service-connection-status-changed event arguments.
 */
namespace Lanrilio.Elemental.Cobra.Common {

    public delegate void ServiceConnectionStatusChangedHandler(object sender, ServiceConnectionStatusChangedEventArgs e);

}
