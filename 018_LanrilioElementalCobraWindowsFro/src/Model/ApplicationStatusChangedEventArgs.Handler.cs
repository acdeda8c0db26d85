/*
 * Signature of handlers that receive application status change notifications with their event
 * data.
 */
namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Model
{
    public delegate void ApplicationStatusChangedHandler(object sender, ApplicationStatusChangedEventArgs e);
}
