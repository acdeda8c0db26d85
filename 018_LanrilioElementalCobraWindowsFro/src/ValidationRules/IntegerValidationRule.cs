/*
 * Validates text as a 32-bit integer within an inclusive range. Validate parses the text and
 * compares it against Minimum and Maximum. getErrorMessage phrases the message from whichever
 * bounds differ from the int extremes, so a bound left at its default is unbounded both in the
 * check and in the message.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using Lanrilio.Elemental.Cobra.WindowsFrontend.Properties;
using Lanrilio.Localization;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ValidationRules
{
    public class IntegerValidationRule : ValidationRule
    {
        /// <summary>
        /// With these defaults the rule accepts any int and rejects empty text.
        /// </summary>
        public IntegerValidationRule()
        {
            Minimum = int.MinValue;
            Maximum = int.MaxValue;
            IsNullable = false;
        }

        public int Minimum { get; set; }
        public bool IsNullable { get; set; }
        public int Maximum { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            try
            {
                // A non-string value makes this cast throw, and the catch turns that into a
                // failure with an empty message. Null passes the cast and is treated as empty.
                var intString = (string) value;

                // Empty text that is not allowed reports the range message from getErrorMessage
                // rather than a parse message.
                if (string.IsNullOrEmpty(intString))
                    return IsNullable ? new ValidationResult(true, null) : new ValidationResult(false, getErrorMessage());

                // Parsing uses the thread's current culture, not the cultureInfo argument. Digits
                // beyond the int range also fail here with the generic message.
                if (!int.TryParse(intString, out var newInt))
                    return new ValidationResult(false, LocalizationHelper.GetLocalizedResources<Local>().GetStringResource("intValidMessage"));

                // Both bounds are inclusive: with Maximum 10, "10" passes and "11" fails.
                if (newInt > Maximum)
                    return new ValidationResult(false, getErrorMessage());

                if (newInt < Minimum)
                    return new ValidationResult(false, getErrorMessage());
            }
            catch (Exception)
            {
                return new ValidationResult(false, string.Empty);
            }

            return ValidationResult.ValidResult;
        }

        private string getErrorMessage()
        {
            // The extreme values act as markers for "no bound". With Minimum 1 and Maximum left at
            // int.MaxValue, the message is "intValidMessageMin" with "1". A bound set explicitly
            // to an extreme counts as unset.
            if (Minimum != int.MinValue && Maximum == int.MaxValue)
            {
                return LocalizationHelper.GetLocalizedResources<Local>().GetStringResource("intValidMessageMin", Minimum.ToString());
            }

            if (Minimum == int.MinValue && Maximum != int.MaxValue)
            {
                return LocalizationHelper.GetLocalizedResources<Local>().GetStringResource("intValidMessageMax", Maximum.ToString());
            }

            if (Minimum != int.MinValue && Maximum != int.MaxValue)
            {
                return LocalizationHelper.GetLocalizedResources<Local>().GetStringResource("intValidMessageMinMax", Minimum.ToString(), Maximum.ToString());
            }

            return LocalizationHelper.GetLocalizedResources<Local>().GetStringResource("intValidMessage");
        }
    }
}
