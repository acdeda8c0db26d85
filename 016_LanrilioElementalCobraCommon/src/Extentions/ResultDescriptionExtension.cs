/*
 * Fills a brace-delimited template with the Name, Unit and Value of a single result.
 * makeTokenDictionary builds the tokens, and formatToken substitutes them, formatting values with
 * the given culture. Any exception is swallowed without logging and yields Result-Template-Error.
 */
using Lanrilio.Elemental.Generalized;
using StringTokenFormatter;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Lanrilio.Elemental.Cobra.Common.Extentions
{
    public static class ResultDescriptionExtension
    {
        static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        const char INVALID_CHAR_REPLACEMENT = '_';

        /// <summary>
        /// A null result throws inside the try and returns the error string. With replacement on, a
        /// null Name does the same.
        /// </summary>
        public static string GetDescription(this Reading.Result self, string template, CultureInfo cultureInfo, bool replaceInvalidPathChars = false)
        {
            try
            {
                var tokenDictionary = makeTokenDictionary(self, cultureInfo, replaceInvalidPathChars);
                var filename = tokenDictionary
                    .formatToken(cultureInfo, template);
                return filename;
            }
            catch (Exception)
            {
                return "Result-Template-Error";
            }
        }

        static Dictionary<string, object> makeTokenDictionary(Reading.Result result, CultureInfo cultureInfo, bool replaceInvalidPathChars)
        {
            var replacableChars = Path
                .GetInvalidPathChars()
                .Concat(Path.GetInvalidFileNameChars())
                .Distinct()
                .ToArray();
            // Only Name is scrubbed. Unit and Value stay objects, so the formatter can apply the
            // culture to Value.
            var resultName = result.Name;
            if (replaceInvalidPathChars)
            {
                foreach (var invalidChar in replacableChars)
                {
                    resultName = resultName.Replace(invalidChar, INVALID_CHAR_REPLACEMENT);
                }
            }

            var tokenDictionary = new Dictionary<string, object>()
            {
                { "Name", resultName },
                { "Unit", result.Unit },
                { "Value", result.Value }
            };

            return tokenDictionary;
        }

        /// <summary>
        /// The magicall token extention
        /// </summary>
        /// <param name="input"></param>
        /// <param name="provider"></param>
        /// <param name="tokenValues"></param>
        /// <returns></returns>
        static string formatToken(this IDictionary<string, object> tokenValues, IFormatProvider provider, string input)
        {
            // Built per call with the brace markers below, so Name, Unit and Value resolve with
            // case-sensitive token names.
            ITokenMatcher matcher = new DefaultTokenMatcher(new CobraTokenMarkers());
            TokenReplacer replacer =
                    new TokenReplacer(matcher, TokenReplacer.DefaultMappers, new FormatProviderValueFormatter(provider));
            ITokenValueContainer container = new DictionaryTokenValueContainer(tokenValues, matcher);
            return replacer.FormatFromContainer(input, container);
        }

        class CobraTokenMarkers : ITokenMarkers
        {
            public string StartToken => "{";

            public string EndToken => "}";

            public string StartTokenEscaped => "{{";

            public IEqualityComparer<string> TokenNameComparer => StringComparer.InvariantCulture;
        }
    }
}
