/*
 * Declares the handler signature receiving a sender and devices-operation arguments.
 */
namespace Lanrilio.Elemental.Cobra.Common {
    public delegate void DevicesOperationHandler(object sender, DevicesOperationEventArgs e);
}
