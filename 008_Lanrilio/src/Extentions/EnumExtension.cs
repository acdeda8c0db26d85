/*
 * Sets or clears enum flag bits by round-tripping the values through Int32.
 */
using System;

namespace Lanrilio.Extentions
{
    public static class EnumExtension
    {
        public static T IncludeFlag<T>(this T enumerable, T flag) where T : Enum
        {
            return (T)Enum.ToObject(typeof(T), Convert.ToInt32(enumerable) | Convert.ToInt32(flag));
        }

        public static T ExcludeFlag<T>(this T enumerable, T flag) where T : Enum
        {
            if (enumerable.HasFlag(flag))
            {
                // HasFlag guarantees every bit of flag is already set, so subtraction equals
                // clearing them: with Read=1 and Write=2, value 3 minus Write gives 1, while value
                // 1 is returned unchanged.
                return (T)Enum.ToObject(typeof(T), Convert.ToInt32(enumerable) - Convert.ToInt32(flag));
            }
            return enumerable;
        }
    }
}
