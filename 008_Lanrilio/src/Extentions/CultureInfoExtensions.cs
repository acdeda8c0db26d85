/*
 * Builds a culture's date-and-time format from its short date and short time patterns and formats
 * timestamps with it.
 */
using System;
using System.Globalization;

namespace Lanrilio.Extentions
{
    public static class CultureInfoExtensions
    {
        public static string FormatTimestamp(this CultureInfo self, DateTime dateTime)
        {
            return dateTime.ToString(self.GetTimestampFormat(), self);
        }

        public static string GetTimestampFormat(this CultureInfo self)
        {
            // For en-US this gives "M/d/yyyy h:mm tt", so seconds are not shown.
            return self.DateTimeFormat.ShortDatePattern + " " + self.DateTimeFormat.ShortTimePattern;
        }
    }
}
