// Stand-in for the StringTokenFormatter package (not served on NuGet here): only the members that
// 016's description extensions call, written from those callers.
using System.Collections.Generic;

namespace StringTokenFormatter
{
    /// <summary>
    /// The text that opens and closes a token, the escaped form of the opener, and how token names
    /// compare.
    /// </summary>
    public interface ITokenMarkers
    {
        string StartToken { get; }
        string EndToken { get; }
        string StartTokenEscaped { get; }
        IEqualityComparer<string> TokenNameComparer { get; }
    }

    /// <summary>
    /// Splits a template into literal text and tokens.
    /// </summary>
    public interface ITokenMatcher
    {
        IEqualityComparer<string> TokenNameComparer { get; }

        /// <summary>
        /// "{Name}" gives "Name"; a text without markers is returned as is.
        /// </summary>
        string RemoveTokenMarkers(string token);

        IEnumerable<IMatchedToken> Match(string input);
    }

    /// <summary>
    /// One piece of a template: a token (Token set, with its original text and format spec) or a
    /// literal (Token null, Original the text).
    /// </summary>
    public interface IMatchedToken
    {
        string Token { get; }
        string Original { get; }
        /// <summary>
        /// What follows the name inside the markers, e.g. ",0:yyyy-MM-dd" or ":F2"; empty if none.
        /// </summary>
        string Format { get; }
    }

    /// <summary>
    /// Gives the value of a token; false when it has none.
    /// </summary>
    public interface ITokenValueContainer
    {
        bool TryMap(IMatchedToken matchedToken, out object mapped);
    }

    /// <summary>
    /// Turns a token's value into text, applying the token's format spec.
    /// </summary>
    public interface ITokenValueFormatter
    {
        string Format(object value, string format);
    }
}
