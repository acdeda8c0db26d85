/*
 * Gives the tests ready-made XL3 readings and standard-deviation results without a device or a
 * file. Make fills the reading's data, additional data and user data collections from its optional
 * arguments, and Result builds one percent result.
 */
using System;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Elemental.XL23D;
using Reading = Lanrilio.Elemental.Generalized.Reading;

namespace Lanrilio.Elemental.Cobra.Common.Tests
{
    /// <summary>
    /// Builds XL3 readings the way the XL23D file readers hand them on.
    /// </summary>
    static class Readings
    {
        public static Reading Make(int number, DateTime timeStamp, string serial = "12345",
            Reading.ReadingType type = Reading.ReadingType.DEVICE_READING,
            Reading.TestResult? testResult = null, Mode mode = Mode.ALLOYALL_MODE,
            string login = null, string material = null, (string Id, object Value)[] userData = null,
            params Reading.Result[] results)
        {
            var data = new DataCollection<DataEntry, DataEntryId>();
            // The mode entry is always present; test result, login and material are added only
            // when given, so a reading made without them carries no such entry.
            data.Add(new DataEntry(DataEntryId.XL23D_READING_MODE, mode));
            if (testResult.HasValue) data.Add(new DataEntry(DataEntryId.TEST_RESULT, testResult.Value));
            if (login != null) data.Add(new DataEntry(DataEntryId.USER_LOGIN, login));
            var additional = new DataCollection<AdditionalDataEntry, AdditionalDataEntryId>();
            if (material != null) additional.Add(new AdditionalDataEntry(AdditionalDataEntryId.SELECTED_MATERIAL_NAME, material));
            var user = new DataCollection<UserDataEntry<string>, string>();
            // A null userData array counts as empty; each pair becomes a user data entry keyed by
            // its id.
            foreach (var (id, value) in userData ?? new (string, object)[0]) user.Add(new UserDataEntry<string>(id, value, false));
            return new Reading(number, timeStamp, DeviceType.XL3, serial, type, Reading.ReadingFlags.NONE, ReadingSource.DEVICE,
                data, user, additional, results);
        }

        /// <summary>
        /// Only name and value vary; the 0.2 deviation, the 2 and the percent unit are fixed.
        /// </summary>
        public static Reading.Result Result(string name, float value) =>
            new Reading.Result.StdDev(name, value, 0.2f, 2, Unit.PERCENT, new DataCollection<DataEntry, DataEntryId>());
    }
}
