/*
 * Holds two binding converters. TokenTextConverter adjusts strings according to flags passed as
 * the converter parameter: it can show spaces as middle dots and collapse doubled opening braces,
 * and ConvertBack undoes both. TestResultToColorConverter maps a test result to one of three Color
 * resources found in the application. Anything else falls back to a colour passed as the
 * parameter, or to transparent.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using static Lanrilio.Elemental.Generalized.Reading;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Converters
{
    [ValueConversion(typeof(TestResult), typeof(Color))]
    public class TokenTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            TokenTextConverterMode mode;
            // The parameter must be an actual TokenTextConverterMode value; a plain string written
            // in XAML fails the pattern, so the mode becomes NONE and text passes through
            // unchanged.
            if (parameter is TokenTextConverterMode tokenTextConverterMode)
            {
                mode = tokenTextConverterMode;
            }
            else
            {
                mode = TokenTextConverterMode.NONE;
            }

            // Non-string values, null included, are returned untouched.
            if (value is string input)
            {
                if (mode.HasFlag(TokenTextConverterMode.SPACE_AS_DOT))
                {
                    input = input.Replace(' ', '·');
                }
                if (mode.HasFlag(TokenTextConverterMode.ESCAPE_TOKEN_START))
                {
                    // For example "{{name}" becomes "{name}"; closing braces are left alone.
                    input = input.Replace(@"{{", "{");
                }
                return input;
            }
            else
            {
                return value;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            TokenTextConverterMode mode;
            if (parameter is TokenTextConverterMode tokenTextConverterMode)
            {
                mode = tokenTextConverterMode;
            }
            else
            {
                mode = TokenTextConverterMode.NONE;
            }

            if (value is string input)
            {
                if (mode.HasFlag(TokenTextConverterMode.SPACE_AS_DOT))
                {
                    // Middle dots the user typed become spaces too, since they cannot be told
                    // apart from displayed spaces.
                    input = input.Replace('·', ' ');
                }
                if (mode.HasFlag(TokenTextConverterMode.ESCAPE_TOKEN_START))
                {
                    // Each single opening brace is doubled, so "{name}" becomes "{{name}", which
                    // Convert turns back into "{name}".
                    input = input.Replace("{", @"{{");
                }
                return input;
            }
            else
            {
                return value;
            }
        }
    }


    [ValueConversion(typeof(TestResult), typeof(Color))]
    public class TestResultToColorConverter : IValueConverter
    {
        /// <summary>
        /// FindResource throws if a key is missing, and the cast requires each resource to be a
        /// Color rather than a Brush.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            switch (value)
            {
                case TestResult testResult:
                    switch (testResult)
                    {
                        case TestResult.NEGATIVE:
                            return (Color)Application.Current.FindResource("RedFail");
                        case TestResult.INCONCLUSIVE:
                            return (Color)Application.Current.FindResource("AmberInconclusive");
                        case TestResult.POSITIVE:
                            return (Color)Application.Current.FindResource("GreenPass");
                        default:
                            return getDefaultColor(parameter);
                    }
                // Null, non-TestResult values and unlisted results such as NONE get the
                // fallback colour.
                default:
                    return getDefaultColor(parameter);
            }
        }

        /// <summary>
        /// One-way only: any binding that writes back through this converter throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The parameter is used only when it is exactly a Color; a string such as "Red" from XAML
        /// gives Transparent.
        /// </summary>
        protected Color getDefaultColor(object parameter)
        {
            if (parameter != null && parameter.GetType() == typeof(Color))
            {
                return (Color)parameter;
            }

            return Colors.Transparent;
        }
    }
}
