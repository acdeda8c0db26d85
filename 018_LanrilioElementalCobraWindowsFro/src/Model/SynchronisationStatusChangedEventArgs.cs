/*
 * Signature of handlers that receive synchronisation status change notifications.
 */
namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Model
{
    public delegate void SynchronisationStatusChangedHandler(object sender, SynchronisationStatusChangedEventArgs e);
}
