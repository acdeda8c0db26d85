/*
 * Declares the handler signature receiving a sender and devices-request arguments.
 */
namespace Lanrilio.Elemental.Cobra.Common {
    public delegate void DevicesRequestHandler(object sender, DevicesRequestEventArgs e);
}
