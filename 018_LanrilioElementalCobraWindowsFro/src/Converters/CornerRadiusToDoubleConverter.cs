/*
 * Converts a CornerRadius into one double for the side named by the converter parameter, taking
 * the larger of that side's two corner radii. Any other input gives 0, and ConvertBack leaves the
 * source untouched.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Converters
{

    public class CornerRadiusToDoubleConverter : IValueConverter
    {
        #region Methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast throws InvalidCastException for a parameter that is not a string; a null
            // parameter passes.
            _ = (string)parameter;

            if (value is CornerRadius cornerRadius)
            {
                // Example: with TopLeft 4, TopRight 8 and BottomLeft 6, "left" gives 6 and "top"
                // gives 8. Matching is case-sensitive, so "Left" falls through to 0.
                switch (parameter)
                {
                    case "left":
                        return Math.Max(cornerRadius.BottomLeft, cornerRadius.TopLeft);
                    case "right":
                        return Math.Max(cornerRadius.BottomRight, cornerRadius.TopRight);
                    case "top":
                        return Math.Max(cornerRadius.TopLeft, cornerRadius.TopRight);
                    case "bottom":
                        return Math.Max(cornerRadius.BottomLeft, cornerRadius.BottomRight);
                }
            }
            return 0d;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }

        #endregion Methods
    }
}
