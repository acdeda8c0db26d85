/*
 * Turns one reading, or an array of readings, into text by filling a brace-delimited template.
 * Each public GetDescription call first flattens the reading(s) into a name-to-value token
 * dictionary with makeTokenDictionary. It then hands that dictionary to formatToken, which uses
 * StringTokenFormatter with the nested marker and container classes to substitute tokens,
 * formatting values with the given culture. Any exception in either step is logged and replaced by
 * a fixed error string, so it does not reach the caller. On request, characters that are invalid
 * in paths or file names are replaced with an underscore in the text values before formatting.
 */
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Elemental.XL23D;
using Lanrilio.Extentions;
using NLog;
using StringTokenFormatter;
using Reading = Lanrilio.Elemental.Generalized.Reading;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Lanrilio.Elemental.Cobra.Common.Extentions
{
    public static class ReadingDescriptionExtentions
    {
        static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// When replaceInvalidPathChars is true, every character that Path reports as invalid in a
        /// path or file name is swapped for this one.
        /// </summary>
        const char INVALID_CHAR_REPLACEMENT = '_';

        /// <summary>
        /// Uses the single-reading token set for exactly one reading and the aggregated set
        /// otherwise, and Take(2) stops counting after two elements. An empty array goes to the
        /// multi-reading overload. A null array also goes there, where building its dictionary
        /// throws, so the result is the multi-reading error string.
        /// </summary>
        public static string GetDescriptionForOneOrMany(this Reading[] readings, string template, CultureInfo cultureInfo, bool replaceInvalidPathChars = false, string multiValueSeperator = ", ")
        {
            if (readings != null)
            {
                if (readings.Take(2)?.Count() == 1)
                {
                    return readings
                        .First()
                        .GetDescription(template, cultureInfo, replaceInvalidPathChars);
                }
            }

            return readings
                .GetDescription(template, cultureInfo, replaceInvalidPathChars, multiValueSeperator);
        }

        /// <summary>
        /// A null reading throws inside makeTokenDictionary. The exception is logged with whatever
        /// identifying data is available, and the method returns the error string.
        /// </summary>
        public static string GetDescription(this Reading reading, string template, CultureInfo cultureInfo, bool replaceInvalidPathChars = false)
        {
            try
            {
                var tokenDictionary = makeTokenDictionary(reading, cultureInfo, replaceInvalidPathChars);
                var filename = tokenDictionary
                    .formatToken(cultureInfo, template);
                return filename;
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error getting description for single reading. Template was '" + (template ?? "NULL") + "'. Reading was number '" + (reading?.Number.ToString() ?? "NULL") + "', from device '" + (reading?.DeviceTypeWithSerialNumber ?? "NULL") + "'.");
                // Callers get this fixed text instead of an exception, so a broken template shows
                // up in the produced text rather than stopping the caller.
                return "Reading-Template-Error";
            }
        }

        public static string GetDescription(this Reading[] readings, string template, CultureInfo cultureInfo, bool replaceInvalidPathChars = false, string  multiValueSeperator = ", ")
        {
            try
            {
                var tokenDictionary = makeTokenDictionary(readings, cultureInfo, replaceInvalidPathChars, multiValueSeperator);
                var filename = tokenDictionary
                    .formatToken(cultureInfo, template);
                return filename;
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error getting description for multiple readings. Template was '" + (template ?? "NULL") + "'. Number of readings was '" + (readings?.Length.ToString() ?? "NULL") + "'.");
                return "Multi-Reading-Template-Error";
            }
        }

        /// <summary>
        /// Strips at most one leading '{' and one trailing '}' and judges only the inner text. Text
        /// without a comma is always valid. Text with a comma depends on the None extension applied
        /// to its comma-split parts.
        /// </summary>
        public static bool IsValid(string tokenTag)
        {
            var tok = tokenTag.StartsWith("{") ? tokenTag.Substring("{".Length) : tokenTag;
            tok = tok.EndsWith("}") ? tok.Substring(0, tok.Length - "}".Length) : tok;

            if (tok.Contains(",") && tok.Split(new string[] { "," }, StringSplitOptions.None).None())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Make a dictionary of all possible reading tokens
        /// </summary>
        /// <param name="reading"></param>
        /// <param name="cultureInfo"></param>
        /// <param name="replaceInvalidPathChars"></param>
        /// <returns></returns>
        static Dictionary<string, object> makeTokenDictionary(Reading reading, CultureInfo cultureInfo, bool replaceInvalidPathChars)
        {
            // Merging both invalid sets with Distinct gives one list to scrub with, so a character
            // listed in both sets is replaced in a single pass.
            var replacableChars = Path
                .GetInvalidPathChars()
                .Concat(Path.GetInvalidFileNameChars())
                .Distinct()
                .ToArray();
            // With replacement on, a null DeviceTypeWithSerialNumber makes Replace throw, which
            // ends in the single-reading error string.
            var serialNumber = reading.DeviceTypeWithSerialNumber;
            if (replaceInvalidPathChars)
            {
                foreach (var invalidChar in replacableChars)
                {
                    serialNumber = serialNumber.Replace(invalidChar, INVALID_CHAR_REPLACEMENT);
                }
            }

            // Token names match the multi-reading dictionary, so one template works for both
            // paths. NumberOfReadings is 1, and the plain, earliest and latest timestamps all
            // equal the reading's own timestamp. CreationTimeStamp is the local time at which the
            // dictionary is built.
            var tokenDictionary = new Dictionary<string, object>()
            {
                { "SerialNumbers", serialNumber },
                { "NumberOfReadings", 1},
                { "ReadingNumber", reading.Number },
                { "CreationTimeStamp", DateTime.Now },
                { "TimeStamp", reading.TimeStamp },
                { "LatestTimeStamp", reading.TimeStamp },  //< Shall represent the Latest of multiple readings
                { "EarliestTimeStamp", reading.TimeStamp },  //< the earliest of multiple readings
            };

            // A missing login entry still adds Logins as an empty string, so the token always
            // exists. The cast expects the entry's value to be text.
            if (reading.Data.TryGetEntry(DataEntryId.USER_LOGIN, out DataEntry loginsEntry) == true)
            {
                var loginsString = (string)loginsEntry.Value;
                if (replaceInvalidPathChars)
                {
                    foreach (var invalidChar in replacableChars)
                    {
                        loginsString = loginsString.Replace(invalidChar, INVALID_CHAR_REPLACEMENT);
                    }
                }

                tokenDictionary.Add("Logins", loginsString);
            }
            else
            {
                tokenDictionary.Add("Logins", string.Empty);
            }

            if (reading.AdditionalData.TryGetEntry(AdditionalDataEntryId.SELECTED_MATERIAL_NAME, out AdditionalDataEntry materialEntry) == true)
            {
                var materialsString = (string)materialEntry.Value;
                if (replaceInvalidPathChars)
                {
                    foreach (var invalidChar in replacableChars)
                    {
                        materialsString = materialsString.Replace(invalidChar, INVALID_CHAR_REPLACEMENT);
                    }
                }

                tokenDictionary.Add("MaterialNames", materialsString);
            }
            else
            {
                tokenDictionary.Add("MaterialNames", string.Empty);
            }

            // The reading mode decides which of the two result tokens receives the TEST_RESULT
            // entry. With no mode entry, mode stays NOT_SPECIFIED and the value goes to
            // TestResult.
            var mode = Mode.NOT_SPECIFIED;
            if (reading.Data.TryGetEntry(DataEntryId.XL23D_READING_MODE, out DataEntry modeEntry) == true)
            {
                mode = (Mode)modeEntry.Value;
            }

            // Both start at -2 cast to the enum. The slot that receives no entry below is passed
            // to its string helper with this value unchanged.
            var standardTestResult = (Reading.TestResult)(-2);
            var additionalSampleTestResult = (Reading.TestResult)(-2);
            if (reading.Data.TryGetEntry(DataEntryId.TEST_RESULT, out DataEntry testResultEntry) == true)
            {
                // Example: a reading in ALLOY_PASS_FAIL mode with a POSITIVE entry gets its
                // PassFailResult from POSITIVE, while TestResult is built from the untouched -2
                // value.
                if (mode == Mode.ALLOY_PASS_FAIL)
                {
                    additionalSampleTestResult = (Reading.TestResult)testResultEntry.Value;
                }
                else
                {
                    standardTestResult = (Reading.TestResult)testResultEntry.Value;
                }
            }
            tokenDictionary.Add("TestResult", getTestResultString(standardTestResult, cultureInfo));
            tokenDictionary.Add("PassFailResult", getPassFailString(additionalSampleTestResult, cultureInfo));


            // Each user data entry becomes a token named UserData followed by its Id. Two entries
            // with the same Id make Dictionary.Add throw, which ends in the single-reading error
            // string.
            foreach(var userDataEntry in reading.UserData)
            {
                var keyName = "UserData" + userDataEntry.Id;
                string valueString;
                //< Float values need formatting before being inserted
                if(userDataEntry.Value is float)
                {
                    // string.Format without a provider uses the current thread culture for the
                    // float, and the value becomes text before the token formatter sees it.
                    valueString = string.Format("{0}", userDataEntry.Value);
                }
                else
                {
                    // A null value becomes an empty string, so the replacement loop below never
                    // runs on null.
                    valueString = userDataEntry.Value?.ToString() ?? string.Empty;
                }

                if (replaceInvalidPathChars)
                {
                    foreach (var invalidChar in replacableChars)
                    {
                        valueString = valueString.Replace(invalidChar, INVALID_CHAR_REPLACEMENT);
                    }
                }

                tokenDictionary.Add(keyName, valueString);
            }

            // Each result adds two tokens, ResultValue and ResultUnit followed by the result name,
            // for example ResultValueFe and ResultUnitFe for a result named Fe. Only the
            // single-reading dictionary has these tokens. A repeated result name makes Add throw.
            foreach(var resultEntry in reading.Results)
            {
                var keyName = "ResultValue" + resultEntry.Name;
                string valueString = resultEntry.Value.ToString();
                if (replaceInvalidPathChars)
                {
                    foreach (var invalidChar in replacableChars)
                    {
                        valueString = valueString.Replace(invalidChar, INVALID_CHAR_REPLACEMENT);
                    }
                }
                tokenDictionary.Add(keyName, valueString);

                keyName = "ResultUnit" + resultEntry.Name;
                valueString = resultEntry.Unit.ToString();
                if (replaceInvalidPathChars)
                {
                    foreach (var invalidChar in replacableChars)
                    {
                        valueString = valueString.Replace(invalidChar, INVALID_CHAR_REPLACEMENT);
                    }
                }
                tokenDictionary.Add(keyName, valueString);
            }

            return tokenDictionary;
        }

        /// <summary>
        /// Aggregates an array into the same token names as the single-reading overload. Text
        /// tokens become distinct values joined by multiValueSeperator, timestamps become the
        /// earliest and latest, and test results are combined worst-first. ReadingNumber is empty,
        /// and no ResultValue or ResultUnit tokens are produced.
        /// </summary>
        static Dictionary<string, object> makeTokenDictionary(Reading[] readings, CultureInfo cultureInfo, bool replaceInvalidPathChars, string multiValueSeperator)
        {
            var replacableChars = Path
                .GetInvalidPathChars()
                .Concat(Path.GetInvalidFileNameChars())
                .Distinct()
                .ToArray();
            // Null serial numbers count as empty, and empty ones are dropped. Except already
            // yields distinct values in first-seen order, so A, null, A, B becomes A, B.
            var deviceTypeWithSerialNumbers = readings.Select((reading) => reading.DeviceTypeWithSerialNumber ?? string.Empty)
                .Except(new string[] { string.Empty })
                .Distinct()
                .ToArray();
            var materialNames = new List<string>();
            var logins = new List<string>();
            var testResults = new List<Reading.TestResult>();
            var additionalSampleTestResults = new List<Reading.TestResult>();
            // userDataKeys and orderedTimeStamps are deferred LINQ queries that run again on each
            // enumeration. The timestamp query is enumerated three times when the dictionary is
            // built.
            var userDataKeys = readings.SelectMany((reading) => reading.UserData)
                    .Select((userEntry) => userEntry.Id)
                    .Distinct();
            var orderedTimeStamps = readings.Select((reading) => reading.TimeStamp)
                    .OrderBy((timestamp) => timestamp);
            // A list is created up front for every Id found in any reading, so the loop below can
            // index userDataEntries without a missing-key check.
            var userDataEntries = new Dictionary<string, List<object>>(userDataKeys.Count());
            userDataKeys.ToList().ForEach((entryName) =>
            {
                userDataEntries.Add(entryName, new List<object>());
            });

            // Logins and material names are collected per reading, and readings without those
            // entries add nothing. Duplicates are removed only when the lists are joined.
            foreach (var reading in readings)
            {
                if (reading.Data.TryGetEntry(DataEntryId.USER_LOGIN, out DataEntry loginsEntry) == true)
                {
                    var loginsString = (string)loginsEntry.Value;
                    if (replaceInvalidPathChars)
                    {
                        foreach (var invalidChar in replacableChars)
                        {
                            loginsString = loginsString.Replace(invalidChar, INVALID_CHAR_REPLACEMENT);
                        }
                    }

                    logins.Add(loginsString);
                }

                if (reading.AdditionalData.TryGetEntry(AdditionalDataEntryId.SELECTED_MATERIAL_NAME, out AdditionalDataEntry materialEntry) == true)
                {
                    var materialString = (string)materialEntry.Value;
                    if (replaceInvalidPathChars)
                    {
                        foreach (var invalidChar in replacableChars)
                        {
                            materialString = materialString.Replace(invalidChar, INVALID_CHAR_REPLACEMENT);
                        }
                    }

                    materialNames.Add(materialString);
                }

                var mode = Mode.NOT_SPECIFIED;
                if (reading.Data.TryGetEntry(DataEntryId.XL23D_READING_MODE, out DataEntry modeEntry) == true)
                {
                    mode = (Mode)modeEntry.Value;
                }
                // The mode routing is the same as in the single-reading overload: ALLOY_PASS_FAIL
                // results feed PassFailResult, and all other results feed TestResult.
                if (reading.Data.TryGetEntry(DataEntryId.TEST_RESULT, out DataEntry testResultEntry) == true)
                {
                    if (mode == Mode.ALLOY_PASS_FAIL)
                    {
                        additionalSampleTestResults.Add((Reading.TestResult)testResultEntry.Value);
                    }
                    else
                    {
                        testResults.Add((Reading.TestResult)testResultEntry.Value);
                    }
                }

                foreach (var userEntry  in reading.UserData)
                {
                    userDataEntries[userEntry.Id].Add(userEntry.Value);
                }
            }

            var serialNumbers = string.Join(multiValueSeperator, deviceTypeWithSerialNumbers);
            // Deduplication keeps first-seen order, so logins x, y, x join to "x, y" with the
            // default separator.
            var uniqueLogins = string.Join(multiValueSeperator, logins.Distinct().ToArray());
            var uniqueMaterialsNames = string.Join(multiValueSeperator, materialNames.Distinct().ToArray());
            var totalResult = (Reading.TestResult)(-2);
            // The worst result wins. Any NEGATIVE makes the total NEGATIVE; otherwise any
            // INCONCLUSIVE makes it INCONCLUSIVE; otherwise it is POSITIVE only when every entry
            // is POSITIVE. Example: POSITIVE and INCONCLUSIVE give INCONCLUSIVE. With no entries,
            // the -2 start value remains.
            if (testResults.Any() == true)
            {
                if (testResults.Any((testResult) => testResult == Reading.TestResult.NEGATIVE) == true)
                {
                    totalResult = Reading.TestResult.NEGATIVE;
                }
                else if (testResults.Any((testResult) => testResult == Reading.TestResult.INCONCLUSIVE) == true)
                {
                    totalResult = Reading.TestResult.INCONCLUSIVE;
                }
                else if(testResults.All((testResult) => testResult == Reading.TestResult.POSITIVE) == true)
                {
                    totalResult = Reading.TestResult.POSITIVE;
                }
            }
            var totalSampleResult = (Reading.TestResult)(-2);
            // The pass/fail total has no INCONCLUSIVE step. POSITIVE plus INCONCLUSIVE is neither
            // any-NEGATIVE nor all-POSITIVE, so it keeps the -2 start value.
            if (additionalSampleTestResults.Any() == true)
            {
                if (additionalSampleTestResults.Any((testResult) => testResult == Reading.TestResult.NEGATIVE) == true)
                {
                    totalSampleResult = Reading.TestResult.NEGATIVE;
                }
                else if (additionalSampleTestResults.All((testResult) => testResult == Reading.TestResult.POSITIVE) == true)
                {
                    totalSampleResult = Reading.TestResult.POSITIVE;
                }
            }

            // Scrubbing after the join also replaces invalid characters inside
            // multiValueSeperator. Logins and material names were already scrubbed item by item,
            // so this pass adds the separator and the serial numbers.
            if (replaceInvalidPathChars)
            {
                foreach (var invalidChar in replacableChars)
                {
                    serialNumbers = serialNumbers.Replace(invalidChar, INVALID_CHAR_REPLACEMENT);
                    uniqueLogins = uniqueLogins.Replace(invalidChar, INVALID_CHAR_REPLACEMENT);
                    uniqueMaterialsNames = uniqueMaterialsNames.Replace(invalidChar, INVALID_CHAR_REPLACEMENT);
                }
            }

            // With an empty array, NumberOfReadings is 0 and all three timestamps take the default
            // value of the timestamp type.
            var tokenDictionary = new Dictionary<string, object>()
            {
                { "SerialNumbers", serialNumbers },
                { "NumberOfReadings", readings.Length},
                { "ReadingNumber", string.Empty},
                { "CreationTimeStamp", DateTime.Now },
                { "TimeStamp", orderedTimeStamps.FirstOrDefault() },
                { "EarliestTimeStamp", orderedTimeStamps.FirstOrDefault() },  //< the earliest of multiple readings
                { "LatestTimeStamp", orderedTimeStamps.LastOrDefault() },  //< Shall represent the Latest of multiple readings
                { "Logins", uniqueLogins },
                { "MaterialNames", uniqueMaterialsNames },
                { "TestResult", getTestResultString(totalResult, cultureInfo) },
                { "PassFailResult", getPassFailString(totalSampleResult, cultureInfo) },
            };

            // Values are deduplicated with default object equality before joining, and string.Join
            // writes a null as empty text. Two readings whose UserData values are both 5 therefore
            // produce 5 once.
            foreach(var entry in userDataEntries)
            {
                var keyName = "UserData" + entry.Key;
                var value  = string.Join(
                    multiValueSeperator, 
                    entry.Value.Distinct().ToArray());

                if (replaceInvalidPathChars)
                {
                    foreach (var invalidChar in replacableChars)
                    {
                        value = value.Replace(invalidChar, INVALID_CHAR_REPLACEMENT);
                    }
                }

                tokenDictionary.Add(keyName, value);
            }

            return tokenDictionary;
        }

        /// <summary>
        /// For German (de) the labels are capitalised Fail and Pass, and for every other language
        /// they are lower case. Anything other than NEGATIVE or POSITIVE, INCONCLUSIVE included,
        /// returns kein Ergebnis whatever the culture.
        /// </summary>
        static string getPassFailString(Reading.TestResult testResult, CultureInfo cultureInfo)
        {
            switch (testResult)
            {
                case Reading.TestResult.NEGATIVE:
                    return cultureInfo.TwoLetterISOLanguageName == "de" 
                        ? "Fail"
                        : "fail"; 

                case Reading.TestResult.POSITIVE:
                    return cultureInfo.TwoLetterISOLanguageName == "de" ? "Pass" : "pass";

                default:
                    return "kein Ergebnis";
            }
        }

        /// <summary>
        /// Only TwoLetterISOLanguageName is checked, so de-DE and de-AT both get the German labels.
        /// Unmatched values return kein Ergebnis in every culture.
        /// </summary>
        static string getTestResultString(Reading.TestResult testResult, CultureInfo cultureInfo)
        {
            switch (testResult)
            {
                case Reading.TestResult.NEGATIVE:
                    return cultureInfo.TwoLetterISOLanguageName == "de" ? "n.i.O." : "fail";

                case Reading.TestResult.INCONCLUSIVE:
                    return cultureInfo.TwoLetterISOLanguageName == "de" ? "Nicht eindeutig" : "inconclusive";

                case Reading.TestResult.POSITIVE:
                    return cultureInfo.TwoLetterISOLanguageName == "de" ? "i.O." : "pass";

                default:
                    return "kein Ergebnis";
            }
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
            // A new matcher, replacer and container are built on each call. The replacer formats
            // values with the given provider, so dates and numbers follow cultureInfo. The
            // container supplies values looked up by bare token name.
            ITokenMatcher matcher = new DefaultTokenMatcher(new CobraTokenMarkers());
            TokenReplacer replacer =
                    new TokenReplacer(matcher, TokenReplacer.DefaultMappers, new FormatProviderValueFormatter(provider));
            ITokenValueContainer container = new DictionaryTokenValueContainer(tokenValues, matcher);
            return replacer.FormatFromContainer(input, container);
        }

        /// <summary>
        /// Serves token values from a dictionary whose keys are rewritten without braces, so a key
        /// stored as {Name} or as Name answers the token Name.
        /// </summary>
        class DictionaryTokenValueContainer : ITokenValueContainer
        {
            private readonly ITokenMatcher matcher;

            private IDictionary<string, object> dictionary;

            public DictionaryTokenValueContainer(IDictionary<string, object> tokenValueDictionary,
                ITokenMatcher tokenMatcher)
            {
                if (tokenValueDictionary == null) throw new ArgumentNullException("tokenValueDictionary");
                if (tokenMatcher == null) throw new ArgumentNullException("tokenMatcher");
                dictionary = tokenValueDictionary;
                matcher = tokenMatcher;

                // Normalising in the constructor means TryMap looks up bare names with the
                // matcher's comparer.
                normalisedTokenValues();
            }

            private void normalisedTokenValues()
            {
                // Keys compare with StringComparer.InvariantCulture, which is case-sensitive, so
                // {serialnumbers} does not find SerialNumbers. Null or empty keys are skipped. Two
                // keys that become equal once the markers are removed make Add throw.
                var newDictionary = new Dictionary<string, object>(dictionary.Count, matcher.TokenNameComparer);
                foreach (KeyValuePair<string, object> pair in dictionary)
                {
                    string normalisedKey = pair.Key;
                    if (!string.IsNullOrEmpty(normalisedKey))
                    {
                        normalisedKey = matcher.RemoveTokenMarkers(normalisedKey);
                        newDictionary.Add(normalisedKey, pair.Value);
                    }
                }
                dictionary = newDictionary;
            }

            /// <summary>
            /// Always reports success and maps an unknown token to an empty string, so unknown
            /// tokens vanish from the output instead of staying in the text.
            /// </summary>
            public bool TryMap(IMatchedToken matchedToken, out object mapped)
            {
                object val;
                if (!dictionary.TryGetValue(matchedToken.Token, out val))
                {
                    mapped = string.Empty;
                }
                else
                {
                    mapped = val;
                }

                return true;
            }
        }
        /// <summary>
        /// Braces delimit tokens, and a doubled opening brace is the escape, so {{ in a template is
        /// not read as the start of a token.
        /// </summary>
        class CobraTokenMarkers : ITokenMarkers
        {
            public string StartToken => "{";

            public string EndToken => "}";

            public string StartTokenEscaped => "{{";

            public IEqualityComparer<string> TokenNameComparer => StringComparer.InvariantCulture;
        }
    }
}
