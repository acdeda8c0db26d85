/*
 * Decides whether text on a solid brush should be dark, by computing the colour's relative
 * luminance and testing it against 0.179. That value is where contrast against black,
 * (L+0.05)/0.05, equals contrast against white, 1.05/(L+0.05): (L+0.05)² = 0.0525 gives L ≈ 0.179.
 * Any other brush or null yields false, and alpha is ignored.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Converters
{
    [ValueConversion(typeof(SolidColorBrush), typeof(bool))]
    public class UseDarkTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is SolidColorBrush brush)
            {
                return (calculateLuma(brush.Color) > 0.179);
            }
            else
            {
                return false;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Linearises each sRGB channel, then weights them 0.2126, 0.7152 and 0.0722: white gives
        /// 1.0 and dark text, pure blue gives 0.0722 and light text.
        /// </summary>
        private float calculateLuma(Color color)
        {
            float calcChannel(float channel)
            {
                if (channel <= 0.03928f)
                {
                    return channel / 12.92f;
                }
                else
                {
                    return (float)Math.Pow((channel + 0.055f) / 1.055f, 2.4f);
                }
            }

            float r = calcChannel(color.R / 255f);
            float g = calcChannel(color.G / 255f);
            float b = calcChannel(color.B / 255f);

            return 0.2126f * r + 0.7152f * g + 0.0722f * b;
        }
    }
}
