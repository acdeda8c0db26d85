/*
 * Process-wide singleton that turns a level name and text into a LogEntry and raises LogReceived
 * with it synchronously on the calling thread.
 */
namespace Lanrilio.NLogHelpers
{
    public class LogReceiver
    {
        public event LogReceivedHandler LogReceived;

        public static LogReceiver Instance
        {
            get
            {
                // Double-checked locking: the volatile field lets the first check skip the lock
                // once the instance exists, and the second check stops two racing threads from
                // each creating one.
                if(logReceiver == null)
                {
                    lock(syncRoot)
                    {
                        if(logReceiver == null)
                        {
                            logReceiver = new LogReceiver();
                        }
                    }
                }

                return logReceiver;
            }
        }

        public static void Log(string level, string text)
        {
            // The NLog level name becomes its ordinal, so "Info" maps to 2.
            int ordinal = NLog.LogLevel.FromString(level).Ordinal;

            Instance.onLog(new LogEntry(ordinal, text));
        }

        internal virtual void onLog(LogEntry logEntry)
        {
            LogReceived?.Invoke(this, new LogEntryArgs(logEntry));
        }

        private LogReceiver()
        {
        }

        private static volatile LogReceiver logReceiver;

        private static readonly object syncRoot = new object();
    }
}
