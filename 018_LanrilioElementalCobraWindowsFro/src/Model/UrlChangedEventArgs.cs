/*
 * Signature of handlers for URL change events, whose arguments arrive as args.
 */
namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Model
{
    public delegate void UrlChangedHandler(object sender, UrlChangedEventArgs args);
}
