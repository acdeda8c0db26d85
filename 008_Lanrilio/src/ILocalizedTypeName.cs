/*
 * Contract for supplying a type's display name in a given culture.
 */
using System.Globalization;

namespace Lanrilio
{
    public interface ILocalizedTypeName
    {
        string GetLocalizedTypeName(CultureInfo cultureInfo);
    }
}
