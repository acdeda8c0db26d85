/*
 * Checks which readings a StorableFilter's condition lets through and how the filter serializes.
 * GetReadings turns the filter's switches, dates, names, user data, results and device ids into
 * one condition. The helper then asks that condition about each reading, so every expectation is
 * one boolean per reading, in argument order. The second GetReadings argument is the expert-mode
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Condition;
using Lanrilio.Elemental.Generalized.Data;
using Xunit;
using Reading = Lanrilio.Elemental.Generalized.Reading;

namespace Lanrilio.Elemental.Cobra.Common.Tests
{
    public class StorableFilterTests
    {
        /// <summary>
        /// Midnight of the current day, so relative-day readings fall on exact day boundaries
        /// whenever the test runs.
        /// </summary>
        static readonly DateTime today = DateTime.Now.Date;

        static bool[] matches(StorableFilter filter, params Reading[] readings)
        {
            // No known devices and no expert mode, so only the filter's own criteria decide.
            var condition = filter.GetReadings(new Device[0], false);
            return readings.Select(condition.MeetsCondition).ToArray();
        }

        [Fact]
        public void NewFilterKeepsMeasurementsAndDropsSystemChecks()
        {
            var filter = new StorableFilter("new");
            var measurement = Readings.Make(1, today);
            var systemCheck = Readings.Make(2, today, type: Reading.ReadingType.DEVICE_SYSTEM_CHECK);
            var calibration = Readings.Make(3, today, type: Reading.ReadingType.DEVICE_CALIBRATION);

            // A fresh filter admits plain measurements only; turning on the system-check switch
            // admits system checks alone, still without calibration.
            Assert.Equal(new[] { true, false, false }, matches(filter, measurement, systemCheck, calibration));

            filter.SystemCheckSwitch = true;
            Assert.Equal(new[] { false, true, false }, matches(filter, measurement, systemCheck, calibration));

            // Calibration readings are only shown in expert mode.
            Assert.True(filter.GetReadings(new Device[0], true).MeetsCondition(calibration));
        }

        [Fact]
        public void DateChoicesBoundTheDeviceTimeStamp()
        {
            var filter = new StorableFilter("dates") { DatePick = DatePickType.Since, DateFrom = new DateTime(2024, 3, 5) };
            var before = Readings.Make(1, new DateTime(2024, 3, 4, 23, 59, 0));
            var inside = Readings.Make(2, new DateTime(2024, 3, 5, 12, 0, 0));

            // Since includes the start day: 23:59 on the 4th is out and noon on the 5th is in.
            Assert.Equal(new[] { false, true }, matches(filter, before, inside));

            filter.DatePick = DatePickType.Relative;
            filter.Days = 2;
            // With two days back from today, a reading three days old is out and one exactly two
            // days old, at midnight, is in.
            Assert.Equal(new[] { false, true }, matches(filter, Readings.Make(4, today.AddDays(-3)), Readings.Make(5, today.AddDays(-2))));

            // FromTo puts both bounds on the query.
            filter.DatePick = DatePickType.FromTo;
            filter.DateTo = new DateTime(2024, 3, 6);
            var bounds = filter.GetReadings(new Device[0], false).DeviceTimeStamps
                .Select(c => (c.Value, c.Relation)).ToArray();
            // The bounds come out upper bound first: at most the 6th, then at least the 5th.
            Assert.Equal(new[] { (new DateTime(2024, 3, 6), Relation.LESS_OR_EQUAL), (new DateTime(2024, 3, 5), Relation.GREATER_OR_EQUAL) }, bounds);

            filter.DatePick = DatePickType.None;
            Assert.Empty(filter.GetReadings(new Device[0], false).DeviceTimeStamps);
        }

        [Fact]
        public void UserNameUserDataAndMaterialMatchIgnoringCase()
        {
            var filter = new StorableFilter("who")
            {
                IsUserNameFiltered = true,
                UserName = "ANNA",
                UserData = new List<(string, string)> { ("Lot", "a7") },
                IsMaterialFiltered = true,
                Material = "316l",
            };
            var match = Readings.Make(1, today, login: "anna", material: "316L", userData: new (string, object)[] { ("Lot", "A7") });
            var otherUser = Readings.Make(2, today, login: "bob", material: "316L", userData: new (string, object)[] { ("Lot", "A7") });
            var otherLot = Readings.Make(3, today, login: "anna", material: "316L", userData: new (string, object)[] { ("Lot", "B1") });
            var otherMaterial = Readings.Make(4, today, login: "anna", material: "304", userData: new (string, object)[] { ("Lot", "A7") });

            // All three criteria apply at once, so one differing field drops a reading, while case
            // differences such as ANNA against anna or 316l against 316L do not.
            Assert.Equal(new[] { true, false, false, false }, matches(filter, match, otherUser, otherLot, otherMaterial));

            // A blank name or material adds no condition even with its switch on.
            filter.UserName = " ";
            filter.Material = "";
            // The user data criterion still holds, so only the reading with lot B1 stays out.
            Assert.Equal(new[] { true, true, false, true }, matches(filter, match, otherUser, otherLot, otherMaterial));
        }

        [Fact]
        public void TestResultFlagsAcceptEachChosenResult()
        {
            var filter = new StorableFilter("results") { IsTestResultFiltered = true, TestResult = TestResultFilter.PositiveInconclusive };
            var positive = Readings.Make(1, today, testResult: Reading.TestResult.POSITIVE);
            var inconclusive = Readings.Make(2, today, testResult: Reading.TestResult.INCONCLUSIVE);
            var negative = Readings.Make(3, today, testResult: Reading.TestResult.NEGATIVE);

            // The combined flag accepts either chosen result and rejects negative.
            Assert.Equal(new[] { true, true, false }, matches(filter, positive, inconclusive, negative));

            filter.IsTestResultFiltered = false;
            // With the switch off, the chosen flags are ignored.
            Assert.Equal(new[] { true, true, true }, matches(filter, positive, inconclusive, negative));
        }

        [Fact]
        public void DevicesAreMatchedByStorageIdAndUnknownIdsAreSkipped()
        {
            var known = new Device("12345", DeviceType.XL3, new DataCollection<DataEntry, DataEntryId>(), null, 4);
            // Id 4 belongs to the known device with serial 12345; 99 matches no device passed in
            // and is left out instead of failing.
            var filter = new StorableFilter("devices") { Devices = new List<long> { 4, 99 } };

            var condition = filter.GetReadings(new[] { known }, false);

            Assert.True(condition.MeetsCondition(Readings.Make(1, today, serial: "12345")));
            Assert.False(condition.MeetsCondition(Readings.Make(2, today, serial: "777")));
        }

        [Fact]
        public void StoredFilterComesBackWithItsCriteria()
        {
            var filter = new StorableFilter("stored") { IsUserNameFiltered = true, UserName = "anna", MaxReadings = 5, UserData = new List<(string, string)> { ("Lot", "A7") } };

            var holder = filter.Serialize();
            var loaded = new StorableFilter("other");
            loaded.Deserialize(holder);

            // The name comes from the stored data, not from the name the target was constructed
            // with.
            Assert.Equal("stored", loaded.Name);
            Assert.Equal("anna", loaded.UserName);
            Assert.Equal(5, loaded.MaxReadings);
            Assert.Equal(new List<(string, string)> { ("Lot", "A7") }, loaded.UserData);
            // MaxReadings becomes the condition's Count.
            Assert.Equal(5, loaded.GetReadings(new Device[0], false).Count);
        }
    }
}
