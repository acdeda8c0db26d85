/*
 * Tests a type for being bool or an enum after unwrapping Nullable<T>, so bool? and nullable enums
 * count too.
 */
using System;

namespace Lanrilio.Extentions
{
    public static class TypeExtensions
    {
        public static bool IsBoolean(this Type type)
        {
            return (Nullable.GetUnderlyingType(type) ?? type) == typeof(bool);
        }

        public static bool IsTrueEnum(this Type type)
        {
            return (Nullable.GetUnderlyingType(type) ?? type).IsEnum;
        }
    }
}
