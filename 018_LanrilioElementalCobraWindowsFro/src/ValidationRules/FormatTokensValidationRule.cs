/*
 * Validates a file name or path pattern whose text may hold format tokens in braces. The checks
 * run in a fixed order and the first failure wins: empty text, then characters forbidden for the
 * editor mode read through Wrapper, then unbalanced braces, then tokens that
 * ReadingDescriptionExtentions.IsValid rejects. Each failure carries a localized message that
 * quotes the first offending match.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using Lanrilio.Elemental.Cobra.Common.Extentions;
using Lanrilio.Elemental.Cobra.WindowsFrontend.Properties;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel;
using Lanrilio.Extentions;
using Lanrilio.Localization;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ValidationRules
{
    public class FormatTokensValidationRule : ValidationRule
    {
        /// <summary>
        /// Because the property is expression-bodied, the resources are fetched from
        /// LocalizationHelper on every access rather than kept in the rule.
        /// </summary>
        private LocalizedResources localizedResources => LocalizationHelper.GetLocalizedResources<Local>();

        public FormatTokensValidationRuleWrapper Wrapper { get; set; }
        public bool CanContainTokens { get; set; } = true;
        public bool IsBasePath { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // A non-string value throws InvalidCastException instead of producing a failed
            // validation result.
            if (!(value is string val))
                throw new InvalidCastException($"{value.GetType()} is not a {typeof(string)}.");

            if (string.IsNullOrEmpty(val))
            {
                return new ValidationResult(false, localizedResources.GetStringResource("pleaseEnterFileName"));
            }

            string invalidChars = null;
            // File names also reject slash, backslash and colon. Local full paths allow the colon
            // only when IsBasePath is set, and remote paths reject it. A null Wrapper or any other
            // mode, such as the wrapper's default SINGLE_LINE_TEXT, leaves invalidChars null and
            // skips the character check.
            switch (Wrapper?.TokenEditorMode)
            {
                case TokenEditorModes.FILE_NAME:
                    invalidChars = Regex.Escape("*?<>\"|/\\:");
                    break;
                case TokenEditorModes.LOCAL_FULL_PATH_WITH_FILE_NAME:
                    if (IsBasePath)
                    {
                        invalidChars = Regex.Escape("*?<>\"|");
                    }
                    else
                    {
                        invalidChars = Regex.Escape("*?<>\"|:");
                    }

                    break;
                case TokenEditorModes.REMOTE_FULL_PATH_WITH_FILE_NAME:
                    invalidChars = Regex.Escape("*?<>\"|:");
                    break;
            }

            if (invalidChars != null)
            {
                // The negative lookahead exempts characters that sit inside a token. A run is
                // reported only if no closing brace follows it before the next opening brace. For
                // "a:{b:c}" in FILE_NAME mode, the first colon is reported because "{" comes next,
                // while the colon in "{b:c}" is followed by "c}" and is skipped.
                var invalidCharactersMatches = val.FindAll($"[{invalidChars}]+(?![^{{]*}})");
                if (invalidCharactersMatches.Any())
                {
                    return new ValidationResult(false, localizedResources.GetStringResource("forbiddenCharacter", invalidCharactersMatches.First().Value));
                }
            }

            if (CanContainTokens)
            {
                // Matches an opening brace that reaches the end or another opening brace before it
                // closes, or a closing brace with no opening brace since the start or the previous
                // closing brace. So "a{b" reports "{b", "{x}b}" reports "}b}", and "{a}{b}"
                // passes.
                var incompleteTokenMatches = val.FindAll($"{{[^}}]*($|{{)|(^|}})[^{{]*}}");
                if (incompleteTokenMatches.Any())
                {
                    return new ValidationResult(false, localizedResources.GetStringResource("incompleteFormatTokens", incompleteTokenMatches.First().Value));
                }
            }

            if (CanContainTokens)
            {
                var tokenMatches = val.FindAll("{[^{}]*}");
                if (tokenMatches.Any())
                {
                    // Each complete token is checked with its braces included, and the first one
                    // that IsValid rejects is named in the message.
                    var invalidTokenMatches = tokenMatches.Where(match => !ReadingDescriptionExtentions.IsValid(match.Value)).ToList();
                    if (invalidTokenMatches.Any())
                    {
                        return new ValidationResult(false, localizedResources.GetStringResource("wrongFormatTokens", invalidTokenMatches.First().Value));
                    }
                }
            }

            return ValidationResult.ValidResult;
        }
    }
}
