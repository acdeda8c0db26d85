/*
 * Signature of handlers for events that carry token insertion arguments.
 */
namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Model
{
    public delegate void InsertTokenHandler(object sender, InsertTokenEventArgs e);
}
