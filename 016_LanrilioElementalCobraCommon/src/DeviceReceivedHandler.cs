/*
 * Declares the handler signature receiving a sender and device-received arguments.
 */
namespace Lanrilio.Elemental.Cobra.Common {
    public delegate void DeviceReceivedHandler(object sender, DeviceReceivedEventArgs e);
}
