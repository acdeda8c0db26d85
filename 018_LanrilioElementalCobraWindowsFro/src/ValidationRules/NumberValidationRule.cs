/*
 * Validates text as a double within an inclusive range, with the same empty, parse and bound
 * checks and the same localized message keys as IntegerValidationRule. double.MinValue and
 * double.MaxValue mark an unset bound. It also rejects text that ends in "." or ",".
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using Lanrilio.Elemental.Cobra.WindowsFrontend.Properties;
using Lanrilio.Localization;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ValidationRules
{
    public class NumberValidationRule : ValidationRule
    {
        public NumberValidationRule()
        {
            Minimum = double.MinValue;
            Maximum = double.MaxValue;
            IsNullable = false;
        }

        public double Minimum { get; set; }
        public double Maximum { get; set; }
        public bool IsNullable { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            try
            {
                // A non-string value throws here, and the catch returns a failure with an empty
                // message.
                var doubleString = (string) value;

                if (string.IsNullOrEmpty(doubleString))
                    return IsNullable ? new ValidationResult(true, null) : new ValidationResult(false, getErrorMessage());

                // Text ending in "." or "," is refused before parsing, so an entry such as "5."
                // stays invalid while the fraction is still being typed, whatever the parse would
                // make of it.
                if(doubleString.EndsWith(".") || doubleString.EndsWith(","))
                    return new ValidationResult(false, LocalizationHelper.GetLocalizedResources<Local>().GetStringResource("intValidMessage"));

                // double.TryParse uses the current culture with its default float and thousands
                // styles, so "1,000" parses to 1000 where "," is the group separator.
                if (!double.TryParse(doubleString, out var newInt))
                    return new ValidationResult(false, LocalizationHelper.GetLocalizedResources<Local>().GetStringResource("intValidMessage"));

                // Both comparisons are inclusive: with Maximum 2.5, "2.5" passes and "2.51" fails.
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
            // Bounds are printed with ToString in the current culture. For example, Minimum 0.5
            // with no maximum gives "intValidMessageMin" with "0.5" in an English culture.
            if (Minimum != double.MinValue && Maximum == double.MaxValue)
            {
                return LocalizationHelper.GetLocalizedResources<Local>().GetStringResource("intValidMessageMin", Minimum.ToString());
            }

            if (Minimum == double.MinValue && Maximum != double.MaxValue)
            {
                return LocalizationHelper.GetLocalizedResources<Local>().GetStringResource("intValidMessageMax", Maximum.ToString());
            }

            if (Minimum != double.MinValue && Maximum != double.MaxValue)
            {
                return LocalizationHelper.GetLocalizedResources<Local>().GetStringResource("intValidMessageMinMax", Minimum.ToString(), Maximum.ToString());
            }

            return LocalizationHelper.GetLocalizedResources<Local>().GetStringResource("intValidMessage");
        }
    }
}
