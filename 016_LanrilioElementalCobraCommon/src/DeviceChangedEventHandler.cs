/*
 * Declares the handler signature receiving a sender and device-changed arguments.
 */
namespace Lanrilio.Elemental.Cobra.Common {
    public delegate void DeviceChangedEventHandler(object sender, DeviceChangedEventArgs e);
}
