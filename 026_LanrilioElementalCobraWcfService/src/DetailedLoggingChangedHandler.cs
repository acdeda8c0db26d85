/*
 * Declares the event handler signature that receives DetailedLoggingChangedEventArgs data.
 */
namespace Lanrilio.Elemental.Cobra.WcfService
{
    public delegate void DetailedLoggingChangedHandler(object sender, DetailedLoggingChangedEventArgs e);
}
