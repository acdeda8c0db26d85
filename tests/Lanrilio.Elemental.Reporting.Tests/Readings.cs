/*
 * Builds one fixed device reading for the report tests. Each test varies only the reading number
 * and the Fe and Cr percentages, while Ni, the errors, the serial number and the data entries stay
 * the same.
 */
using System;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;

namespace Lanrilio.Elemental.Reporting.Tests
{
    /// <summary>
    /// Builds the readings the reports are given: an XL3 reading with Fe/Cr/Ni results.
    /// </summary>
    static class Readings
    {
        public static Reading Make(int number, float fe, float cr)
        {
            var data = new DataCollection<DataEntry, DataEntryId>();
            data.Add(new DataEntry(DataEntryId.UNIT, Unit.PERCENT));
            data.Add(new DataEntry(DataEntryId.XRF_REAL_TIME, 10.5f));
            // Each result gets its own empty data collection. With sigma 2, the errors 0.25 and
            // 0.5 are what the report tests expect printed, e.g. Fe 70.5 as "70.500 ± 0.250" in
            // the single report.
            var results = new Reading.Result[]
            {
                new Reading.Result.StdDev("Fe", fe, 0.25f, 2, Unit.PERCENT, new DataCollection<DataEntry, DataEntryId>()),
                new Reading.Result.StdDev("Cr", cr, 0.5f, 2, Unit.PERCENT, new DataCollection<DataEntry, DataEntryId>()),
                new Reading.Result.StdDev("Ni", 8.5f, 0.25f, 2, Unit.PERCENT, new DataCollection<DataEntry, DataEntryId>())
            };
            // The reading number is also the seconds of the timestamp, so it must stay between 0
            // and 59 or the DateTime constructor throws.
            return new Reading(number, new DateTime(2021, 3, 5, 14, 30, number), DeviceType.XL3, "XL3-12345",
                Reading.ReadingType.DEVICE_READING, Reading.ReadingFlags.NONE, ReadingSource.DEVICE,
                data, new DataCollection<UserDataEntry<string>, string>(), new DataCollection<AdditionalDataEntry, AdditionalDataEntryId>(), results);
        }
    }
}
