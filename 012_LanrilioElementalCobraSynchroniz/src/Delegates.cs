/*
 * Defines two event handler signatures, each taking a sender and its own typed event arguments.
 */
namespace Lanrilio.Elemental.Cobra.Synchronizer
{
    public delegate void DeviceReceivedHandler(object sender, DeviceReceivedEventArgs e);
    public delegate void LastSyncUpdatedHandler(object sender, LastSyncUpdatedEventArgs e);
}
