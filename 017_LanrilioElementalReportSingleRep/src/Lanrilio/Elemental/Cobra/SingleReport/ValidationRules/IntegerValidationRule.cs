/*
 * Validates input as an Int32 that Int32.TryParse reads and that lies between Minimum and Maximum,
 * which default to the full Int32 range. getErrorMessage names whichever bounds were set in a
 * localized message.
 */
using Lanrilio.Elemental.Report.SingleReport.Properties;
using Lanrilio.Localization;
using System;
using System.Globalization;
using System.Windows.Controls;

namespace Lanrilio.Elemental.Cobra.SingleReport.ValidationRules
{
    class IntegerValidationRule : ValidationRule
    {
        public IntegerValidationRule()
        {
            Minimum = Int32.MinValue;
            Maximum = Int32.MaxValue;
        }

        public int Minimum { get; set; }
        public int Maximum { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            try
            {
                int intValue;
                // Uses the current culture and integer style. Null text fails here, and so does
                // text too large for Int32, such as "3000000000", which therefore gets the generic
                // message rather than a range message.
                if (!Int32.TryParse((string)value, out intValue))
                    return new ValidationResult(false, LocalizationHelper.GetLocalizedResources<Local>().GetStringResource("intValidMessage"));
                else if (intValue > Maximum)
                    return new ValidationResult(false, getErrorMessage());
                else if (intValue < Minimum)
                    return new ValidationResult(false, getErrorMessage());
            }
            catch (Exception)
            {
                // Reached when the value is not a string and the cast throws.
                return new ValidationResult(false, "");
            }
            return ValidationResult.ValidResult;
        }

        /// <summary>
        /// Maps bounds to messages as the double rule does: Maximum=10 with the default Minimum
        /// gives intValidMessageMax with "10".
        /// </summary>
        private string getErrorMessage()
        {
            if (Minimum != Int32.MinValue && Maximum == Int32.MaxValue)
                return LocalizationHelper.GetLocalizedResources<Local>().GetStringResource("intValidMessageMin", Minimum.ToString());
            else if (Minimum == Int32.MinValue && Maximum != Int32.MaxValue)
                return LocalizationHelper.GetLocalizedResources<Local>().GetStringResource("intValidMessageMax", Maximum.ToString());
            else if (Minimum != Int32.MinValue && Maximum != Int32.MaxValue)
                return LocalizationHelper.GetLocalizedResources<Local>().GetStringResource("intValidMessageMinMax", Minimum.ToString(), Maximum.ToString());

            return LocalizationHelper.GetLocalizedResources<Local>().GetStringResource("intValidMessage");
        }
    }
}
