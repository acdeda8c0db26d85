/*
 * Validates WPF input as a double parsed with LocalizationHelper's current culture and lying
 * between Minimum and Maximum, which default to the full double range. Validate ignores its
 * cultureInfo argument and asks getPhrase for the message when a bound is crossed.
 */
using Lanrilio.Elemental.Report.SingleReport.Properties;
using Lanrilio.Localization;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;

namespace Lanrilio.Elemental.Cobra.SingleReport.ValidationRules
{
    class DoubleValidationRule : ValidationRule
    {
        public DoubleValidationRule()
        {
            Minimum = Double.MinValue;
            Maximum = Double.MaxValue;
        }

        public double Minimum { get; set; }
        public double Maximum { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            try
            {
                string stringValue = (string)value;
                // Text ending in the decimal separator, such as "3," under a comma culture, fails
                // with an empty message instead of the parse message.
                if (stringValue.EndsWith(LocalizationHelper.CurrentCultureInfo.NumberFormat.NumberDecimalSeparator))
                    return new ValidationResult(false, string.Empty);

                double doubleValue;
                // NumberStyles.Any also admits group separators, currency symbols, exponents and
                // parentheses.
                if (!Double.TryParse(stringValue, NumberStyles.Any, LocalizationHelper.CurrentCultureInfo.NumberFormat, out doubleValue))
                    return new ValidationResult(false, LocalizationHelper.GetLocalizedResources<Local>().GetStringResource("intValidMessage"));
                else if (doubleValue > Maximum)
                    return new ValidationResult(false, getPhrase());
                else if (doubleValue < Minimum)
                    return new ValidationResult(false, getPhrase());
            }
            catch (Exception)
            {
                // A null value, where EndsWith throws, or a non-string value, where the cast
                // throws, ends here as invalid with an empty message.
                return new ValidationResult(false, "");
            }
            return ValidationResult.ValidResult;
        }

        /// <summary>
        /// Picks the message by which bounds differ from their defaults. Minimum=0 with the default
        /// Maximum gives intValidMessageMin with "0", setting both gives intValidMessageMinMax, and
        /// setting neither gives intValidMessage.
        /// </summary>
        private string getPhrase()
        {
            if (Minimum != Double.MinValue && Maximum == Double.MaxValue)
                return LocalizationHelper.GetLocalizedResources<Local>().GetStringResource("intValidMessageMin", Minimum.ToString());
            else if (Minimum == Double.MinValue && Maximum != Double.MaxValue)
                return LocalizationHelper.GetLocalizedResources<Local>().GetStringResource("intValidMessageMax", Maximum.ToString());
            else if (Minimum != Double.MinValue && Maximum != Double.MaxValue)
                return LocalizationHelper.GetLocalizedResources<Local>().GetStringResource("intValidMessageMinMax", Minimum.ToString(), Maximum.ToString());

            return LocalizationHelper.GetLocalizedResources<Local>().GetStringResource("intValidMessage");
        }
    }
}
