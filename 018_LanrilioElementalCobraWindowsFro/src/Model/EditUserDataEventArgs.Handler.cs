/*
 * Signature of handlers for events that carry user data edit arguments.
 */
namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Model
{
    public delegate void EditUserDataHandler(object sender, EditUserDataEventArgs e);
}
