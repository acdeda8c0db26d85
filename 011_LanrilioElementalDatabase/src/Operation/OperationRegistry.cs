/*
 * Declares two enumerations of database operation kinds, one covering existence checks, inserts,
 * updates, deletes and reads, and a two-member set for factory material library entries.
 */
namespace Lanrilio.Elemental.Database.Operation
{
    /// <summary>
    /// Members get implicit values from zero in declaration order, so NONE is the default of an
    /// unset field, and inserting or reordering members renumbers every later one.
    /// </summary>
    public enum OperationType
    {
        NONE,
        EXISTS_READING,
        EXISTS_DEVICE,
        EXISTS_QUERY_READING,
        EXISTS_FACTORY_MATERIAL_LIBRARY,
        INSERT_READING,
        INSERT_DEVICE,
        INSERT_REPORT_SETTINGS,
        INSERT_FACTORY_MATERIAL_LIBRARY,
        UPDATE_READING,
        UPDATE_DEVICE,
        UPDATE_DEVICE_SYNC,
        UPDATE_REPORT_SETTINGS,
        UPDATE_FACTORY_MATERIAL_LIBRARY,
        DELETE_READING,
        DELETE_DEVICE,
        DELETE_REPORT_SETTINGS,
        DELETE_FACTORY_MATERIAL_LIBRARY,
        GET_READINGS,
        GET_READING,
        GET_READINGS_PROGRESSIVE,
        GET_DEVICES,
        GET_USER_SETTINGS,
        GET_ALL_USER_DATA_IDS,
        GET_ALL_USERS,
        GET_FACTORY_MATERIAL_LIBRARY,
        GET_FACTORY_MATERIAL_LIBRARY_VERSION,
        GET_FACTORY_MATERIAL_LIBRARIES,
        EXISTS_DATA_ENTRY_COMPARE
    }

    public enum StringIdentifiedOperations
    {
        FACTORY_MATERIAL_LIBRARY,
        FACTORY_MATERIAL_LIBRARY_VERSION
    }
}
