/*
 * Event arguments that wrap one LogEntry for LogReceived handlers.
 */
using System;

namespace Lanrilio.NLogHelpers
{
    public class LogEntryArgs : EventArgs
    {
        public LogEntryArgs(LogEntry logEntry)
        {
            LogEntry = logEntry;
        }

        public LogEntry LogEntry { get; protected set; }
    }
}
