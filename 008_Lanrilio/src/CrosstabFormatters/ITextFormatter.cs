/*
 * Contract for turning a crosstab into one text string.
 */
using Lanrilio.CrosstabFormatters;

namespace Lanrilio.CrosstabFormatters
{
    public interface ITextFormatter
    {
        string GetText<Tsource>(Crosstab<Tsource> crosstab);
    }
}
