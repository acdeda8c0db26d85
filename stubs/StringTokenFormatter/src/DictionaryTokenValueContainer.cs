// Stand-in for the StringTokenFormatter package: see Interfaces.cs.
using System;
using System.Collections.Generic;

namespace StringTokenFormatter
{
    /// <summary>
    /// Token values from a dictionary whose keys may carry the markers ("{Name}" or "Name"); names
    /// compare with the matcher's comparer. A token without a value is not mapped.
    /// </summary>
    public class DictionaryTokenValueContainer : ITokenValueContainer
    {
        private readonly Dictionary<string, object> values;

        public DictionaryTokenValueContainer(IDictionary<string, object> tokenValues, ITokenMatcher matcher)
        {
            if (tokenValues == null) throw new ArgumentNullException(nameof(tokenValues));
            if (matcher == null) throw new ArgumentNullException(nameof(matcher));
            values = new Dictionary<string, object>(matcher.TokenNameComparer);
            foreach (var pair in tokenValues)
            {
                values[matcher.RemoveTokenMarkers(pair.Key)] = pair.Value;
            }
        }

        public bool TryMap(IMatchedToken matchedToken, out object mapped)
        {
            return values.TryGetValue(matchedToken.Token, out mapped);
        }
    }
}
