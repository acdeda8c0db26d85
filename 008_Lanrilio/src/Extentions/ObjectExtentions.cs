/*
 * Classifies boxed values by their runtime type as integral, floating or either; null matches no
 * type and gives false.
 */
namespace Lanrilio.Extentions
{
    public static class ObjectExtentions
    {
        public static bool IsNumeric(this object value)
        {
            // bool counts as numeric here and char does not; a boxed int? that has a value is a
            // boxed int and matches.
            return value is bool
                || value is byte
                || value is sbyte
                || value is short
                || value is ushort
                || value is int
                || value is uint
                || value is long
                || value is ulong
                || value is float
                || value is double
                || value is decimal;
        }
        public static bool IsInteger(this object value)
        {
            // The integral set also includes bool, so true.IsInteger() returns true.
            return value is bool
                || value is byte
                || value is sbyte
                || value is short
                || value is ushort
                || value is int
                || value is uint
                || value is long
                || value is ulong;
        }
        public static bool IsDecimal(this object value)
        {
            // Covers the non-integral types; IsNumeric is exactly the union of this set and the
            // IsInteger set.
            return value is float
                || value is double
                || value is decimal;
        }
    }
}
