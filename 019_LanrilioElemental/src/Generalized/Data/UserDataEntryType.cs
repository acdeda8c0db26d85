/*
 * Integer codes for kinds of user data entry values.
 */
namespace Lanrilio.Elemental.Generalized.Data
{
    public enum UserDataEntryType : int
    {
        NONE = 0,
        NOT_SUPPORTED = 1,

        STRING = 1010,
        /// <summary>
        /// TEXT sits one above STRING, inside its step of ten.
        /// </summary>
        TEXT = 1011,
        SET = 1020,
        DATE = 1030,
        NUMBER = 1040,
        BOOLEAN = 1050,

        LEGACY = 2000,
    }
}
