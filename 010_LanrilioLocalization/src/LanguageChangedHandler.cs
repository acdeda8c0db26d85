/*
 * Delegate signature of the LocalizedResources.LanguageChanged event.
 */
namespace Lanrilio.Localization
{
    public delegate void LanguageChangedHandler(object sender, LanguageChangedEventArgs e);
}
