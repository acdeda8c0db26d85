/*
 * Declares the event handler signature that receives WiFiActiveChangedEventArgs data.
 */
namespace Lanrilio.Elemental.Cobra.WcfService
{
    public delegate void WiFiActiveChangedHandler(object sender, WiFiActiveChangedEventArgs e);
}
