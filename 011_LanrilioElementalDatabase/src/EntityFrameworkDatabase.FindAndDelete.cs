/*
 * Finds readings that match a condition and deletes single devices or readings through the Entity
 * Framework context held in this.database. FindReadings builds a reading query from the general
 * condition, then narrows it to readings whose user data meets every user data comparison. Both
 * delete methods load the record together with its related collections, remove it, save, and
 * report success as a Boolean. They log failures instead of throwing.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

using Lanrilio;
using Lanrilio.Extentions;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Condition;
using Condition = Lanrilio.Elemental.Generalized.Condition;

using Microsoft.EntityFrameworkCore;

using NLog;


namespace Lanrilio.Elemental.Database
{
    public abstract partial class EntityFrameworkDatabase<T> : IDatabase, IReadingsSource where T : EntityFrameworkDatabaseContext
    {
        #region Instance Methods

        public virtual async Task<ProgressiveLoader<Reading>> FindReadings(Condition.Readings condition)
        {
            // Materialises the result of readingPerCondition, then wraps it as a queryable so the
            // user data filter can be chained onto it.
            var queryReading = (await this.readingPerCondition(condition)).AsQueryable();

            queryReading = await this.readingPerUserData(condition, queryReading);

            // The two flags are opposites: the first is true only when user data comparisons were
            // given, the second only when there were none.
            return new ProgressiveDatabaseReading(queryReading, condition.UserData.Count() > 0, condition.UserData.Count() == 0);
        }

        /// <summary>
        /// Returns queryReading restricted to the readings that satisfy all of condition.UserData,
        /// or unchanged when that list is empty.
        /// </summary>
        private async Task<IQueryable<DatabaseReading>> readingPerUserData(Condition.Readings condition, IQueryable<DatabaseReading> queryReading)
        {
            var readingIdsFromData = default(List<long>);
            // Each pass picks a comparison helper by value kind. Integers and enums use the
            // integer helper, decimals the float helper and String values the string helper.
            // Anything else falls through to the byte comparison.
            foreach (var compare in condition.UserData)
            {
                var queryCompare = this.database.DatabaseReadingUserData.AsQueryable();
                if (compare.Value.IsInteger() || compare.Value is Enum) queryCompare = this.compareUserDataInteger(queryCompare, compare);
                else if (compare.Value.IsDecimal()) queryCompare = this.compareUserDataFloat(queryCompare, compare);
                else if (compare.ValueType == typeof(String)) queryCompare = this.compareUserDataString(queryCompare, compare);
                else queryCompare = this.compareUserDataBytes(queryCompare, compare);

                // The first comparison seeds the id list with the distinct ids it matches.
                if (readingIdsFromData == null) readingIdsFromData = await queryCompare.Select(rd => rd.ReadingId).Distinct().ToListAsync();
                else
                {
                    // Later comparisons keep only ids already in the list, so the list becomes an
                    // intersection. For example, matches {1,2,3} then {2,3,4} leave {2,3}. An
                    // empty list makes the final query return nothing.
                    readingIdsFromData = await queryCompare
                        .Select(rd => rd.ReadingId)
                        .Where(id => readingIdsFromData.Any(rid => rid == id))
                        .Distinct()
                        .ToListAsync();
                }
            }
            // Without user data conditions there is no id list, and the readings stay as they are.
            if (readingIdsFromData != null)
                queryReading = queryReading.Where(
                    a => readingIdsFromData.Contains(a.Id)
                );

            return queryReading;
        }


        public async Task<Boolean> DeleteDevice(Device device)
        {
            try
            {
                // Loads the device with its data and its readings down to result data, so these
                // related rows are tracked when the device is removed.
                var dbDevice = await this.database.DatabaseDevice
                    .Include(d => d.DeviceData)
                    .Include(d => d.DeviceAdditionalData)
                    .Include(d => d.Readings).ThenInclude(r => r.Data)
                    .Include(d => d.Readings).ThenInclude(r => r.UserData)
                    .Include(d => d.Readings).ThenInclude(r => r.AdditionalData)
                    .Include(d => d.Readings).ThenInclude(r => r.Results).ThenInclude(res => res.Data)
                    .Where(d => d.Id == device.StorageId)
                    .FirstOrDefaultAsync();
                
                if (dbDevice != null)
                {
                    this.database.DatabaseDevice.Remove(dbDevice);
                    await this.database.SaveChangesAsync();
                    return true;
                }
                else
                {
                    // A missing device gives false rather than an exception.
                    logger.Error("Device '" + (device?.StorageId?.ToString() ?? "NULL") + "' not found while deleting device.");
                    return false;
                }
            }
            catch (Exception e)
            {
                // Any failure during loading or saving is logged and reported as false. This
                // includes a null device.
                logger.Error(e, "Error while deleting device '" + (device?.StorageId?.ToString() ?? "NULL") + "'.");
                return false;
            }
        }

        public async Task<Boolean> DeleteReading(Reading reading)
        {
            try
            {
                // Loads the reading with its data, user data, additional data and results, so the
                // whole graph is tracked before removal.
                var dbReading = await this.database.DatabaseReading
                    .Include(rd => rd.Data)
                    .Include(rd => rd.UserData)
                    .Include(rd => rd.AdditionalData)
                    .Include(rd => rd.Results).ThenInclude(res => res.Data)
                    .Where(id => id.Id == reading.StorageId.Value)
                    .FirstOrDefaultAsync();

                if (dbReading != null)
                {
                    this.database.DatabaseReading.Remove(dbReading);

                    await this.database.SaveChangesAsync();
                    return true;
                }
                else
                {
                    logger.Error("Reading '" + (reading?.StorageId?.ToString() ?? "NULL") + "' not found while deleting reading.");
                    return false;
                }
                
            }
            catch (Exception e)
            {
                logger.Error(e, "Error while deleting reading '" + (reading?.StorageId?.ToString() ?? "NULL") + "'.");
                return false;
            }
        }
        #endregion
    }
}
