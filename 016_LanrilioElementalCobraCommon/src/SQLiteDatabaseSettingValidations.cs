/*
 * Outcomes for validating a SQLite database path's kind and whether it is writable.
 */
namespace Lanrilio.Elemental.Cobra.Common {
    public enum SQLiteDatabaseSettingValidations {
        INVALID_PATH,
        NETWORK_PATH,
        LOCAL_PATH,
        RELATIVE_PATH,
        REMOVABLE_STORAGE,
        CANNOT_WRITE
    }
}
