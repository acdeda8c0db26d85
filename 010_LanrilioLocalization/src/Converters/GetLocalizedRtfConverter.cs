/*
 * Converts a bound LocalizedResources object into the raw text of a string resource meant for RTF
 * content, with the converter parameter as the key. On failure the error is logged and the key
 * itself, or "NULL", is returned as the displayed text.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using NLog;

namespace Lanrilio.Localization.Converters
{
    public class GetLocalizedRtfConverter : IValueConverter
    {
        #region Fields
        private static Logger logger = LogManager.GetCurrentClassLogger();
        #endregion Fields

        #region Methods
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            LocalizedResources localizedResources = value as LocalizedResources;
            try
            {
                // GetResource<string> is used rather than GetStringResource, so the braces that
                // RTF markup relies on are not stripped as format tokens.
                return localizedResources.GetResource<string>((string)parameter);
            }
            catch (Exception e)
            {
                logger.Error(e, string.Format("Localized rtf file for key '{0}' could not be loaded from '{1}'", parameter ?? "NULL", localizedResources?.ToString() ?? "NULL"));
                return parameter?.ToString() ?? "NULL";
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
