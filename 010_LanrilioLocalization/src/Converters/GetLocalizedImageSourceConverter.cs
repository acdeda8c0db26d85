/*
 * Converts a bound LocalizedResources object into a WPF ImageSource, using the converter parameter
 * as the resource key. Any exception during the lookup is logged and replaced by a small drawn
 * placeholder image, so a failed lookup shows that image in place of an error.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using NLog;

namespace Lanrilio.Localization.Converters
{
    public class GetLocalizedImageSourceConverter : IValueConverter
    {
        #region Fields
        private static Logger logger = LogManager.GetCurrentClassLogger();
        #endregion Fields

        #region Methods
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value of any other type becomes null here; the call below then throws and lands in
            // the fallback branch, as does a parameter that is not a string.
            LocalizedResources localizedResources = value as LocalizedResources;
            try
            {
                return localizedResources.GetResource<ImageSource>((string)parameter);
            }
            catch (Exception e)
            {
                logger.Error(e, string.Format("Localized image for key '{0}' could not be loaded from '{1}'", parameter ?? "NULL", localizedResources?.ToString() ?? "NULL"));
                // The placeholder is a red-filled ellipse with a 2-unit black outline inside a 20
                // by 20 rectangle, which makes a missing image visible on screen.
                GeometryDrawing r = new GeometryDrawing(Brushes.Red, new Pen(Brushes.Black, 2), new EllipseGeometry(new System.Windows.Rect(0, 0, 20, 20)));
                DrawingImage d = new DrawingImage(r);
                return d;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            logger.Warn("Called Method 'ConvertBack', that should not be called.");
            return null;
        }
        #endregion Methods
    }
}
