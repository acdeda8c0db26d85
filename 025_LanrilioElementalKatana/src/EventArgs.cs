/*
 * Declares the handler signature for events that carry MessageReceivedEventArgs.
 */
namespace Lanrilio.Elemental.Katana
{
    public delegate void MessageReceivedEventHandler(object sender, MessageReceivedEventArgs e);
}
