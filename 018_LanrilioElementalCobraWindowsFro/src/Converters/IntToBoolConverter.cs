/*
 * Turns an int, a "true"/"false" string or a numeric string into a bool, with only the number 1
 * counting as true. ConvertBack turns a bool into 1 or 0.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Converters
{
    [ValueConversion(typeof(Int32), typeof(bool))]
    public class IntToBoolConverter : IValueConverter
    {
        #region Methods

        // Convert from source property (Int32) to target (bool)
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is int)
            {
                return (int)value == 1 ? true : false;
            }
            else
            {
                // Text is compared after lowering its case, so "True" and "FALSE" are both
                // accepted.
                if (value?.ToString()?.ToLower() == "true" || value?.ToString()?.ToLower() == "false")
                    return value?.ToString()?.ToLower() == "true" ? true : false;

                // Any other text must parse as an int: "1" gives true and "7" gives false, while
                // null or non-numeric text throws.
                return int.Parse(value?.ToString()) == 1 ? true : false;
            }
        }

        // Convert back from target (bool) to source property (Int32)
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a bool throws InvalidCastException.
            return (bool)value ? 1 : 0;
        }

        #endregion Methods
    }
}
