/*
 * Parses unit text into Unit values by matching the UnitString of each member's UnitAttribute, and
 * finds the longest substring two strings share by intersecting the substrings of each.
 */
using System.Collections.Generic;
using System.Linq;

namespace Lanrilio.Elemental.Extentions
{
	public static class StringExtentions
	{
		public static Unit ToUnit(this string s)
		{
			if (string.IsNullOrWhiteSpace(s))
			{
				return Unit.NONE;
			}

			// Rebuilt on every call; ToDictionary throws if two members share a unit string.
			// Lookup is case-sensitive after trimming, e.g. " mg " gives MG but "MG" gives OTHER.
			var dict = typeof(Unit).GetEnumValues().Cast<Unit>()
				.Where(u => u != Unit.NONE && u != Unit.OTHER)
				.ToDictionary(u => System.Reflection.CustomAttributeExtensions.GetCustomAttribute<UnitAttribute>(typeof(Unit).GetField(u.ToString())).UnitString);

			Unit unit;

			if (!dict.TryGetValue(s.Trim(), out unit))
			{
				unit = Unit.OTHER;
			}

			return unit;
		}

		public static string GetLongestCommonSubstring(this string first, string second)
		{
			var both = new HashSet<string>(first.getSubstrings());
			both.IntersectWith(second.getSubstrings());

			if (both.Count == 0)
			{
				return string.Empty;
			}

			// For "banana" and "bandana", "ban" and "ana" both have length 3, so the tie falls to
			// HashSet order.
			return both.OrderByDescending(s => s.Length)
			   .DefaultIfEmpty(string.Empty)
			   .First();
		}

		/// <summary>
		/// Yields n(n+1)/2 substrings, duplicates included, so the work grows quadratically with
		/// length.
		/// </summary>
		private static IEnumerable<string> getSubstrings(this string s)
		{
			for (var i = 0; i < s.Length; i++)
			{
				for (var j = 1; i + j <= s.Length; j++)
				{
					yield return s.Substring(i, j);
				}
			}
		}
	}
}
