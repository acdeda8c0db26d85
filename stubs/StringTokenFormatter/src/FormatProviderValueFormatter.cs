// Stand-in for the StringTokenFormatter package: see Interfaces.cs.
using System;

namespace StringTokenFormatter
{
    /// <summary>
    /// Formats a value as string.Format would with "{0" + format + "}" and the given provider, so
    /// numbers and dates follow that culture.
    /// </summary>
    public class FormatProviderValueFormatter : ITokenValueFormatter
    {
        private readonly IFormatProvider provider;

        public FormatProviderValueFormatter(IFormatProvider provider)
        {
            this.provider = provider;
        }

        public string Format(object value, string format)
        {
            return string.Format(provider, "{0" + format + "}", value);
        }
    }
}
