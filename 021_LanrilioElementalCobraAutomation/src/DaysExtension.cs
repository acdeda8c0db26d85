/*
 * Week-day helpers that order days by the current culture's first day of the week and step through
 * System.DayOfWeek with wrap-around, plus a filter that turns a Days flags value into DayOfWeek
 * values in that culture order.
 */
using Lanrilio.Localization;
using System;
using System.Collections.Generic;

namespace Lanrilio.Elemental.Cobra.Automation
{
    public static class DaysExtension
    {
        /// <summary>
        /// Example: with Monday as first day the result runs Monday to Sunday; with Sunday first it
        /// runs Sunday to Saturday.
        /// </summary>
        public static System.DayOfWeek[] GetAllDays()
        {
            var days = new System.DayOfWeek[7];

            var day = LocalizationHelper.CurrentCultureInfo.DateTimeFormat.FirstDayOfWeek;
            for (int i = 0; i < 7; i++)
            {
                days[i] = day;
                day = day.Next();
            }

            return days;
        }

        public static System.DayOfWeek Next(this System.DayOfWeek dayOfWeek)
        {
            // DayOfWeek counts Sunday as 0 and Saturday as 6, so Saturday must wrap back to Sunday
            // instead of incrementing to 7.
            if (dayOfWeek == DayOfWeek.Saturday)
                return DayOfWeek.Sunday;

            return ++dayOfWeek;
        }

        public static System.DayOfWeek Previous(this System.DayOfWeek dayOfWeek)
        {
            // Mirror of Next: Sunday, value 0, wraps to Saturday rather than decrementing to -1.
            if (dayOfWeek == DayOfWeek.Sunday)
                return DayOfWeek.Saturday;

            return --dayOfWeek;
        }

        public static System.DayOfWeek[] GetDays(this Days flagDays)
        {
            var days = new List<DayOfWeek>();

            var day = LocalizationHelper.CurrentCultureInfo.DateTimeFormat.FirstDayOfWeek;
            for (int i = 0; i < 7; i++)
            {
                // Example: Monday | Sunday yields Monday, Sunday for a Monday-first culture and
                // Sunday, Monday for a Sunday-first one.
                if (flagDays.HasFlag(convert(day))) days.Add(day);
                day = day.Next();
            }

            return days.ToArray();
        }

        private static DayOfWeek convert(Days day)
        {
            switch (day)
            {
                case Days.Monday: return DayOfWeek.Monday;
                case Days.Tuesday: return DayOfWeek.Tuesday;
                case Days.Wednesday: return DayOfWeek.Wednesday;
                case Days.Thursday: return DayOfWeek.Thursday;
                case Days.Friday: return DayOfWeek.Friday;
                case Days.Saturday: return DayOfWeek.Saturday;
                case Days.Sunday: return DayOfWeek.Sunday;
                default: throw new Exception(string.Format("Cannot convert {0} to {1}.", day, nameof(DayOfWeek)));
            }
        }

        /// <summary>
        /// Maps each DayOfWeek to its single Days flag for the HasFlag test; values outside Sunday
        /// to Saturday throw.
        /// </summary>
        private static Days convert(DayOfWeek dayOfWeek)
        {
            switch (dayOfWeek)
            {
                case DayOfWeek.Sunday: return Days.Sunday;
                case DayOfWeek.Monday: return Days.Monday;
                case DayOfWeek.Tuesday: return Days.Tuesday;
                case DayOfWeek.Wednesday: return Days.Wednesday;
                case DayOfWeek.Thursday: return Days.Thursday;
                case DayOfWeek.Friday: return Days.Friday;
                case DayOfWeek.Saturday: return Days.Saturday;
                default: throw new Exception(string.Format("Cannot convert {0} to {1}.", dayOfWeek, nameof(Days)));
            }
        }
    }
}
