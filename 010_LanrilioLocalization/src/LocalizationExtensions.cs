/*
 * Extension methods that format, parse and number values by LocalizationHelper.CurrentCultureInfo
 * instead of by the thread's culture.
 */
using Lanrilio.Extentions;
using System;
using System.Globalization;

namespace Lanrilio.Localization
{
    public static class LocalizationExtensions
    {
        #region Methods
        public static string AsLocalString(this IFormattable d, string format)
        {
            return
                d.ToString(
                    format,
                    LocalizationHelper.CurrentCultureInfo);
        }

        public static double? ToDouble(this string s)
        {
            double result;

            // NumberStyles.Any accepts signs, currency symbols, group separators, parentheses and
            // exponents, with separators taken from the current culture; for German, "1.234,5"
            // parses as 1234.5.
            if (double.TryParse(s,
                                NumberStyles.Any,
                                LocalizationHelper.CurrentCultureInfo,
                                out result))
            {
                return result;
            }
            else
            {
                return 0;
            }
        }

        public static string ToOrdinalString(this int i)
        {
            // English ordinals: a tens digit of 1 (11 to 13, 111 to 113) takes "th"; otherwise the
            // last digit picks st, nd or rd, so 21 gives 21ˢᵗ and 112 gives 112ᵗʰ. Negative
            // numbers have a negative remainder and also end in ᵗʰ.
            if (LocalizationHelper.CurrentCultureInfo.TwoLetterISOLanguageName == "en")
            {
                if (i / 10 % 10 != 1)
                {
                    switch (i % 10)
                    {
                        case 1:
                            return string.Format("{0}ˢᵗ", i);
                        case 2:
                            return string.Format("{0}ⁿᵈ", i);
                        case 3:
                            return string.Format("{0}ʳᵈ", i);
                    }
                }
                return string.Format("{0}ᵗʰ", i);
            }
            // Every other language gets a trailing period, so 3 becomes "3.".
            return string.Format("{0}.", i);
        } 
        #endregion Methods
    }
}
