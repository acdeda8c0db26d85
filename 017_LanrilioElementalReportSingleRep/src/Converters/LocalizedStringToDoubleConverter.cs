/*
 * Converts between a double and its text for WPF bindings, using
 * LocalizationHelper.CurrentCultureInfo in both directions and ignoring the culture argument the
 * binding passes in.
 */
using Lanrilio.Localization;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Lanrilio.Elemental.Report.SingleReport.Converters
{
    public class LocalizedStringToDoubleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ((double)value).ToString(LocalizationHelper.CurrentCultureInfo.NumberFormat);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {

            if (double.TryParse(value.ToString(), NumberStyles.Any, LocalizationHelper.CurrentCultureInfo.NumberFormat, out double val))
            {
                return val;
            }

            // Text that does not parse, including an empty string, becomes NaN instead of
            // throwing.
            return double.NaN;
        }
    }
}
