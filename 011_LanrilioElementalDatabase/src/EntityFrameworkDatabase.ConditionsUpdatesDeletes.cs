/*
 * Narrows reading queries by conditions on additional and user data entries, and updates or
 * deletes stored devices, readings, user settings and factory material libraries through the
 * Entity Framework context in `database`. The two filter methods run the same two passes. Entries
 * whose relation is neither OR nor XOR are intersected into a list of reading ids the result must
 * be in. OR and XOR entries are turned into EQUAL and NOT_EQUAL comparisons whose matching
 * readings are removed from the result. The update and delete methods load a tracked entity,
 * change or remove it, then call SaveChangesAsync; they return false after logging when an
 * exception occurs.
 */
namespace Lanrilio.Elemental.Database
{
    using Lanrilio.Elemental.Generalized;
    using Lanrilio.Elemental.Generalized.Condition;
    using Lanrilio.Elemental.Generalized.Data;
    using Lanrilio.Elemental.Materials;
    using Lanrilio.Extentions;
    using Microsoft.EntityFrameworkCore;
    using NLog;
    using System;

    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    /// <summary>
    /// Database handling storage via Entity Framework.
    /// </summary>
    public abstract partial class EntityFrameworkDatabase<T> : IDatabase, IReadingsSource where T : EntityFrameworkDatabaseContext
    {
        /// <summary>
        /// Evaluate reading condition statements for additional data entries and return IQueryable referencing the DatabaseReading that apply.
        /// </summary>
        protected async Task<IQueryable<DatabaseReading>> readingAdditionalDataCondition (IQueryable<DatabaseReading> queryReading, Readings condition)
        {
            // Null means no positive condition has been applied yet, so the reading query is left
            // unfiltered. An empty list means a condition matched nothing, and the final filter
            // then leaves no readings.
            List<long> readingIdsFromData = null;
            // Each entry here is applied to a fresh query over the additional data table, so every
            // entry is tested against the data rows on its own. Their reading ids are then
            // intersected.
            foreach (var dec in condition.AdditionalData.Where(dec => dec.Relation != Relation.OR && dec.Relation != Relation.XOR)) {
                var queryData = database.DatabaseReadingAdditionalData.AsQueryable();

                // The comparer is picked from the value itself. Integers and enums are checked
                // first, then decimals, then a string value type; anything else is compared as
                // bytes.
                if (dec.Value.IsInteger() || dec.Value is Enum) queryData = compareDataInteger(queryData, dec);
                else if (dec.Value.IsDecimal()) queryData = compareDataFloat(queryData, dec);
                else if (dec.ValueType == typeof(String)) queryData = compareDataString(queryData, dec);
                else queryData = compareDataBytes(queryData, dec);

                // The else branch keeps only ids that were already in the list, giving an
                // intersection. For example, entries matching readings {1,2,3} and then {2,3,4}
                // leave {2,3}.
                if (readingIdsFromData == null) readingIdsFromData = await queryData.Select(rd => rd.ReadingId).Distinct().ToListAsync();
                else readingIdsFromData = await queryData.Select(rd => rd.ReadingId).Where(id => readingIdsFromData.Contains(id)).Distinct().ToListAsync();
            }

            // Starts as the whole additional data table. Each OR and XOR comparison below is
            // applied in turn to this one query rather than to a fresh one.
            var queryDataInclusive = database.DatabaseReadingAdditionalData.AsQueryable();
            // Without this flag, having no OR or XOR entries would leave the query above
            // unfiltered. Every reading that has any additional data would then be excluded.
            Boolean exceptsData = false;
            foreach (var dec in condition.AdditionalData.Where(dec => dec.Relation == Relation.OR)) {
                // An OR entry keeps its id and its single or multiple values, but its relation is
                // replaced by EQUAL. Readings with a matching data row are excluded below.
                var d = dec.HasMultipleValues ? new DataEntryCompare<AdditionalDataEntryId>(dec.Id, Relation.EQUAL, dec.Values) : new DataEntryCompare<AdditionalDataEntryId>(dec.Id, Relation.EQUAL, dec.Value);
                if (dec.Value.IsInteger() || dec.Value is Enum) queryDataInclusive = compareDataInteger(queryDataInclusive, d);
                else if (dec.Value.IsDecimal()) queryDataInclusive = compareDataFloat(queryDataInclusive, d);
                else if (dec.ValueType == typeof(String)) queryDataInclusive = compareDataString(queryDataInclusive, d);
                else queryDataInclusive = compareDataBytes(queryDataInclusive, d);

                exceptsData = true;
            }

            foreach (var dec in condition.AdditionalData.Where(dec => dec.Relation == Relation.XOR)) {
                // An XOR entry becomes a NOT_EQUAL comparison and is applied to the same query as
                // the OR entries.
                var d = dec.HasMultipleValues ? new DataEntryCompare<AdditionalDataEntryId>(dec.Id, Relation.NOT_EQUAL, dec.Values) : new DataEntryCompare<AdditionalDataEntryId>(dec.Id, Relation.NOT_EQUAL, dec.Value);
                if (dec.Value.IsInteger() || dec.Value is Enum) queryDataInclusive = compareDataInteger(queryDataInclusive, d);
                else if (dec.Value.IsDecimal()) queryDataInclusive = compareDataFloat(queryDataInclusive, d);
                else if (dec.ValueType == typeof(String)) queryDataInclusive = compareDataString(queryDataInclusive, d);
                else queryDataInclusive = compareDataBytes(queryDataInclusive, d);

                exceptsData = true;
            }

            // This query is run and its ids are loaded even when there are no OR or XOR entries.
            // The flag then keeps those ids from being used.
            var exceptReadingIdsFromData = await queryDataInclusive.Select(rd => rd.ReadingId).Distinct().ToListAsync();

            // For example, with {2,3} kept here and reading 3 matching an OR entry, only reading 2
            // is returned.
            if (readingIdsFromData != null) queryReading = queryReading.Where(d => readingIdsFromData.Contains(d.Id));
            // Removes, as a set difference, the readings whose ids came from the OR and XOR
            // comparisons.
            if (exceptsData) queryReading = queryReading.Except(queryReading.Where(d => exceptReadingIdsFromData.Contains(d.Id)));

            return queryReading;
        }

        /// <summary>
        /// Evaluate reading condition statements for user data entries and return IQueryable referencing the DatabaseReading that apply.
        /// </summary>
        protected async Task<IQueryable<DatabaseReading>> readingUserCondition(IQueryable<DatabaseReading> queryReading, Readings condition)
        {
            // Null versus an empty list has the same meaning as in the additional data filter.
            List<long> readingIdsFromData = null;

            // As in the additional data filter, this pass skips OR and XOR, which only exclude
            // readings below.
            foreach (var udd in condition.UserData.Where(udd => udd.Relation != Relation.OR && udd.Relation != Relation.XOR))
            {
                // User data entries are keyed by string ids, so the compareUserData methods are
                // used instead of compareData.
                var queryData = database.DatabaseReadingUserData.AsQueryable();

                if (udd.Value.IsInteger() || udd.Value is Enum) queryData = compareUserDataInteger(queryData, udd);
                else if (udd.Value.IsDecimal()) queryData = compareUserDataFloat(queryData, udd);
                else if (udd.ValueType == typeof(String)) queryData = compareUserDataString(queryData, udd);
                else queryData = compareUserDataBytes(queryData, udd);

                if (readingIdsFromData == null) readingIdsFromData = await queryData.Select(rd => rd.ReadingId).Distinct().ToListAsync();
                else readingIdsFromData = await queryData.Select(rd => rd.ReadingId).Where(id => readingIdsFromData.Contains(id)).Distinct().ToListAsync();
            }

            var queryDataInclusive = database.DatabaseReadingUserData.AsQueryable();
            Boolean exceptsData = false;
            foreach (var udd in condition.UserData.Where(udd => udd.Relation == Relation.OR)) {
                // Same translation as for additional data: OR becomes EQUAL, with the id type
                // string instead of AdditionalDataEntryId.
                var u = udd.HasMultipleValues ? new DataEntryCompare<string>(udd.Id, Relation.EQUAL, udd.Values) : new DataEntryCompare<string>(udd.Id, Relation.EQUAL, udd.Value);
                if (udd.Value.IsInteger() || udd.Value is Enum) queryDataInclusive = compareUserDataInteger(queryDataInclusive, u);
                else if (udd.Value.IsDecimal()) queryDataInclusive = compareUserDataFloat(queryDataInclusive, u);
                else if (udd.ValueType == typeof(String)) queryDataInclusive = compareUserDataString(queryDataInclusive, u);
                else queryDataInclusive = compareUserDataBytes(queryDataInclusive, u);
                exceptsData = true;
            }
            foreach (var udd in condition.UserData.Where(udd => udd.Relation == Relation.XOR)) {
                // XOR becomes NOT_EQUAL and is applied to the same query as the OR entries.
                var u = udd.HasMultipleValues ? new DataEntryCompare<string>(udd.Id, Relation.NOT_EQUAL, udd.Values) : new DataEntryCompare<string>(udd.Id, Relation.NOT_EQUAL, udd.Value);
                if (udd.Value.IsInteger() || udd.Value is Enum) queryDataInclusive = compareUserDataInteger(queryDataInclusive, u);
                else if (udd.Value.IsDecimal()) queryDataInclusive = compareUserDataFloat(queryDataInclusive, u);
                else if (udd.ValueType == typeof(String)) queryDataInclusive = compareUserDataString(queryDataInclusive, u);
                else queryDataInclusive = compareUserDataBytes(queryDataInclusive, u);
                exceptsData = true;
            }
            // As in the additional data filter, the ids are loaded even when no OR or XOR entry
            // exists.
            var exceptReadingIdsFromData = await queryDataInclusive.Select(rd => rd.ReadingId).Distinct().ToListAsync();

            if (readingIdsFromData != null) queryReading = queryReading.Where(d => readingIdsFromData.Contains(d.Id));
            // The exclusion is applied only when at least one OR or XOR user data entry was seen.
            if (exceptsData) queryReading = queryReading.Except(queryReading.Where(d => exceptReadingIdsFromData.Contains(d.Id)));

            return queryReading;
        }

        /// <summary>
        /// Update device in the database.
        /// </summary>
        protected async Task<bool> update (Device device)
        {
            try {
                // The device is matched by serial number and by device type, with both types
                // compared as integers. The stored id is not used here. The related data
                // collections are loaded along with the device before Update is called.
                var dbDevice = await database.DatabaseDevice.Where(d => d.SerialNumber.Equals(device.SerialNumber) && (int)d.DeviceType == (int)device.DeviceType).
                    Include(d => d.DeviceData).Include(d => d.DeviceAdditionalData).FirstOrDefaultAsync();
                if (dbDevice != null) {
                    dbDevice.Update(device);
                    await database.SaveChangesAsync();

                    return true;
                }

                // No stored device matched; nothing is logged in this case.
                return false;
            }
            catch (Exception e) {
                logger.Error(e, "Error updating device.");
                return false;
            }
        }

        /// <summary>
        /// Update device sync data in the database.
        /// </summary>
        protected async Task<bool> updateSync(Device device)
        {
            try {
                // Unlike update, the device is looked up by its storage id, and no related data is
                // loaded.
                var dbDevice = await database.DatabaseDevice.Where(d => d.Id == device.StorageId).FirstOrDefaultAsync();
                if (dbDevice != null) {
                    dbDevice.UpdateSync(device);
                    await database.SaveChangesAsync();

                    return true;
                }

                return false;
            }
            catch (Exception e) {
                logger.Error(e, "Error updating device sync.");
                return false;
            }
        }

        /// <summary>
        /// Update user settings in the database.
        /// </summary>
        protected async Task<bool> update (NamedStorableHolder namedStorableHolder)
        {
            try {
                // Find looks up the row by primary key. If no row has this id, dus is null, the
                // next call throws, and the method logs the error and returns false.
                var dus = database.DatabaseUserSettings.Find((long)namedStorableHolder.StorageId);
                dus.StoreSettingsFromHolder(namedStorableHolder);
                // Marks the settings entity as modified so that SaveChangesAsync writes it.
                database.DatabaseUserSettings.Update(dus);
                await database.SaveChangesAsync();

                return true;
            }
            catch (Exception e) {
                logger.Error(e, "Error while updating user settings.");
                return false;
            }
        }

        /// <summary>
        /// Update reading in the database.
        /// </summary>
        protected async Task<bool> update (Reading reading)
        {
            try {
                // The reading is matched by its storage id. Its user data and additional data are
                // loaded so that Update works on the stored collections.
                var dbReading = await database.DatabaseReading.Where(rd => rd.Id == (long)reading.StorageId).Include(rd => rd.UserData).Include(rd => rd.AdditionalData).FirstOrDefaultAsync();
                if (dbReading != null) {
                    dbReading.Update(reading);
                    await database.SaveChangesAsync();

                    return true;
                } else {
                    logger.Error("Reading to update not found.");
                }

                return false;
            }
            catch (Exception e) {
                logger.Error(e, "Error updating reading");
                return false;
            }
        }

        /// <summary>
        /// Update factory material library in the database.
        /// </summary>
        protected async Task<bool> update (MaterialLibrary materialLibrary)
        {
            try {
                // The library is matched by name.
                var dbLibrary = await database.DatabaseFactoryMaterialLibraries.Where(dbMaterialLibrary => dbMaterialLibrary.Name.Equals(materialLibrary.Name)).FirstOrDefaultAsync();
                if (dbLibrary != null) {
                    dbLibrary.Update(materialLibrary);
                    await database.SaveChangesAsync();

                    return true;
                } else {
                    logger.Error($"Factory material library '{materialLibrary?.Name ?? "NULL"}' not found.");
                }

                return false;
            }
            catch (Exception e) {
                logger.Error(e, "Error updating material library");
                return false;
            }
        }

        /// <summary>
        /// Delete device from the database.
        /// </summary>
        protected async Task<bool> delete (Device device)
        {
            try {
                // The device is removed with its data, readings and their data (DeleteDevice).
                // Returns false if no stored device matches the storage id.
                return await DeleteDevice(device);
            }
            catch (Exception e) {
                logger.Error(e, "Error while deleting reading");
                return false;
            }
        }

        /// <summary>
        /// Delete reading from the database.
        /// </summary>
        protected async Task<bool> delete (Reading reading)
        {
            try {
                // The reading is removed with its data, user data and results (DeleteReading).
                return await DeleteReading(reading);
            }
            catch (Exception e) {
                logger.Error(e, "Error while deleting reading");
                return false;
            }
        }

        /// <summary>
        /// Delete user settings from the database.
        /// </summary>
        protected async Task<bool> delete(NamedStorableHolder namedStorableHolder)
        {
            try {
                // Like devices and readings, user settings are removed for good.
                var dus = database.DatabaseUserSettings.Find((long)namedStorableHolder.StorageId);
                database.DatabaseUserSettings.Remove(dus);
                await database.SaveChangesAsync();

                return true;
            }
            catch (Exception e) {
                logger.Error(e, "Error while deleting settings.");
                return false;
            }
        }

        /// <summary>
        /// Delete factory material library from the database.
        /// </summary>
        protected async Task<bool> deleteFactoryMaterialLibrary (string materialLibraryName)
        {
            try {
                // Find uses the primary key, so the library name given here has to be that key.
                var dbMaterialLibrary = database.DatabaseFactoryMaterialLibraries.Find(materialLibraryName);
                if (dbMaterialLibrary != null) {
                    database.DatabaseFactoryMaterialLibraries.Remove(dbMaterialLibrary);
                    await database.SaveChangesAsync();

                    return true;
                } else {
                    logger.Error($"Unable to find {materialLibraryName ?? "NULL"}, cannot delete.");
                }

                return false;
            }
            catch (Exception e) {
                logger.Error(e, "Error while deleting factory material library.");
                return false;
            }
        }

        /// <summary>
        /// Compare integers.
        /// </summary>
        protected IQueryable<T1> compareDataInteger <T1, T2> (IQueryable<T1> queryData, DataEntryCompare<T2> dec) where T1 : DataTable<T2>, new()
                                                                                                                where T2 : struct, IComparable, IFormattable, IConvertible
        {
            // Entries holding several values go to the multi-value comparer. All other entries are
            // compared against their single value.
            if (dec.HasMultipleValues) {
                queryData = compareDataIntegerMulti(queryData, dec);
            } else {
                queryData = compareDataIntegerSingle(queryData, dec);
            }

            return queryData;
        }
    }
}
