using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Linq;
using Lanrilio;
using Lanrilio.Extentions;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Condition;
using Lanrilio.Elemental.Generalized.Data;
using Microsoft.EntityFrameworkCore;
using NLog;
using System.Diagnostics;

namespace Lanrilio.Elemental.Database
{
#if ENTITY_FRAMEWORK

    /// <summary>
    /// Abstract class for datbase connections based on Entity Framework.
    /// </summary>
    /// <typeparam name="T">Type of entity object.</typeparam>
	public abstract partial class EntityFrameworkDatabase<T> : IDatabase, IReadingsSource where T : EntityFrameworkDatabaseContext
    {

        /// <summary>
        /// Build query for searching devices according to a serial number matching condition. 
        /// </summary>
		/// <param name="queryDevice">Base query to add condition to.</param>
		/// <param name="comparison">Serial number comparison.</param>
        /// <returns>Query with added condition.</returns>
		protected static IQueryable<DatabaseDevice> deviceSerialNumberCondition(IQueryable<DatabaseDevice> queryDevice,
			Lanrilio.Elemental.Generalized.Condition.Comparison<string> comparison)
		{
			switch (comparison.Relation)
			{
				case Relation.EQUAL:
					queryDevice = queryDevice.Where(d => d.SerialNumber.Equals(comparison.Value));
					break;
				case Relation.NOT_EQUAL:
					queryDevice = queryDevice.Where(d => !d.SerialNumber.Equals(comparison.Value));
					break;
				case Relation.CONTAINS:
					queryDevice = queryDevice.Where(d => d.SerialNumber.Contains(comparison.Value));
					break;

				case Relation.LESS:
				case Relation.LESS_OR_EQUAL:
				case Relation.GREATER:
				case Relation.GREATER_OR_EQUAL:
					throw new InvalidOperationException($"Cannot compare strings using {comparison.Relation}");
				default: throw new InvalidOperationException($"Unknown comparison {comparison.Relation}.");
			}
			return queryDevice;
		}



        #region Reading

        /// <summary>
        /// Load a single reading with all related data.
        /// </summary>
        /// <returns>Task returning reading</returns>
        protected async Task<Reading> getReading(long storageId)
        {
            return (
                await database.DatabaseReading
                .Where(reading => reading.Id == storageId)
                .Include(reading => reading.Device)
                .ThenInclude(device => device.DeviceData)
                .Include(reading => reading.Data)
                .Include(reading => reading.AdditionalData)
                .Include(reading => reading.UserData)
                .Include(reading => reading.Results)
                .ThenInclude(result => result.Data)
                .ToArrayAsync()
            ).First().GetReading();
        }






        /// <summary>
        /// Query database for readings which correspoindt to given conditions. 
        /// </summary>
        /// <param name="condition">Readings to find.</param>
        /// <returns>Task returning reading or null.</returns>
        protected async Task<Reading[]> get(Lanrilio.Elemental.Generalized.Condition.Readings condition)
        {
            if (condition == null)
                return null;

            // Query full reading data.
            // Create base query.
            try
            {
                IQueryable<DatabaseReading> queryReading = database.DatabaseReading.AsQueryable();

                if (!condition.AllReadings)
                {

                    if (condition.DeviceTypes.Any())
                        queryReading = queryReading.Where(qr => condition.DeviceTypes.Contains(qr.Device.DeviceType));

                    List<long> deviceIds = new List<long>();
                    foreach (Device device in condition.Devices)
                    {
                        long? deviceId = device.StorageId;
                        if (!deviceId.HasValue)
                            throw new Exception("Device has no storage id.");
                        deviceIds.Add(deviceId.Value);
                    }
                    if (deviceIds.Any())
                        queryReading = queryReading.Where(qr => deviceIds.Contains(qr.DeviceId));

                    foreach (Lanrilio.Elemental.Generalized.Condition.Comparison<DateTime> timeStamp in condition.TimeStamps)
                        queryReading = readingTimeStampCondition(queryReading, timeStamp);


                    if (condition.ReadingTypes.Any())
                        queryReading = queryReading.Where(qr => condition.ReadingTypes.Contains((Reading.ReadingType)qr.Type));
                    if (condition.Flags.Any())
                        queryReading = queryReading.Where(qr => condition.Flags.Contains((Reading.ReadingFlags)qr.Flags));

                    foreach (Lanrilio.Elemental.Generalized.Condition.Comparison<int> number in condition.DeviceNumbers)
                        queryReading = readingDeviceNumberCondition(queryReading, number);


                    foreach (Lanrilio.Elemental.Generalized.Condition.Comparison<DateTime> deviceTimeStamp in condition.DeviceTimeStamps)
                        queryReading = readingDeviceTimeStampCondition(queryReading, deviceTimeStamp);


                    if (condition.Sources.Any())
                        queryReading = queryReading.Where(qr => condition.Sources.Contains((ReadingSource)qr.Source));

                    if (condition.Data.Any())
                        queryReading = await readingDataCondition(queryReading, condition);
                    if (condition.AdditionalData.Any())
                        queryReading = await readingAdditionalDataCondition(queryReading, condition);
                    if (condition.UserData.Any())
                        queryReading = await readingUserCondition(queryReading, condition);
                }
                if (condition.Count != null)
                    queryReading = queryReading.OrderByDescending(r => r.DeviceTimeStamp).Take(condition.Count.Value).OrderBy(r => r.DeviceTimeStamp);
                // Execute query and get existing IDs.
                Stopwatch queryStopwatch = new Stopwatch();

                queryStopwatch.Start();

                DatabaseReading[] databaseReadings = await queryReading.ToArrayAsync();
                List<Tuple<long, long>> databaseReadingIdsPluDeviceIDs = databaseReadings.Select(r => new Tuple<long,long>(r.Id, r.DeviceId)).ToList();
                List<long> databaseReadingIds = databaseReadingIdsPluDeviceIDs.Select(tuple => tuple.Item1).ToList();
                List<long> readingsDeviceIds = databaseReadingIdsPluDeviceIDs.Select(tuple => tuple.Item2).Distinct().ToList();
                List<long> databaseResultsIds = await database.DatabaseResult.Where(dr => databaseReadingIds.Contains(dr.ReadingId)).Select(dr => dr.Id).ToListAsync();

                database.DatabaseDevice
                .Where(dd => readingsDeviceIds.Contains(dd.Id))
                .Load();

                database.DatabaseDeviceData
                .Where(ddd => readingsDeviceIds.Contains(ddd.DeviceId))
                .Load();

                database.DatabaseReadingData
                .Where(drd => databaseReadingIds.Contains(drd.ReadingId))
                .Load();

                database.DatabaseReadingAdditionalData
                .Where(drad => databaseReadingIds.Contains(drad.ReadingId))
                .Load();

                database.DatabaseReadingUserData
                .Where(drud => databaseReadingIds.Contains(drud.ReadingId))
                .Load();

                database.DatabaseResult
                .Where(dr => databaseReadingIds.Contains(dr.ReadingId))
                .Load();

                database.DatabaseResultData
                .Where(drd => databaseResultsIds.Contains(drd.ResultId))
                .Load();

                queryStopwatch.Stop();
                logger.Trace($"Get readings query took {queryStopwatch.Elapsed}");
                return databaseReadings.Select<DatabaseReading, Reading>(dr => dr.GetReading()).ToArray();
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"Error getting readings.");
                return null;
            }

          
        }

        /// <summary>
        /// Load readings progressively.
        /// </summary>
        /// <param name="progressiveLoader">Progressive loader to report to.</param>
        /// <param name="databaseReadings">Readings in database.</param>
        protected void loadReadingsProgressive(ProgressiveLoader<Reading> progressiveLoader, List<DatabaseReading> databaseReadings)
        {
            foreach (DatabaseReading databaseReading in databaseReadings)
            {
                if (progressiveLoader.StopRequested)
                    break;

                progressiveLoader.Send(databaseReading.GetReading());
            }
            progressiveLoader.AllItemsSent();
        }



        /// <summary>
        /// Build query for searching readings according to a time stamp condition. 
        /// </summary>
        /// <param name="queryReading">Base query to add condition to.</param>
        /// <param name="comparison">Comparison condition to match.</param>
        /// <returns>TQuery with added condition.</returns>
        protected static IQueryable<DatabaseReading> readingTimeStampCondition(IQueryable<DatabaseReading> queryReading,
            Lanrilio.Elemental.Generalized.Condition.Comparison<DateTime> comparison)
        {
            switch (comparison.Relation)
            {
                case Relation.EQUAL:
                    queryReading = queryReading.Where(qr => qr.TimeStamp.Equals(comparison.Value));
                    break;
                case Relation.NOT_EQUAL:
                    queryReading = queryReading.Where(qr => !qr.TimeStamp.Equals(comparison.Value));
                    break;
                case Relation.LESS:
                    queryReading = queryReading.Where(qr => qr.TimeStamp < comparison.Value);
                    break;
                case Relation.GREATER:
                    queryReading = queryReading.Where(qr => qr.TimeStamp > comparison.Value);
                    break;
                case Relation.LESS_OR_EQUAL:
                    queryReading = queryReading.Where(qr => qr.TimeStamp <= comparison.Value);
                    break;
                case Relation.GREATER_OR_EQUAL:
                    queryReading = queryReading.Where(qr => qr.TimeStamp >= comparison.Value);
                    break;
            }
            return queryReading;
        }

        /// <summary>
        /// Build query for searching readings according to a device number condition. 
        /// </summary>
        /// <param name="queryReading">Base query to add condition to.</param>
        /// <param name="comparison">Comparison condition to match.</param>
        /// <returns>TQuery with added condition.</returns>
        protected static IQueryable<DatabaseReading> readingDeviceNumberCondition(IQueryable<DatabaseReading> queryReading,
            Lanrilio.Elemental.Generalized.Condition.Comparison<int> comparison)
        {
            switch (comparison.Relation)
            {
                case Relation.EQUAL:
                    queryReading = queryReading.Where(qr => qr.DeviceNumber == comparison.Value);
                    break;
                case Relation.NOT_EQUAL:
                    queryReading = queryReading.Where(qr => qr.DeviceNumber != comparison.Value);
                    break;
                case Relation.LESS:
                    queryReading = queryReading.Where(qr => qr.DeviceNumber < comparison.Value);
                    break;
                case Relation.GREATER:
                    queryReading = queryReading.Where(qr => qr.DeviceNumber > comparison.Value);
                    break;
                case Relation.LESS_OR_EQUAL:
                    queryReading = queryReading.Where(qr => qr.DeviceNumber <= comparison.Value);
                    break;
                case Relation.GREATER_OR_EQUAL:
                    queryReading = queryReading.Where(qr => qr.DeviceNumber >= comparison.Value);
                    break;

            }
            return queryReading;
        }

        /// <summary>
        /// Build query for searching readings according to a device time stamp condition. 
        /// </summary>
        /// <param name="queryReading">Base query to add condition to.</param>
        /// <param name="comparison">Comparison condition to match.</param>
        /// <returns>TQuery with added condition.</returns>
        protected static IQueryable<DatabaseReading> readingDeviceTimeStampCondition(IQueryable<DatabaseReading> queryReading,
            Lanrilio.Elemental.Generalized.Condition.Comparison<DateTime> comparison)
        {
            switch (comparison.Relation)
            {
                case Relation.EQUAL:
                    queryReading = queryReading.Where(qr => qr.DeviceTimeStamp == comparison.Value);
                    break;
                case Relation.NOT_EQUAL:
                    queryReading = queryReading.Where(qr => qr.DeviceTimeStamp != comparison.Value);
                    break;
                case Relation.LESS:
                    queryReading = queryReading.Where(qr => qr.DeviceTimeStamp < comparison.Value);
                    break;
                case Relation.GREATER:
                    queryReading = queryReading.Where(qr => qr.DeviceTimeStamp > comparison.Value);
                    break;
                case Relation.LESS_OR_EQUAL:
                    queryReading = queryReading.Where(qr => qr.DeviceTimeStamp <= comparison.Value);
                    break;
                case Relation.GREATER_OR_EQUAL:
                    queryReading = queryReading.Where(qr => qr.DeviceTimeStamp >= comparison.Value);
                    break;
            }
            return queryReading;
        }

        /// <summary>
        /// Build query for searching readings according to a data entry condition. 
        /// </summary>
        /// <param name="queryReading">Base query to add condition to.</param>
        /// <param name="condition">Reading condition to compare to.</param>
        /// <returns>TQuery with added condition.</returns>
        protected async Task<IQueryable<DatabaseReading>> readingDataCondition(IQueryable<DatabaseReading> queryReading, Lanrilio.Elemental.Generalized.Condition.Readings condition)
        {
            List<long> readingIdsFromData = null;

            foreach (DataEntryCompare<DataEntryId> data in condition.Data)
            {
                IQueryable<DatabaseReadingData> queryReadingData = database.DatabaseReadingData.AsQueryable();
                if (data.Value.IsInteger() || data.Value is Enum)
                    queryReadingData = compareDataInteger<DatabaseReadingData, DataEntryId>(queryReadingData, data);
                else if (data.Value.IsDecimal())
                    queryReadingData = compareDataFloat<DatabaseReadingData, DataEntryId>(queryReadingData, data);
                else if (data.ValueType == typeof(string))
                    queryReadingData = compareDataString<DatabaseReadingData, DataEntryId>(queryReadingData, data);
                else
                    queryReadingData = compareDataBytes<DatabaseReadingData, DataEntryId>(queryReadingData, data);

                if (readingIdsFromData == null)
                {
                    readingIdsFromData = await queryReadingData.Select(rd => rd.ReadingId).Distinct().ToListAsync();
                } else
                {
                    readingIdsFromData = await queryReadingData.Select(rd => rd.ReadingId).Where(id => readingIdsFromData.Contains(id)).Distinct().ToListAsync();
                }
            }

            queryReading = queryReading.Where(d => readingIdsFromData.Contains(d.Id));

            return queryReading;
        }


        #endregion
    }
#endif
}
