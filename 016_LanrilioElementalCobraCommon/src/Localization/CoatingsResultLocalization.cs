/*
 * Supplies display text and symbols for three special coatings outcomes: incomplete, saturated and
 * buried. Text is picked by the culture's three-letter language code from fixed German, French or
 * English tables. The array overload gathers one text per culture and drops repeats. Every other
 * outcome yields null text, which callers can check first with HasSpecialCaseString.
 */
using System.Globalization;
using System.Linq;
using static Lanrilio.Elemental.Generalized.Reading.Result;
using Lanrilio.Extentions;

namespace Lanrilio.Elemental.Cobra.Common.Localization {
    public static class CoatingsResultLocalization {
        public static string GetLocalizedCoatingsResult(this CoatingsResult coatingsResult, CultureInfo cultureInfo) {
            // Only the language part is compared, so "de-CH" also gives "deu". Unmatched codes,
            // including the invariant culture's "ivl", fall through to English.
            switch (cultureInfo.ThreeLetterISOLanguageName) {
                case "deu": return GetLocalizedCoatingsResultDeu(coatingsResult);
                case "fra":
                case "fre": return GetLocalizedCoatingsResultFra(coatingsResult);
                case "eng":
                default: return GetLocalizedCoatingsResultEng(coatingsResult);
            }
        }
        
        public static string GetLocalizedCoatingsResult(this CoatingsResult coatingsResult, CultureInfo[] cultures) {
            var translations = new string[cultures.Length];
            for (var i = 0; i < translations.Length; i++) {
                translations[i] = GetLocalizedCoatingsResult(coatingsResult, cultures[i]);
            }

            // Distinct keeps first occurrences in order. With English then German cultures,
            // SATURATED gives "Saturated" and "In Sättigung", while two English cultures give a
            // single entry. The array and each of its entries must be non-null.
            return translations.Distinct().ConcatAsString(" / ");
        }

        /// <summary>
        /// Only SATURATED and BURIED have a symbol; INCOMPLETE and every other value return null.
        /// </summary>
        public static string GetCoatingsResultSymbol(this CoatingsResult coatingsResult) {
            switch (coatingsResult) {

                case CoatingsResult.SATURATED: return "∞";
                case CoatingsResult.BURIED: return "?";
                default: return null;
            }
        }

        /// <summary>
        /// True exactly for the values the language tables translate, so a true result means the
        /// localized text is non-null.
        /// </summary>
        public static bool HasSpecialCaseString(this CoatingsResult coatingsResult) {
            switch (coatingsResult) {

                case CoatingsResult.INCOMPLETE:
                case CoatingsResult.SATURATED:
                case CoatingsResult.BURIED:
                    return true;
                default:
                    return false;
            }
        }

        private static string GetLocalizedCoatingsResultDeu(CoatingsResult coatingsResult) {
            switch (coatingsResult) {

                case CoatingsResult.INCOMPLETE: return "Unvollständig";
                case CoatingsResult.SATURATED: return "In Sättigung";
                case CoatingsResult.BURIED: return "Verdeckt";
                default: return null;
            }
        }

        private static string GetLocalizedCoatingsResultEng(CoatingsResult coatingsResult) {
            switch (coatingsResult) {

                case CoatingsResult.INCOMPLETE: return "Incomplete";
                case CoatingsResult.SATURATED: return "Saturated";
                case CoatingsResult.BURIED: return "Buried";
                default: return null;
            }
        }

        private static string GetLocalizedCoatingsResultFra(CoatingsResult coatingsResult) {
            switch (coatingsResult) {

                case CoatingsResult.INCOMPLETE: return "Incomplet";
                case CoatingsResult.SATURATED: return "Saturé";
                case CoatingsResult.BURIED: return "Enfouis";
                default: return null;
            }
        }
    }
}
