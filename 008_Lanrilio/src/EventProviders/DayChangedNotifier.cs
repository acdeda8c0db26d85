/*
 * Raises a static DayChanged event at each local midnight from one shared timer, whose interval is
 * recomputed as the time left until the next midnight. The static constructor creates and starts
 * the timer on first use of the class, and SystemTimeChanged lets callers resync it after a clock
 * change.
 */
using System;
using Timer = System.Timers.Timer;

namespace Lanrilio.EventProviders
{
    public delegate void DayChangedEventHandler(object sender, DayChangedEventArgs e);
    public class DayChangedNotifier
    {
        public static event EventHandler DayChanged;

        static DayChangedNotifier()
        {
            startTimer();
            timer.Start();
        }

        public static void SystemTimeChanged()
        {
            timer.Interval = getSleepTime();
        }

        protected static double getSleepTime()
        {
            // Example: at 22:30 local time this yields 1.5 hours, which is 5,400,000 ms.
            return (DateTime.Today.AddDays(1) - DateTime.Now).TotalMilliseconds;
        }

        protected static Timer timer;

        private static void startTimer()
        {
            timer = new Timer(getSleepTime());

            timer.Elapsed += (sender, e) =>
            {
                // Sender is null and the args arrive typed as EventArgs, so subscribers cast to
                // DayChangedEventArgs; the handler runs on a thread-pool thread.
                DayChanged?.Invoke(null, new DayChangedEventArgs(DateTime.Now.DayOfWeek));
                // AutoReset keeps the timer running, and setting Interval restarts the countdown
                // toward the following midnight.
                timer.Interval = getSleepTime();
            };
        }
    }
}
