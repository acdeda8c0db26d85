/*
 * Formats double, int and float values as text, and parses text back to a double with the number
 * format from LocalizationHelper.CurrentCultureInfo. Null or empty input stays empty in both
 * directions.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using Lanrilio.Localization;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Converters
{
    /// <summary>
    /// converts a numberd type to its string representation (current culture)
    /// </summary>
    [ValueConversion(typeof(float?), typeof(string))]
    public class NumberToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || value.ToString() == string.Empty) return string.Empty;
            switch (value)
            {
                case double d:
                    // string.Format without a provider uses the thread's current culture rather
                    // than the culture argument. Under a comma-decimal culture, 2.5 shows as
                    // "2,5".
                    return string.Format("{0}", d);
                case int i:
                    return string.Format("{0}", i);
                case float f:
                    return string.Format("{0}", f);
            }
            // Numeric types that are not listed, such as decimal or long, show as "0".
            return "0";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Empty text sends null back to the source instead of a number.
            if (value == null || value.ToString() == string.Empty) return null;

            // Text that does not parse under that number format throws FormatException.
            return double.Parse(value?.ToString() ?? "", LocalizationHelper.CurrentCultureInfo.NumberFormat);
        }
    }
}
