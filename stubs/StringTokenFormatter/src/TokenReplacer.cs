// Stand-in for the StringTokenFormatter package (not served on NuGet here), built as its own
// assembly: token replacement in templates such as "{SerialNumbers} {TimeStamp,0:yyyy-MM-dd}",
// with only the members 016's ReadingDescriptionExtentions, ResultDescriptionExtension and
// UserDataDescriptionExtension call.
using System;
using System.Collections.Generic;
using System.Text;

namespace StringTokenFormatter
{
    /// <summary>
    /// Replaces each token of a template by its value from a container, passed through the value
    /// mappers in turn and then the formatter. A token the container has no value for stays in the
    /// text as written.
    /// </summary>
    public class TokenReplacer
    {
        /// <summary>
        /// Resolves values given as a delegate (Func&lt;object&gt;) or Lazy&lt;object&gt; to what
        /// they produce.
        /// </summary>
        public static readonly IEnumerable<Func<object, object>> DefaultMappers = new Func<object, object>[]
        {
            value => value is Func<object> func ? func() : value,
            value => value is Lazy<object> lazy ? lazy.Value : value,
        };

        private readonly ITokenMatcher matcher;
        private readonly IEnumerable<Func<object, object>> mappers;
        private readonly ITokenValueFormatter formatter;

        public TokenReplacer(ITokenMatcher matcher, IEnumerable<Func<object, object>> mappers, ITokenValueFormatter formatter)
        {
            this.matcher = matcher;
            this.mappers = mappers;
            this.formatter = formatter;
        }

        public string FormatFromContainer(string input, ITokenValueContainer container)
        {
            var result = new StringBuilder();
            foreach (var matched in matcher.Match(input))
            {
                if (matched.Token == null)
                {
                    result.Append(matched.Original);
                }
                else if (container.TryMap(matched, out object value))
                {
                    foreach (var mapper in mappers)
                    {
                        value = mapper(value);
                    }
                    result.Append(formatter.Format(value, matched.Format));
                }
                else
                {
                    result.Append(matched.Original);
                }
            }
            return result.ToString();
        }
    }
}
