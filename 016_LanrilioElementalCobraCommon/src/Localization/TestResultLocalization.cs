/*
 * Turns a reading's test result into text for one culture or several, by switching on the
 * culture's three-letter ISO language name to German, French or English tables. Two wordings
 * exist: a full one with an inconclusive text, and a pass/fail one that gives an empty string for
 * inconclusive. The multi-culture overloads join the distinct per-culture texts with " / ".
 */
using System.Globalization;
using System.Linq;

using Lanrilio.Elemental.Generalized;
using Lanrilio.Extentions;

namespace Lanrilio.Elemental.Cobra.Common.Localization
{
    public static class TestResultLocalization
    {
        /// <summary>
        /// Gets the test result in the specified culture, or in English as a fallback.
        /// The result is Pass, Fail or Inconclusive.
        /// </summary>
        /// <param name="testResult"></param>
        /// <param name="cultureInfo"></param>
        /// <returns></returns>
        public static string GetLocalizedTestResult(
            this Reading.TestResult testResult, CultureInfo cultureInfo)
        {
            // Only "deu", "fra" and "fre" pick other tables; every other language name gets
            // English. A null cultureInfo throws NullReferenceException.
            switch(cultureInfo.ThreeLetterISOLanguageName)
            {
                case "deu": return getLocalizedTestResultDeu(testResult);
                case "fra":
                case "fre": return getLocalizedTestResultFra(testResult);
                case "eng":
                default: return getLocalizedTestResultEng(testResult);
            }
        }

        /// <summary>
        /// Pass/fail wording. Inconclusive gives an empty string in every language, and German uses
        /// the English words "Pass" and "Fail".
        /// </summary>
        public static string GetLocalizedPassFailResult(
            this Reading.TestResult testResult, CultureInfo cultureInfo)
        {
            switch(cultureInfo.ThreeLetterISOLanguageName)
            {
                case "deu": return getLocalizedPassFailResultDeu(testResult);
                case "fra":
                case "fre": return getLocalizedPassFailResultFra(testResult);
                case "eng":
                default: return getLocalizedPassFailResultEng(testResult);
            }
        }

        /// <summary>
        /// Returns an empty string for every result.
        /// </summary>
        public static string GetTestResultSymbol(
            this Reading.TestResult testResult)
        {
            return string.Empty;
        }

        /// <summary>
        /// For example, English and German cultures for POSITIVE give "Pass" and "i.O.", which are
        /// joined with " / ". Two English cultures give "Pass" only once.
        /// </summary>
        public static string GetLocalizedTestResult(
            this Reading.TestResult testResult, CultureInfo[] cultures)
        {
            var testResultNames = new string[cultures.Length];
            for(int i = 0; i < testResultNames.Length; i++)
                testResultNames[i] = testResult.GetLocalizedTestResult(cultures[i]);

            string concatTestResultNames
                = testResultNames.Distinct().ConcatAsString(" / ");
            return concatTestResultNames;
        }

        /// <summary>
        /// For INCONCLUSIVE every culture yields an empty string, and Distinct collapses these to a
        /// single empty entry before joining.
        /// </summary>
        public static string GetLocalizedPassFailResult(
            this Reading.TestResult testResult, CultureInfo[] cultures)
        {
            var testResultNames = new string[cultures.Length];
            for(int i = 0; i < testResultNames.Length; i++)
                testResultNames[i] = testResult.GetLocalizedPassFailResult(cultures[i]);

            string concatTestResultNames
                = testResultNames.Distinct().ConcatAsString(" / ");
            return concatTestResultNames;
        }

        /// <summary>
        /// German full wording. Any value other than the three handled results gives an empty
        /// string, as in every table below.
        /// </summary>
        private static string getLocalizedTestResultDeu(
            Reading.TestResult testResult)
        {
            switch(testResult)
            {
                case Reading.TestResult.NEGATIVE: return "n.i.O";
                case Reading.TestResult.INCONCLUSIVE: return "Nicht eindeutig";
                case Reading.TestResult.POSITIVE: return "i.O.";
            }
            return string.Empty;
        }

        private static string getLocalizedTestResultEng(
            Reading.TestResult testResult)
        {
            switch(testResult)
            {
                case Reading.TestResult.NEGATIVE: return "Fail";
                case Reading.TestResult.INCONCLUSIVE: return "Inconclusive";
                case Reading.TestResult.POSITIVE: return "Pass";
            }
            return string.Empty;
        }

        private static string getLocalizedTestResultFra(
            Reading.TestResult testResult)
        {
            switch(testResult)
            {
                case Reading.TestResult.NEGATIVE: return "Échec";
                case Reading.TestResult.INCONCLUSIVE: return "Non concluant";
                case Reading.TestResult.POSITIVE: return "Réussit";
            }
            return string.Empty;
        }

        /// <summary>
        /// Uses the English words, not the German ones from getLocalizedTestResultDeu.
        /// </summary>
        private static string getLocalizedPassFailResultDeu(
            Reading.TestResult testResult)
        {
            switch(testResult)
            {
                case Reading.TestResult.NEGATIVE: return "Fail";
                case Reading.TestResult.INCONCLUSIVE: return string.Empty;
                case Reading.TestResult.POSITIVE: return "Pass";
            }
            return string.Empty;
        }

        private static string getLocalizedPassFailResultEng(
            Reading.TestResult testResult)
        {
            switch(testResult)
            {
                case Reading.TestResult.NEGATIVE: return "Fail";
                case Reading.TestResult.INCONCLUSIVE: return string.Empty;
                case Reading.TestResult.POSITIVE: return "Pass";
            }
            return string.Empty;
        }

        private static string getLocalizedPassFailResultFra(
            Reading.TestResult testResult)
        {
            switch(testResult)
            {
                case Reading.TestResult.NEGATIVE: return "Échec";
                case Reading.TestResult.INCONCLUSIVE: return string.Empty;
                case Reading.TestResult.POSITIVE: return "Réussit";
            }
            return string.Empty;
        }
    }
}
