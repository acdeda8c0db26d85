/*
 * Builds a query over stored readings from a saved, named set of filter settings, and stores those
 * settings. GetReadings starts from a query that may be capped at a number of newest readings,
 * then passes it through each private filter step in a fixed order. Each step adds a condition
 * only when its own switch or value is set, and otherwise returns the query unchanged. The
 * settings can be restored from a NamedStorableHolder, copied into another filter, or written out
 * through ISerializable. StorageId decides whether Serialize produces a holder that updates an
 * existing record or one that creates a new record.
 */
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Condition;
using Lanrilio.Elemental.Generalized.Data;
using static Lanrilio.Elemental.Generalized.Reading;
using Lanrilio.Extentions;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanrilio.Elemental.Cobra.Common
{
    [Serializable]
    public class StorableFilter : NamedStorable, ISerializable, IFilter
    {
        /// <summary>
        /// A null name becomes an empty string. The date range defaults to the whole of the current
        /// day, and no date, user, material, device or test-result condition is active.
        /// </summary>
        public StorableFilter(string name) : base(name ?? string.Empty)
        {
            DateFrom = DateTime.Now.Date;
            // Midnight plus one day minus one tick gives the last tick of the same day. For
            // example, with today at 00:00, DateTo is 23:59:59.9999999 on that same date.
            DateTo = DateTime.Now.Date.AddDays(1).AddTicks(-1);
            Days = 0;
            DatePick = DatePickType.None;
            MaxReadings = 0;
            StorageId = null;
            UserData = new List<(string, string)>();
            UserName = string.Empty;
            Material = string.Empty;
            IsErroneousReading = false;
            IsMaterialFiltered = false;
            IsUserNameFiltered = false;
            Devices = new List<long>();
            TestResult = TestResultFilter.None;
            IsTestResultFiltered = false;
            // Filtering on system checks is on by default, with the switch off. So a new filter
            // keeps single, device-averaged and program-averaged readings rather than system checks.
            IsSystemCheckFiltered = true;
            SystemCheckSwitch = false;
        }

        /// <summary>
        /// Copies every setting but clears StorageId, so when the copy is serialized it is stored
        /// as a new record rather than replacing the source.
        /// </summary>
        public StorableFilter(StorableFilter storableFilter) : this(storableFilter?.Name ?? string.Empty)
        {
            // A null source leaves the defaults from the name constructor in place, with an empty
            // name.
            if (storableFilter is null)
            {
                return;
            }
            DateFrom = storableFilter.DateFrom;
            DateTo = storableFilter.DateTo;
            Days = storableFilter.Days;
            DatePick = storableFilter.DatePick;
            MaxReadings = storableFilter.MaxReadings;
            StorageId = null;
            // The UserData and Devices lists are copied into new lists, so later edits to one
            // filter's lists do not change the other.
            UserData = new List<(string, string)>(storableFilter.UserData);
            UserName = storableFilter.UserName;
            Material = storableFilter.Material;
            IsErroneousReading = storableFilter.IsErroneousReading;
            IsMaterialFiltered = storableFilter.IsMaterialFiltered;
            IsUserNameFiltered = storableFilter.IsUserNameFiltered;
            Devices = new List<long>(storableFilter.Devices);
            TestResult = storableFilter.TestResult;
            IsTestResultFiltered = storableFilter.IsTestResultFiltered;
            IsSystemCheckFiltered = storableFilter.IsSystemCheckFiltered;
            SystemCheckSwitch = storableFilter.SystemCheckSwitch;
        }

        /// <summary>
        /// Starts from the defaults of the name constructor, so any entry missing from the stream
        /// keeps its default value. For example, a missing IsSystemCheckFiltered stays true.
        /// </summary>
        public StorableFilter(SerializationInfo info, StreamingContext context) : this(string.Empty)
        {
            // Entries are matched by name, and names without a case are skipped. StorageId and
            // IsDeviceFiltered are written by GetObjectData but have no case here, so StorageId
            // stays null and IsDeviceFiltered is computed again from Devices.
            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case nameof(Name):
                        Name = (string)entry.Value;
                        break;
                    case nameof(DateFrom):
                        DateFrom = (DateTime)entry.Value;
                        break;
                    case nameof(DateTo):
                        DateTo = (DateTime)entry.Value;
                        break;
                    case nameof(UserData):
                        UserData = (List<(string, string)>)entry.Value;
                        break;
                    case nameof(UserName):
                        UserName = (string)entry.Value;
                        break;
                    case nameof(DatePick):
                        DatePick = (DatePickType)entry.Value;
                        break;
                    case nameof(MaxReadings):
                        MaxReadings = (int)entry.Value;
                        break;
                    case nameof(Days):
                        Days = (int)entry.Value;
                        break;
                    case nameof(Material):
                        Material = (string)entry.Value;
                        break;
                    case nameof(IsErroneousReading):
                        // The nullable cast accepts a stored null, which keeps the "no condition"
                        // state of this three-way setting.
                        IsErroneousReading = (bool?)entry.Value;
                        break;
                    case nameof(IsMaterialFiltered):
                        IsMaterialFiltered = (bool)entry.Value;
                        break;
                    case nameof(IsUserNameFiltered):
                        IsUserNameFiltered = (bool)entry.Value;
                        break;
                    case nameof(Devices):
                        Devices = (List<long>)entry.Value;
                        break;
                    case nameof(TestResult):
                        TestResult = (TestResultFilter)entry.Value;
                        break;
                    case nameof(IsTestResultFiltered):
                        IsTestResultFiltered = (bool)entry.Value;
                        break;
                    case nameof(IsSystemCheckFiltered):
                        IsSystemCheckFiltered = (bool)entry.Value;
                        break;
                    case nameof(SystemCheckSwitch):
                        SystemCheckSwitch = (bool)entry.Value;
                        break;
                }
            }
        }

        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public List<(string, string)> UserData { get; set; }
        public string UserName { get; set; }
        public string Material { get; set; }
        public DatePickType DatePick { get; set; }
        public int MaxReadings { get; set; }
        public int Days { get; set; }
        /// <summary>
        /// Null means erroneous readings are not filtered. False keeps only readings not marked
        /// erroneous, and true keeps only readings marked erroneous.
        /// </summary>
        public bool? IsErroneousReading { get; set; }
        public bool IsMaterialFiltered { get; set; }
        public bool IsUserNameFiltered { get; set; }
        /// <summary>
        /// Has no setter: it is true exactly when UserData holds at least one pair, so clearing the
        /// list switches this filter off.
        /// </summary>
        public bool IsUserDataFiltered
        {
            get => UserData.Any();
        }
        public bool IsDateFiltered
        {
            get => DatePick != DatePickType.None;
        }

        public bool IsDeviceFiltered
        {
            get => Devices.Any();
        }

        public List<long> Devices { get; set; }

        public TestResultFilter TestResult { get; set; }
        public bool IsTestResultFiltered { get; set; }

        public bool IsSystemCheckFiltered { get; set; }
        public bool SystemCheckSwitch { get; set; }
        /// <summary>
        /// Uses typeof rather than GetType, so a derived class still reports the StorableFilter
        /// name.
        /// </summary>
        public string Type { get => typeof(StorableFilter).FullName; }

        /// <summary>
        /// The query is first started with or without a count cap. The date, user name, user data,
        /// material, erroneous flag, device, test result and reading type conditions are then added
        /// in that order, each step feeding its result to the next.
        /// </summary>
        public Readings GetReadings(Device[] allDevices, bool isExpertMode)
        {
            var readings = this.getReadingsMaxNumber();
            readings = this.filterDate(readings);
            readings = this.filterUserName(readings);
            readings = this.filterUsedEntries(readings);
            readings = this.filterMaterial(readings);
            readings = this.filterErroniousReading(readings);
            readings = this.filterDevice(allDevices, readings);
            readings = this.filterTestResult(readings);
            readings = this.filterReadingTypes(readings, isExpertMode);
            return readings;
        }

        /// <summary>
        /// StorageId is taken from the holder before Copy runs, and Copy does not touch StorageId,
        /// so the restored filter keeps the holder's storage id.
        /// </summary>
        public void Deserialize(NamedStorableHolder settingsHolder)
        {
            StorageId = settingsHolder?.StorageId;
            this.Copy(settingsHolder.Data.Deserialize<StorableFilter>());
        }

        /// <summary>
        /// Overwrites every setting of this filter with those of the given one, but leaves
        /// StorageId unchanged.
        /// </summary>
        public void Copy(StorableFilter filter)
        {
            Name = filter.Name;
            DateFrom = filter.DateFrom;
            DateTo = filter.DateTo;
            // Rebuilds UserData pair by pair, so this filter does not share the source's list.
            UserData = new List<(string, string)>();
            filter.UserData.ForEach(ud => UserData.Add((ud.Item1, ud.Item2)));
            UserName = filter.UserName;
            DatePick = filter.DatePick;
            MaxReadings = filter.MaxReadings;
            Days = filter.Days;
            Material = filter.Material;
            IsErroneousReading = filter.IsErroneousReading;
            IsMaterialFiltered = filter.IsMaterialFiltered;
            IsUserNameFiltered = filter.IsUserNameFiltered;
            Devices = filter.Devices;
            IsTestResultFiltered = filter.IsTestResultFiltered;
            TestResult = filter.TestResult;
            IsSystemCheckFiltered = filter.IsSystemCheckFiltered;
            SystemCheckSwitch = filter.SystemCheckSwitch;
        }

        /// <summary>
        /// Writes one entry per setting, keyed by property name. These are the names the
        /// deserializing constructor matches on.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(nameof(Name), Name);
            info.AddValue(nameof(StorageId), StorageId);
            info.AddValue(nameof(DateFrom), DateFrom);
            info.AddValue(nameof(DateTo), DateTo);
            info.AddValue(nameof(UserData), UserData);
            info.AddValue(nameof(UserName), UserName);
            info.AddValue(nameof(DatePick), DatePick);
            info.AddValue(nameof(MaxReadings), MaxReadings);
            info.AddValue(nameof(Days), Days);
            info.AddValue(nameof(Material), Material);
            info.AddValue(nameof(IsErroneousReading), IsErroneousReading);
            info.AddValue(nameof(IsMaterialFiltered), IsMaterialFiltered);
            info.AddValue(nameof(IsUserNameFiltered), IsUserNameFiltered);
            info.AddValue(nameof(IsDeviceFiltered), IsDeviceFiltered);
            info.AddValue(nameof(Devices), Devices);
            info.AddValue(nameof(IsTestResultFiltered), IsTestResultFiltered);
            info.AddValue(nameof(TestResult), TestResult);
            info.AddValue(nameof(IsSystemCheckFiltered), IsSystemCheckFiltered);
            info.AddValue(nameof(SystemCheckSwitch), SystemCheckSwitch);
        }

        /// <summary>
        /// A filter that already has a StorageId yields an update holder. A filter without one,
        /// such as a fresh one or a copy, yields a holder for a new record.
        /// </summary>
        public NamedStorableHolder Serialize()
        {
            using (var stream = new System.IO.MemoryStream())
            {
                if (StorageId.HasValue)
                {
                    return NamedStorableHolder.CreateUpdate(this);
                }
                else
                {
                    return NamedStorableHolder.CreateNew(this);
                }
            }
        }

        /// <summary>
        /// Chooses which reading types the query accepts. With system-check filtering on, the
        /// switch picks either system checks alone or the three ordinary types. With it off, all
        /// four types are accepted.
        /// </summary>
        private Readings filterReadingTypes(Readings readings, bool isExpertMode)
        {

            if (IsSystemCheckFiltered)
            {
                if (this.SystemCheckSwitch)
                {
                    readings = readings.ReadingTypeIs(ReadingType.DEVICE_SYSTEM_CHECK);
                }
                else
                {
                    readings = readings
                        .ReadingTypeIs(ReadingType.DEVICE_READING)
                        .ReadingTypeIs(ReadingType.DEVICE_AVERAGE)
                        .ReadingTypeIs(ReadingType.PROGRAM_AVERAGE);
                }
            }
            else
            {
                readings = readings
                        .ReadingTypeIs(ReadingType.DEVICE_AVERAGE)
                        .ReadingTypeIs(ReadingType.DEVICE_SYSTEM_CHECK)
                        .ReadingTypeIs(ReadingType.DEVICE_READING)
                        .ReadingTypeIs(ReadingType.PROGRAM_AVERAGE);
            }
            // Calibration readings are added only in expert mode.
            if (isExpertMode)
            {
                readings = readings.ReadingTypeIs(ReadingType.DEVICE_CALIBRATION);
            }
            return readings;
        }
        /// <summary>
        /// Each set flag adds one accepted result value. For example, Positive|Inconclusive gives
        /// POSITIVE and INCONCLUSIVE.
        /// </summary>
        private Readings filterTestResult(Readings readings)
        {
            // When no flag in TestResult is set, the value array passed to the condition is empty.
            if (IsTestResultFiltered)
            {
                List<object> testResultValues = new List<object>();
                if (TestResult.HasFlag(TestResultFilter.Positive))
                {
                    testResultValues.Add(Generalized.Reading.TestResult.POSITIVE);

                }
                if (TestResult.HasFlag(TestResultFilter.Negative))
                {
                    testResultValues.Add(Generalized.Reading.TestResult.NEGATIVE);
                }
                if (TestResult.HasFlag(TestResultFilter.Inconclusive))
                {
                    testResultValues.Add(Generalized.Reading.TestResult.INCONCLUSIVE);
                }
                // A single EQUAL condition on the test result entry is given the whole array of
                // accepted values.
                readings = readings.DataIs(new DataEntryCompare<DataEntryId>(DataEntryId.TEST_RESULT, Relation.EQUAL, testResultValues.ToArray()));
            }

            return readings;
        }

        private Readings filterDevice(Device[] allDevices, Readings readings)
        {
            // Applies only when Devices holds at least one id.
            if (this.IsDeviceFiltered && this.Devices?.Any() == true)
            {
                foreach (var deviceId in Devices)
                {
                    // Ids are resolved against the devices passed in by StorageId. Ids with no
                    // match, or a null device array, are skipped. For example, Devices {3, 9} with
                    // only device 3 known adds a condition for device 3 alone.
                    var d = allDevices?.FirstOrDefault(device => device.StorageId == deviceId);
                    if (d is not null)
                    {
                        readings = readings.DeviceIs(d);
                    }
                }
            }

            return readings;
        }

        private Readings filterErroniousReading(Readings readings)
        {
            // Null adds no condition, so both marked and unmarked readings pass.
            if (IsErroneousReading == false)
            {
                readings = readings.AdditionalDataIs(new DataEntryCompare<AdditionalDataEntryId>(AdditionalDataEntryId.ERRONEOUS_MEASUREMENT, Relation.NOT_EQUAL, true));
            }
            else if (IsErroneousReading == true)
            {
                readings = readings.AdditionalDataIs(new DataEntryCompare<AdditionalDataEntryId>(AdditionalDataEntryId.ERRONEOUS_MEASUREMENT, Relation.EQUAL, true));
            }

            return readings;
        }
        private Readings filterMaterial(Readings readings)
        {
            // Needs both the switch and a non-blank material name, and it matches the selected
            // material name without regard to case.
            if (this.IsMaterialFiltered && !string.IsNullOrWhiteSpace(Material))
            {
                readings = readings.AdditionalDataIs(new DataEntryCompare<AdditionalDataEntryId>(AdditionalDataEntryId.SELECTED_MATERIAL_NAME, Relation.EQUAL_IGNORE_CASE, this.Material));
            }

            return readings;
        }

        private Readings filterUsedEntries(Readings readings)
        {
            if (this.IsUserDataFiltered)
            {

                foreach (var entry in this.UserData)
                {
                    // A pair with a blank key or a blank value is matched against an empty string
                    // instead of its value. For example, ("Batch", " ") becomes a condition that
                    // Batch equals "".
                    if (!string.IsNullOrWhiteSpace(entry.Item1) && !string.IsNullOrWhiteSpace(entry.Item2))
                    {
                        readings = readings.UserDataIs(new DataEntryCompare<string>(entry.Item1, Relation.EQUAL_IGNORE_CASE, entry.Item2));
                    }
                    else
                    {
                        readings = readings.UserDataIs(new DataEntryCompare<string>(entry.Item1, Relation.EQUAL_IGNORE_CASE, string.Empty));
                    }
                }
            }
            return readings;
        }

        private Readings filterUserName(Readings readings)
        {
            // Applies only when the switch is on and the name is not blank, and it compares the
            // user login without regard to case.
            if (this.IsUserNameFiltered && !string.IsNullOrWhiteSpace(UserName))
            {
                readings = readings.DataIs(new DataEntryCompare<DataEntryId>(DataEntryId.USER_LOGIN, Relation.EQUAL_IGNORE_CASE, this.UserName));
            }
            return readings;
        }

        private Readings filterDate(Readings readings)
        {
            if (this.IsDateFiltered)
            {
                switch (DatePick)
                {
                    // FromTo adds the DateTo bound and then falls through to Since, which adds the
                    // DateFrom bound. Since alone sets only a lower bound.
                    case DatePickType.FromTo:
                        readings = readings.DeviceTimeStampIs(new Generalized.Condition.Comparison<DateTime>(this.DateTo, Relation.LESS_OR_EQUAL));
                        goto case DatePickType.Since;
                    case DatePickType.Since:
                        readings = readings.DeviceTimeStampIs(new Generalized.Condition.Comparison<DateTime>(this.DateFrom, Relation.GREATER_OR_EQUAL));
                        break;
                    case DatePickType.Relative:
                        // Counts back from midnight today and sets no upper bound. For example,
                        // Days 7 on a Wednesday gives midnight of the previous Wednesday, and Days
                        // 0 gives midnight today.
                        var dateTo = DateTime.Now.Date.AddDays(-Days);
                        readings = readings.DeviceTimeStampIs(new Generalized.Condition.Comparison<DateTime>(dateTo, Relation.GREATER_OR_EQUAL));
                        break;
                }
            }
            return readings;
        }

        protected Readings getReadingsMaxNumber()
        {
            Readings readings;
            // A positive MaxReadings starts the query from NewestWhere with that count. Zero or a
            // negative value starts from Readings.Where.
            if (this.MaxReadings > 0)
            {
                readings = Readings.NewestWhere(this.MaxReadings);
            }
            else
            {
                readings = Readings.Where;
            }

            return readings;
        }
    }
}
