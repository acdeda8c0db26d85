/*
 * Looks up element names in the ElementNames string resources, keyed by a normalized chemical
 * symbol, for one culture or several. The element overloads pass the element's Symbol to the
 * symbol overloads. The multi-culture forms collect one name per culture, drop repeats and hand
 * them to ConcatAsString with " / ".
 */
using System.Globalization;
using System.Linq;
using System.Resources;
using Lanrilio.Elemental.Cobra.Common.Properties;
using Lanrilio.Extentions;

namespace Lanrilio.Elemental.Cobra.Common.Localization {
    public static class ElementNameLocalization {
        private static readonly ResourceManager resourceManager = new ResourceManager(typeof(ElementNames));

        public static string GetLocalizedName(this Element element, CultureInfo cultureInfo) {
            // A null element short-circuits the whole chain to null. A null Symbol still reaches
            // the extension, which returns null.
            return element?.Symbol.GetLocalizedElementNameFromSymbol(cultureInfo);
        }

        public static string GetLocalizedName(this Element element, CultureInfo[] cultures) {
            // A null array means the invariant culture only; an empty array gives no translations.
            if( cultures == null ) cultures = new CultureInfo[]{CultureInfo.InvariantCulture};
            var translations = new string[cultures.Length];
            for (var i = 0; i < translations.Length; i++) {
                translations[i] = element?.Symbol.GetLocalizedElementNameFromSymbol(cultures[i]);
            }

            return translations.Distinct().ConcatAsString(" / ");
        }

        public static string GetLocalizedElementNameFromSymbol(this string symbol, CultureInfo cultureInfo) {
            if (symbol == null) return null;
            if (cultureInfo == null) cultureInfo = CultureInfo.InvariantCulture;
            try {
                // The key is the symbol lowercased, then title-cased, so "FE" and "fe" both read
                // "Fe". A missing resource or any exception returns the symbol unchanged.
                return resourceManager.GetString(CultureInfo.InvariantCulture.TextInfo.ToTitleCase(symbol.ToLowerInvariant()), cultureInfo) ?? symbol;
            }
            catch {
                return symbol;
            }
        }

        public static string GetLocalizedElementNameFromSymbol(this string symbol, CultureInfo[] cultures) {
            if( cultures == null ) cultures = new CultureInfo[]{CultureInfo.InvariantCulture};
            var translations = new string[cultures.Length];
            for (var i = 0; i < translations.Length; i++) {
                translations[i] = symbol.GetLocalizedElementNameFromSymbol(cultures[i]);
            }

            return translations.Distinct().ConcatAsString(" / ");
        }
    }
}
