/*
 * Wraps a single value into a one-element array or list; a null value becomes one null element.
 */
using System.Collections.Generic;

namespace Lanrilio.Extentions
{
    public static class GenericExtensions
    {
        public static T[] GetAsArray<T>(this T value)
        {
            return new T[] { value };
        }

        public static List<T> GetAsList<T>(this T value)
        {
            return new List<T>() { value };
        }
    }
}
