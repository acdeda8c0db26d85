/*
 * Builds a text description of a user data entry by filling a brace-delimited template with the
 * entry's Id and Value. GetDescription first gathers those values into a token dictionary.
 * formatToken then runs the StringTokenFormatter replacer over the template, using
 * CobraTokenMarkers and the caller's culture as format provider. A failure in either step yields a
 * fixed error string instead of an exception.
 */
using Lanrilio.Elemental.Generalized.Data;
using StringTokenFormatter;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;

namespace Lanrilio.Elemental.Cobra.Common.Extentions {
    public static class UserDataDescriptionExtension {
        private const char INVALID_CHAR_REPLACEMENT = '_';

        /// <summary>
        /// Any exception from building tokens or formatting is swallowed, and the literal
        /// "Result-Template-Error" is returned.
        /// </summary>
        public static string GetDescription<T>(this UserDataEntry<T> self, string template, CultureInfo cultureInfo, bool replaceInvalidPathChars = false) {
            try {
                var dict = makeTokenDictionary(self, cultureInfo, replaceInvalidPathChars);                
                return formatToken(template, cultureInfo, dict);                
            } catch (Exception) {
                return "Result-Template-Error";
            }
        }

        /// <summary>
        /// Only two tokens are exposed; for example, "{Id}={Value}" becomes the entry's Id, an
        /// equals sign, then its Value.
        /// </summary>
        private static Dictionary<string, object> makeTokenDictionary<T>(UserDataEntry<T> entry, CultureInfo cultureInfo, bool replaceInvalidPathChars) {
            var invalidPathChars = Path.GetInvalidPathChars().Concat(Path.GetInvalidFileNameChars()).Distinct().ToArray();

            return new Dictionary<string, object>() {
                { "Id", entry.Id },
                { "Value", entry.Value }
            };
        }

        private static string formatToken(this string input, IFormatProvider provider, IDictionary<string, object> tokenValues) {
            var tokenMatcher = new DefaultTokenMatcher(new CobraTokenMarkers());
            // Values are formatted through the supplied provider, so culture affects how numbers
            // and dates render.
            var tokenReplacer = new TokenReplacer(tokenMatcher, TokenReplacer.DefaultMappers, new FormatProviderValueFormatter(provider));
            var valuesContainer = new DictionaryTokenValueContainer(tokenValues, tokenMatcher);

            return tokenReplacer.FormatFromContainer(input, valuesContainer);
        }

        /// <summary>
        /// Tokens use single braces, "{{" writes a literal brace, and names match case-sensitively,
        /// so "{id}" differs from "{Id}".
        /// </summary>
        private class CobraTokenMarkers : ITokenMarkers {
            string ITokenMarkers.StartToken { get { return "{"; } }
            string ITokenMarkers.EndToken { get { return "}"; } }
            string ITokenMarkers.StartTokenEscaped { get { return "{{"; } }
            IEqualityComparer<string> ITokenMarkers.TokenNameComparer { get { return StringComparer.InvariantCulture; } }
        }
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
    }
}
