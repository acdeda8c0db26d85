/*
 * Formats each item with one composite format string and joins the results.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Lanrilio.Extentions
{
    public static class EnumerableExtentions
    {
        public static string JoinFormat<T>(this IEnumerable<T> list, string separator, string formatString = "{0}", IFormatProvider provider = null)
        {
            // Provider falls back to the current culture; items 1 and 2.5 with "{0:0.0}" and ", "
            // give "1.0, 2.5" under the invariant culture, and empty input gives an empty string.
            return string.Join(separator, list.Select(item => string.Format(provider ?? CultureInfo.CurrentCulture, formatString, item)));
        }
    }
}
