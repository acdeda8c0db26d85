/*
 * Handler signature for the LogReceiver's LogReceived event.
 */
namespace Lanrilio.NLogHelpers
{
    public delegate void LogReceivedHandler(object sender, LogEntryArgs e);
}
