/*
 * Signature of handlers notified when the readings receiving status changes.
 */
namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Model
{
    public delegate void ReadingsReceivingStatusChangedHandler(object sender, ReadingsReceivingStatusChangedEventArgs e);
}
