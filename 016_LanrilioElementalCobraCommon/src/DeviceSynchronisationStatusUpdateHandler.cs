/*
 * Declares the handler signature for one device's synchronisation status updates.
 */
namespace Lanrilio.Elemental.Cobra.Common {

    public delegate void DeviceSynchronisationStatusUpdateHandler(object sender, DeviceSynchronisationStatusUpdateEventArgs e);

}
