/*
 * Declares the handler signature receiving a sender and service-status-changed arguments.
 */
namespace Lanrilio.Elemental.Cobra.Common {

    public delegate void ServiceStatusChangedHandler(object sender, ServiceStatusChangedEventArgs e);

}
