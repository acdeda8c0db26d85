/*
 * String helpers that collect regex matches, replace them with literal text, lowercase the first
 * character and join items' ToString results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Lanrilio.Extentions
{
    public static class StringExtensions
    {
        public static List<Match> FindAll(this string self, string expression)
        {
            List<Match> output = new List<Match>();
            Regex regex = new Regex(expression);
            foreach (Match result in regex.Matches(self))
            {
                output.Add(result);
            }

            return output;
        }

        public static string ReplaceAll(this string self, string expression, string replacement)
        {
            List<Match> matches = self.FindAll(expression);
            string output = self;
            // Replaces from the last match backwards so earlier indexes stay valid: "a1b22" with
            // \d+ and "#" first edits index 3 to get "a1b#", then index 1 to get "a#b#". The
            // replacement is inserted as is, with no $ group substitution.
            Enumerable.Reverse(matches).ToList().ForEach(result => output = output.Remove(result.Index, result.Length).Insert(result.Index, replacement));
            return output;
        }

        public static string CamelCase(this string self)
        {
            if (self.Length > 0)
            {
                // ToLower uses the current culture; an empty string returns empty, and null
                // throws.
                return self.Substring(0, 1).ToLower() + self.Substring(1);
            }
            return string.Empty;
        }

        public static string ConcatAsString<T>(this IEnumerable<T> items, string separator = "")
        {
            // A null item throws NullReferenceException at ToString.
            return string.Join(separator, items.Select(item => item.ToString()).ToArray());
        }
    }
}
