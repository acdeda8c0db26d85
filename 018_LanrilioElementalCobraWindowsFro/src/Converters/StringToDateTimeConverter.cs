using System;
using System.Globalization;
using System.Windows.Data;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Converters
{

    /// <summary>
    /// Converts a string to a DateTime and a DateTime back to a string
    /// </summary>
    [ValueConversion(typeof(string), typeof(DateTime))]
    public class StringToDateTimeConverter : IValueConverter
    {
        #region Methods

        /// <summary>
        /// Text that cannot be parsed yields tick zero, the minimum DateTime, instead of failing.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var stringDate = value as string;
            if (stringDate != null &&
                    DateTime.TryParse(stringDate, out DateTime returnDate))
                return returnDate;

            return new DateTime(0);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DateTime dateTime)
            {
                // Converted to UTC first, so the output's "Z" suffix is accurate.
                dateTime = dateTime.ToUniversalTime();

                // Example: a UTC time of 14:05:09 on 2 March gives "yyyy-03-02T14:05:09Z" with
                // that year.
                return string.Format("{0:yyyy-MM-dd}T{1:HH:mm:ss}Z", dateTime, dateTime);
            }

            return null;
        }

        #endregion Methods
    }
}
