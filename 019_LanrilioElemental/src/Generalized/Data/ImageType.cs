/*
 * Image kinds visible only within this assembly.
 */
namespace Lanrilio.Elemental.Generalized.Data
{
    internal enum ImageType : int
    {
        NONE = -1,
        UNKNOWN = 0,

        /// <summary>
        /// Implicit values follow UNKNOWN, giving USER, MICRO and MACRO 1, 2 and 3.
        /// </summary>
        USER,
        MICRO,
        MACRO,
    }
}
