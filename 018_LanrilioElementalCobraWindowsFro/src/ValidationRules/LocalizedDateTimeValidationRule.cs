/*
 * Accepts text when it parses as a date and time in LocalizationHelper's current culture, ignoring
 * the cultureInfo the binding passes in. The parsed value is discarded, because only success
 * matters.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using Lanrilio.Elemental.Cobra.WindowsFrontend.Properties;
using Lanrilio.Localization;
using NLog;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ValidationRules
{
    public class LocalizedDateTimeValidationRule : ValidationRule
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var localizedResources = LocalizationHelper.GetLocalizedResources<Local>();
            try
            {
                // Whitespace anywhere is tolerated, and a value without zone information is taken
                // as local time. A null string simply fails to parse.
                const DateTimeStyles styles = DateTimeStyles.AllowInnerWhite | DateTimeStyles.AllowLeadingWhite | DateTimeStyles.AllowTrailingWhite | DateTimeStyles.AssumeLocal;

                if (DateTime.TryParse((string)value, LocalizationHelper.CurrentCultureInfo, styles, out var newDateTime))
                    return ValidationResult.ValidResult;

                return new ValidationResult(false, localizedResources.GetStringResource("validationErrorNoDate"));
            }
            catch (Exception ex)
            {
                // A non-string value throws at the cast. It is logged as a warning and reported
                // with a generic validation message.
                logger.Warn(ex, "Exception during DateTime validation.");
                return new ValidationResult(false, localizedResources.GetStringResource("validationException"));
            }
        }
    }
}
