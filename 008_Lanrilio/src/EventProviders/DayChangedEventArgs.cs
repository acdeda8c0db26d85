/*
 * Carries the new day of week and derives the day before it, wrapping across the week boundary.
 */
using System;

namespace Lanrilio.EventProviders
{
    public class DayChangedEventArgs : EventArgs
    {
        public DayChangedEventArgs(DayOfWeek dayOfWeek)
        {
            DayOfWeek = dayOfWeek;
        }

        public DayOfWeek DayOfWeek { get; private set; }

        public DayOfWeek PreviousDayOfWeek
        {
            get
            {
                if(DayOfWeek == DayOfWeek.Sunday)
                {
                    return DayOfWeek.Saturday;
                }

                // Sunday is 0 in DayOfWeek, hence the special case above; otherwise Monday (1)
                // minus one gives Sunday (0).
                return DayOfWeek - 1;
            }
        }
    }
}
