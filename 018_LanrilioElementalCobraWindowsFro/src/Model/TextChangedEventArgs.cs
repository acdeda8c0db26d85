/*
 * Signature of handlers for text change events and their arguments.
 */
namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Model
{
    public delegate void TextChangedHandler(object sender, TextChangedEventArgs e);
}
