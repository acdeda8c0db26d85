// Stand-in for the StringTokenFormatter package: see Interfaces.cs.
using System.Collections.Generic;
using System.Text;

namespace StringTokenFormatter
{
    /// <summary>
    /// Reads "{Name}", "{Name:format}" and "{Name,alignment:format}" tokens with the given
    /// markers; the escaped start marker stands for a literal start marker. A start marker without
    /// an end marker stays literal text.
    /// </summary>
    public class DefaultTokenMatcher : ITokenMatcher
    {
        private readonly ITokenMarkers markers;

        public DefaultTokenMatcher(ITokenMarkers markers)
        {
            this.markers = markers;
        }

        public IEqualityComparer<string> TokenNameComparer => markers.TokenNameComparer;

        public string RemoveTokenMarkers(string token)
        {
            if (token.StartsWith(markers.StartToken) && token.EndsWith(markers.EndToken)
                && token.Length >= markers.StartToken.Length + markers.EndToken.Length)
            {
                return token.Substring(markers.StartToken.Length, token.Length - markers.StartToken.Length - markers.EndToken.Length);
            }
            return token;
        }

        public IEnumerable<IMatchedToken> Match(string input)
        {
            var literal = new StringBuilder();
            int i = 0;
            while (i < input.Length)
            {
                if (string.CompareOrdinal(input, i, markers.StartTokenEscaped, 0, markers.StartTokenEscaped.Length) == 0)
                {
                    literal.Append(markers.StartToken);
                    i += markers.StartTokenEscaped.Length;
                    continue;
                }
                if (string.CompareOrdinal(input, i, markers.StartToken, 0, markers.StartToken.Length) == 0)
                {
                    int end = input.IndexOf(markers.EndToken, i + markers.StartToken.Length, System.StringComparison.Ordinal);
                    if (end >= 0)
                    {
                        if (literal.Length > 0)
                        {
                            yield return new MatchedToken(null, literal.ToString(), string.Empty);
                            literal.Clear();
                        }
                        string original = input.Substring(i, end + markers.EndToken.Length - i);
                        string inner = RemoveTokenMarkers(original);
                        int split = inner.IndexOfAny(new[] { ',', ':' });
                        string name = split < 0 ? inner : inner.Substring(0, split);
                        string format = split < 0 ? string.Empty : inner.Substring(split);
                        yield return new MatchedToken(name.Trim(), original, format);
                        i = end + markers.EndToken.Length;
                        continue;
                    }
                }
                literal.Append(input[i]);
                i++;
            }
            if (literal.Length > 0)
            {
                yield return new MatchedToken(null, literal.ToString(), string.Empty);
            }
        }

        private class MatchedToken : IMatchedToken
        {
            public MatchedToken(string token, string original, string format)
            {
                Token = token;
                Original = original;
                Format = format;
            }

            public string Token { get; }
            public string Original { get; }
            public string Format { get; }
        }
    }
}
