/*
 * Declares the handler signature for synchronisation status updates covering several devices.
 */
namespace Lanrilio.Elemental.Cobra.Common {

    public delegate void DevicesSynchronisationStatusUpdateHandler(object sender, DevicesSynchronisationStatusUpdateEventArgs e);

}
