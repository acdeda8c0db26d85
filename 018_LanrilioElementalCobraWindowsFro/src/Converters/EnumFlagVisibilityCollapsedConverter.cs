using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Converters
{
    /// <summary>
    /// Converter for the visibility of a control,
    /// depending on whether the flags in the specified enum are set or not
    /// if a flag of the enumeration specified at the parameter is set,
    /// the visibility is Visible, otherwise Collapsed
    /// </summary>
    [ValueConversion(typeof(Enum), typeof(Visibility))]
    public class EnumFlagVisibilityCollapsedConverter : IValueConverter
    {
        #region Methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value throws here; an enum parameter of another type than the value also
            // throws.
            return (value as Enum).HasFlag(parameter as Enum) ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only Visible writes back the parameter; Collapsed leaves the source unchanged.
            if (!value.Equals(Visibility.Visible))
                return System.Windows.Data.Binding.DoNothing;

            return parameter;
        }

        #endregion Methods
    }
}
