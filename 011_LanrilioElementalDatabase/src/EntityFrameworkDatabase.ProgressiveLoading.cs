/*
 * Builds a database query for stored readings from a Readings condition and fetches the matching
 * rows. It then loads their devices, data, results and result data into the shared context.
 * Finally it returns a ProgressiveLoader sized to the number of rows and passes the actual sending
 * to a background task. Filtering goes through helper methods that each receive the query built so
 * far and return a narrowed one, and errors are logged through the shared logger.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Condition;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Elemental.Materials;
using Microsoft.EntityFrameworkCore;
using NLog;

namespace Lanrilio.Elemental.Database
{
    public abstract partial class EntityFrameworkDatabase<T> : IDatabase, IReadingsSource where T : EntityFrameworkDatabaseContext
    {
        protected async Task<ProgressiveLoader<Reading>> getProgressive(Readings condition, Guid id)
        {
            // A null condition gives null, which is the same result a caught error gives, so
            // callers cannot tell the two apart.
            if (condition == null)
                return null;

            try
            {
                IQueryable<DatabaseReading> query = database.DatabaseReading.AsQueryable();

                // AllReadings skips every filter below, but Count is still applied after this
                // block. An empty list means that criterion does not restrict the query, and each
                // non-empty criterion is combined with the others as an AND.
                if (!condition.AllReadings)
                {
                    if (condition.DeviceTypes.Any())
                    {
                        query = query.Where(qr => condition.DeviceTypes.Contains(qr.Device.DeviceType));
                    }

                    if (condition.Devices.Any())
                    {
                        foreach (var device in condition.Devices)
                        {
                            // Every device must have a StorageId before the filter is built. One
                            // missing id throws, the catch below handles it, and the method
                            // returns null.
                            if (!device.StorageId.HasValue)
                            {
                                throw new Exception("Device has no storage id.");
                            }
                        }

                        var deviceIds = condition.Devices.Select(device => device.StorageId);

                        query = query.Where(qr => deviceIds.Any(dsId => dsId == qr.DeviceId));
                    }

                    // Each time-stamp condition goes through the helper in turn, chained onto the
                    // query returned by the previous step.
                    foreach (var condi in condition.TimeStamps)
                    {
                        query = readingTimeStampCondition(query, condi);
                    }

                    if (condition.ReadingTypes.Any())
                    {
                        query = query.Where(qr => condition.ReadingTypes.Contains((Reading.ReadingType)qr.Type));
                    }

                    if (condition.Flags.Any())
                    {
                        // Contains compares whole flag values, so a row with flags A|B matches
                        // only if the exact combined value A|B is in the list.
                        query = query.Where(qr => condition.Flags.Contains((Reading.ReadingFlags)qr.Flags));
                    }

                    foreach (var condi in condition.DeviceNumbers)
                    {
                        query = readingDeviceNumberCondition(query, condi);
                    }

                    foreach (var condi in condition.DeviceTimeStamps)
                    {
                        query = readingDeviceTimeStampCondition(query, condi);
                    }

                    if (condition.Sources.Any())
                    {
                        query = query.Where(qr => condition.Sources.Contains((ReadingSource)qr.Source));
                    }

                    if (condition.Data.Any())
                    {
                        // These helpers are awaited because, unlike the plain filters, they run
                        // asynchronously before returning the narrowed query.
                        query = await readingDataCondition(query, condition);
                    }

                    if (condition.AdditionalData.Any())
                    {
                        query = await readingAdditionalDataCondition(query, condition);
                    }

                    if (condition.UserData.Any())
                    {
                        query = await readingUserCondition(query, condition);
                    }
                }

                if (condition.Count != null)
                {
                    // Keeps only the newest readings by device time stamp, so a Count of 50 gives
                    // at most the 50 latest. Without Count, no ordering is applied.
                    query = query.OrderByDescending(r => r.DeviceTimeStamp).Take((int)condition.Count);
                }

                var queryStopwatch = new Stopwatch();
                // The timing covers the main query and all the related loads that follow.
                queryStopwatch.Start();

                List<DatabaseReading> databaseReadings = await query.ToListAsync();
                var databaseReadingsIds = databaseReadings.Select(r => new Tuple<long, long>(r.Id, r.DeviceId)).ToList();
                List<long> databaseReadingIds = databaseReadingsIds.Select(tuple => tuple.Item1).ToList();
                // Device ids are deduplicated, so readings on devices 7, 7 and 9 give [7, 9].
                List<long> readingsDeviceIds = databaseReadingsIds.Select(tuple => tuple.Item2).Distinct().ToList();

                // Result ids are fetched separately because result data is keyed by ResultId, not
                // by ReadingId.
                List<long> databaseResultsIds = await database.DatabaseResult.Where(dr => databaseReadingIds.Contains(dr.ReadingId)).Select(dr => dr.Id).ToListAsync();

                // Each Load runs synchronously and keeps the rows in the context, so the related
                // rows are already present before the background task converts the readings.
                database.DatabaseDevice.Where(dd => readingsDeviceIds.Contains(dd.Id)).Load();
                database.DatabaseDeviceData.Where(ddd => readingsDeviceIds.Contains(ddd.DeviceId)).Load();
                database.DatabaseReadingData.Where(drd => databaseReadingIds.Contains(drd.ReadingId)).Load();
                database.DatabaseReadingAdditionalData.Where(drad => databaseReadingIds.Contains(drad.ReadingId)).Load();
                database.DatabaseReadingUserData.Where(drud => databaseReadingIds.Contains(drud.ReadingId)).Load();
                database.DatabaseResult.Where(dr => databaseReadingIds.Contains(dr.ReadingId)).Load();
                database.DatabaseResultData.Where(drd => databaseResultsIds.Contains(drd.ResultId)).Load();

                queryStopwatch.Stop();
                logger.Trace($"Get readings query took {queryStopwatch.Elapsed}");

                // The loader is created with the caller's id and the total number of readings
                // fetched.
                var progressiveLoader = new ProgressiveLoader<Reading>(id, databaseReadings.Count);

                // The loader is returned before any reading is sent; this task sends them in the
                // background, and the catch below does not cover work done inside it.
                Task.Run(() => loadReadingsProgressive(progressiveLoader, databaseReadings));

                return progressiveLoader;
            }
            catch (Exception e)
            {
                // Only failures before the background task starts are logged here and reported as
                // null.
                logger.Error(e, "Error getting readings progressivly.");
                return null;
            }
        }
    }
}
