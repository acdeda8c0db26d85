using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Extentions;
using NLog;

namespace Lanrilio.Elemental.Generalized.Condition
{
    /// <summary>
    /// KnownType points to GetTypes, which a DataContractSerializer calls to learn the extra types
    /// stored in the serialized fields.
    /// </summary>
    [Serializable]
    [KnownType("GetTypes")]
    public class Readings : ICondition<Reading>, ISerializable
    {
        /// <summary>
        /// When true, MeetsCondition accepts every reading without looking at the collections, and
        /// every criterion method throws.
        /// </summary>
        public bool AllReadings { get; private set; }
        /// <summary>
        /// Set only through Newest or NewestWhere and null otherwise; MeetsCondition does not read
        /// it.
        /// </summary>
        public int? Count { get; private set; }
        public List<Device> Devices { get; private set; }
        public List<DeviceType> DeviceTypes { get; private set; }
        /// <summary>
        /// Compared against Reading.StorageTimeStamp, and every entry must hold, so two entries can
        /// form a time range.
        /// </summary>
        public List<Comparison<DateTime>> TimeStamps { get; private set; }
        public List<Reading.ReadingType> ReadingTypes { get; private set; }
        /// <summary>
        /// Matched by exact equality with reading.Flags through Contains, not by testing individual
        /// bits.
        /// </summary>
        public List<Reading.ReadingFlags> Flags { get; private set; }
        /// <summary>
        /// Compared against Reading.Number; one matching entry is enough.
        /// </summary>
        public List<Comparison<int>> DeviceNumbers { get; private set; }
        /// <summary>
        /// Compared against Reading.TimeStamp rather than StorageTimeStamp; one matching entry is
        /// enough.
        /// </summary>
        public List<Comparison<DateTime>> DeviceTimeStamps { get; private set; }
        public List<ReadingSource> Sources { get; private set; }
        public DataCollection<DataEntryCompare<DataEntryId>, DataEntryId> Data { get; private set; }
        public DataCollection<DataEntryCompare<AdditionalDataEntryId>, AdditionalDataEntryId> AdditionalData { get; private set; }
        public DataCollection<DataEntryCompare<string>, string> UserData { get; private set; }
        /// <summary>
        /// A single static logger, shared by every instance, records exceptions raised while
        /// evaluating a reading.
        /// </summary>
        protected static Logger logger = LogManager.GetCurrentClassLogger();

        #region Constructors

        public Readings()
        {
        }

        /// <summary>
        /// Copies references, not contents, so the new instance shares every list and data
        /// collection with the original, and a criterion added to one shows up in both.
        /// </summary>
        public Readings(Readings original)
        {
            AllReadings = original.AllReadings;
            Count = original.Count;
            Devices = original.Devices;
            DeviceTypes = original.DeviceTypes;
            TimeStamps = original.TimeStamps;
            ReadingTypes = original.ReadingTypes;
            Flags = original.Flags;
            DeviceNumbers = original.DeviceNumbers;
            DeviceTimeStamps = original.DeviceTimeStamps;
            Sources = original.Sources;
            Data = original.Data;
            AdditionalData = original.AdditionalData;
            UserData = original.UserData;
        }

        /// <summary>
        /// With true, collections stay null, so any criterion method throws and MeetsCondition
        /// returns early. With false, empty collections are created so criteria can be added.
        /// </summary>
        private Readings(bool allReadings)
        {
            if (allReadings)
            {
                AllReadings = true;
                Count = null;
                return;
            }
            AllReadings = false;
            initiateCollections();
        }

        /// <summary>
        /// Unlike the one-argument constructor, this creates the collections even when allReadings
        /// is true. Criteria still cannot be added, because checkForAllReadings looks only at the
        /// flag.
        /// </summary>
        private Readings(bool allReadings, int count)
        {
            Count = count;
            AllReadings = allReadings;
            initiateCollections();
        }

        #endregion

        #region DeSerialization constructors

        /// <summary>
        /// Reads entries by name, in any order. A name not listed in the switch is ignored, and a
        /// field with no entry keeps its default, which is null for the collections. The names must
        /// match those written by GetObjectData.
        /// </summary>
        public Readings(SerializationInfo info, StreamingContext context)
        {
            var enumerator = info.GetEnumerator();

            while (enumerator.MoveNext())
            {
                switch (enumerator.Current.Name)
                {
                    case "AllReadings":
                        AllReadings = (bool)enumerator.Current.Value;
                        break;
                    case "Count":
                        // Unboxing an absent value gives a null Count, which matches what Where
                        // and All produce.
                        Count = (int?)enumerator.Current.Value;
                        break;
                    case "Devices":
                        Devices = (List<Device>)enumerator.Current.Value;
                        break;
                    case "DeviceTypes":
                        DeviceTypes = (List<DeviceType>)enumerator.Current.Value;
                        break;
                    case "TimeStamps":
                        TimeStamps = (List<Comparison<DateTime>>)enumerator.Current.Value;
                        break;
                    case "ReadingTypes":
                        ReadingTypes = (List<Reading.ReadingType>)enumerator.Current.Value;
                        break;
                    case "Flags":
                        Flags = (List<Reading.ReadingFlags>)enumerator.Current.Value;
                        break;
                    case "DeviceNumbers":
                        DeviceNumbers = (List<Comparison<int>>)enumerator.Current.Value;
                        break;
                    case "DeviceTimeStamps":
                        DeviceTimeStamps = (List<Comparison<DateTime>>)enumerator.Current.Value;
                        break;
                    case "Sources":
                        Sources = (List<ReadingSource>)enumerator.Current.Value;
                        break;
                    case "Data":
                        Data = (DataCollection<DataEntryCompare<DataEntryId>, DataEntryId>)enumerator.Current.Value;
                        break;
                    case "AdditionalData":
                        AdditionalData = (DataCollection<DataEntryCompare<AdditionalDataEntryId>, AdditionalDataEntryId>)enumerator.Current.Value;
                        break;
                    case "UserData":
                        UserData = (DataCollection<DataEntryCompare<string>, string>)enumerator.Current.Value;
                        break;
                }
            }
        }
        // Serialization
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("AllReadings", AllReadings);
            info.AddValue("Count", Count);
            // Devices is registered under the declared type Collection<Device>, while the reading
            // side casts the value back to List<Device>.
            info.AddValue("Devices", Devices, typeof(Collection<Device>));
            info.AddValue("DeviceTypes", DeviceTypes);
            info.AddValue("TimeStamps", TimeStamps);
            info.AddValue("ReadingTypes", ReadingTypes);
            info.AddValue("Flags", Flags);
            info.AddValue("DeviceNumbers", DeviceNumbers);
            info.AddValue("DeviceTimeStamps", DeviceTimeStamps);
            info.AddValue("Sources", Sources);
            info.AddValue("Data", Data);
            info.AddValue("AdditionalData", AdditionalData);
            info.AddValue("UserData", UserData);
        }

        /// <summary>
        /// Must stay static and parameterless to satisfy the KnownType attribute. A type stored in
        /// a field but missing here may fail to serialize with a data contract serializer.
        /// </summary>
        public static Type[] GetTypes()
        {
            return new Type[] {
                typeof(bool),
                typeof(int?),
                typeof(List<Device>),
                typeof(List<DeviceType>),
                typeof(List<Comparison<DateTime>>),
                typeof(List<Reading>),
                typeof(List<Reading.ReadingType>),
                typeof(List<Reading.ReadingFlags>),
                typeof(List<Comparison<int>>),
                typeof(Relation),
                typeof(List<ReadingSource>),
                typeof(List<DataEntry>),
                typeof(DataCollection<DataEntryCompare<string>, string>),
                typeof(DataCollection<DataEntryCompare<DataEntryId>, DataEntryId>),
                typeof(DataCollection<DataEntryCompare<AdditionalDataEntryId>, AdditionalDataEntryId>) };
        }

        #endregion

        #region Query starters

        /// <summary>
        /// Starts a criteria query: AllReadings is false and the collections are empty, so chained
        /// calls such as Readings.Where.DeviceTypeIs(t).ReadingTypeIs(r) add criteria.
        /// </summary>
        public static Readings Where { get { return new Readings(false); } }
        /// <summary>
        /// Matches every reading; chaining any criterion onto it throws.
        /// </summary>
        public static Readings All { get { return new Readings(true); } }
        /// <summary>
        /// Sets Count but keeps AllReadings true, so criteria cannot be chained and MeetsCondition
        /// accepts every reading.
        /// </summary>
        public static Readings Newest(int count) { return new Readings(true, count); }
        /// <summary>
        /// Like Where, but also records the count.
        /// </summary>
        public static Readings NewestWhere(int count) { return new Readings(false, count); }

        #endregion

        #region Query enders

        /// <summary>
        /// Each criterion method first refuses to run on an all-readings instance, then appends to
        /// its collection and returns the same instance so calls can be chained. Repeated calls
        /// widen or narrow the match depending on how MeetsCondition treats that category.
        /// </summary>
        public Readings DeviceIs(Device device)
        {
            checkForAllReadings();
            Devices.Add(device);
            return this;
        }

        public Readings DeviceTypeIs(DeviceType deviceType)
        {
            checkForAllReadings();
            DeviceTypes.Add(deviceType);
            return this;
        }

        public Readings TimeStampIs(Comparison<DateTime> dateTimeCompare)
        {
            checkForAllReadings();
            TimeStamps.Add(dateTimeCompare);
            return this;
        }

        public Readings ReadingTypeIs(Reading.ReadingType readingType)
        {
            checkForAllReadings();
            ReadingTypes.Add(readingType);
            return this;
        }

        /// <summary>
        /// Adds one exact flags value. Adding A and B accepts readings whose flags equal A or equal
        /// B, not readings that carry both bits.
        /// </summary>
        public Readings FlagsHas(Reading.ReadingFlags flags)
        {
            checkForAllReadings();
            Flags.Add(flags);
            return this;
        }

        public Readings DeviceNumberIs(Comparison<int> intCompare)
        {
            checkForAllReadings();
            DeviceNumbers.Add(intCompare);
            return this;
        }

        public Readings DeviceTimeStampIs(Comparison<DateTime> dateTimeCompare)
        {
            checkForAllReadings();
            DeviceTimeStamps.Add(dateTimeCompare);
            return this;
        }

        public Readings SourceIs(ReadingSource source)
        {
            checkForAllReadings();
            Sources.Add(source);
            return this;
        }

        /// <summary>
        /// Every data comparison added here must pass on its own, so they combine as AND.
        /// </summary>
        public Readings DataIs(DataEntryCompare<DataEntryId> dataEntryCompare)
        {
            checkForAllReadings();
            Data.Add(dataEntryCompare);
            return this;
        }

        public Readings AdditionalDataIs(DataEntryCompare<AdditionalDataEntryId> additionalDataEntryCompare)
        {
            checkForAllReadings();
            AdditionalData.Add(additionalDataEntryCompare);
            return this;
        }

        public Readings UserDataIs(DataEntryCompare<string> userDataEntryCompare)
        {
            checkForAllReadings();
            UserData.Add(userDataEntryCompare);
            return this;
        }


        /// <summary>
        /// Returns false whatever criteria have been set.
        /// </summary>
        public bool IsValid()
        {
            return false;
        }

            #endregion

        #region MeetCondition code

        /// <summary>
        /// Categories are joined by AND, and an empty category is skipped. Device types, reading
        /// types, flags, sources, device numbers and device timestamps pass when any single entry
        /// matches. Storage timestamps and data entries pass only when every entry matches. Any
        /// exception, such as a failed cast or conversion in a data helper, is logged and treated
        /// as no match.
        /// </summary>
        public bool MeetsCondition(Reading reading)
        {
            // Same relation handling as storageTimeStampCondition. A relation not listed falls to
            // default and imposes no restriction.
            bool readingStorageTimeStampCondition(Reading r, Comparison<DateTime> comparison)
            {
                switch (comparison.Relation)
                {
                    case Relation.EQUAL:
                        return r.StorageTimeStamp.Equals(comparison.Value);
                    case Relation.NOT_EQUAL:
                        return !r.StorageTimeStamp.Equals(comparison.Value);
                    case Relation.LESS:
                        return r.StorageTimeStamp < comparison.Value;
                    case Relation.GREATER:
                        return r.StorageTimeStamp > comparison.Value;
                    case Relation.LESS_OR_EQUAL:
                        return r.StorageTimeStamp <= comparison.Value;
                    case Relation.GREATER_OR_EQUAL:
                        return r.StorageTimeStamp >= comparison.Value;
                    default:
                        return true;
                }
            }

            // Returns before the null collections of an All instance are touched.
            if (AllReadings) return true;
            try
            {
                // Devices
                if (DeviceTypes.Any() && !DeviceTypes.Contains(reading.DeviceType)) return false;
                // A device matches only when both serial number and device type agree, so two
                // devices with the same serial but different types are distinct.
                if (Devices.Any() && Devices.None(d => reading.SerialNumber == d.SerialNumber && reading.DeviceType == d.DeviceType)) return false;
                // Timestamps
                foreach (var c in TimeStamps)
                    if (!readingStorageTimeStampCondition(reading, c))
                        return false;
                if (ReadingTypes.Any() && !ReadingTypes.Contains(reading.Type)) return false;
                if (Flags.Any() && !Flags.Contains(reading.Flags)) return false;
                // For example, entries EQUAL 3 and EQUAL 5 accept a reading numbered 3 or 5.
                if (DeviceNumbers.Any() && !DeviceNumbers.Any(n => deviceNumberCondition(reading, n))) return false;
                if (DeviceTimeStamps.Any() && !DeviceTimeStamps.Any(t => deviceTimeStampCondition(reading, t))) return false;
                if (Sources.Any() && !Sources.Contains(reading.Source)) return false;
                // Each of these helpers is called only when its collection has entries, so a
                // reading without data passes when no data criteria exist.
                if (Data.Any() && !compareData(reading.Data)) return false;
                if (AdditionalData.Any() && !compareAdditionalData(reading.AdditionalData)) return false;
                if (UserData.Any() && !compareUserData(reading.UserData)) return false;

                // Last one is OK, so must be true
                return true;
            }
            catch (Exception e)
            {
                // The reading itself may be null here, so the id is read through null-conditional
                // access and NULL is logged instead.
                logger.Error(e, $"Error checking meet condition for reading '{reading?.StorageId?.ToString()??"NULL"}'");
                return false;
            }
        }
        #endregion

        #region Internal functions

        /// <summary>
        /// Evaluates a single comparison against StorageTimeStamp. The default branch returns true,
        /// so relations such as CONTAINS never reject a reading.
        /// </summary>
        internal static bool storageTimeStampCondition(Reading r, Comparison<DateTime> comparison)
        {
            switch (comparison.Relation)
            {
                case Relation.EQUAL:
                    return r.StorageTimeStamp.Equals(comparison.Value);
                case Relation.NOT_EQUAL:
                    return !r.StorageTimeStamp.Equals(comparison.Value);
                case Relation.LESS:
                    return r.StorageTimeStamp < comparison.Value;
                case Relation.GREATER:
                    return r.StorageTimeStamp > comparison.Value;
                case Relation.LESS_OR_EQUAL:
                    return r.StorageTimeStamp <= comparison.Value;
                case Relation.GREATER_OR_EQUAL:
                    return r.StorageTimeStamp >= comparison.Value;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Compares Reading.Number with the comparison value. An unsupported relation returns true.
        /// </summary>
        internal static bool deviceNumberCondition(Reading r, Comparison<int> comparison)
        {
            switch (comparison.Relation)
            {
                case Relation.EQUAL:
                    return r.Number == comparison.Value;
                case Relation.NOT_EQUAL:
                    return r.Number != comparison.Value;
                case Relation.LESS:
                    return r.Number < comparison.Value;
                case Relation.GREATER:
                    return r.Number > comparison.Value;
                case Relation.LESS_OR_EQUAL:
                    return r.Number <= comparison.Value;
                case Relation.GREATER_OR_EQUAL:
                    return r.Number >= comparison.Value;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Same as the storage version but uses Reading.TimeStamp, compared with the DateTime
        /// operators.
        /// </summary>
        internal static bool deviceTimeStampCondition(Reading r, Comparison<DateTime> comparison)
        {
            switch (comparison.Relation)
            {
                case Relation.EQUAL:
                    return r.TimeStamp == comparison.Value;
                case Relation.NOT_EQUAL:
                    return r.TimeStamp != comparison.Value;
                case Relation.LESS:
                    return r.TimeStamp < comparison.Value;
                case Relation.GREATER:
                    return r.TimeStamp > comparison.Value;
                case Relation.LESS_OR_EQUAL:
                    return r.TimeStamp <= comparison.Value;
                case Relation.GREATER_OR_EQUAL:
                    return r.TimeStamp >= comparison.Value;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Empty collections mean "no restriction" to MeetsCondition, so a new Where query accepts
        /// every reading until criteria are added.
        /// </summary>
        private void initiateCollections()
        {
            Devices = new List<Device> { };
            TimeStamps = new List<Comparison<DateTime>> { };
            DeviceTypes = new List<DeviceType> { };
            ReadingTypes = new List<Reading.ReadingType> { };
            Flags = new List<Reading.ReadingFlags> { };
            DeviceNumbers = new List<Comparison<int>> { };
            DeviceTimeStamps = new List<Comparison<DateTime>> { };
            Sources = new List<ReadingSource> { };
            Data = new DataCollection<DataEntryCompare<DataEntryId>, DataEntryId> { };
            AdditionalData = new DataCollection<DataEntryCompare<AdditionalDataEntryId>, AdditionalDataEntryId> { };
            UserData = new DataCollection<DataEntryCompare<string>, string> { };
        }

        private void checkForAllReadings()
        {
            // Throws a plain Exception, which reaches the caller of the criterion method rather
            // than being logged.
            if (AllReadings) throw new Exception("No coditions allowed when getting all.");
        }

        /// <summary>
        /// The branch is chosen from the condition's value, not the reading's. Integer or enum
        /// values are tried first, then decimal, then string, and anything else is compared as a
        /// byte array. The first failing comparison returns false.
        /// </summary>
        private bool compareData(DataCollection<DataEntry, DataEntryId> dataCollection)
        {
            foreach (var dec in Data)
            {
                if (dec.Value.IsInteger() || dec.Value is Enum)
                {
                    if (compareDataInteger(dataCollection, dec)) continue;
                    return false;
                }

                if (dec.Value.IsDecimal())
                {
                    if (compareDataFloat(dataCollection, dec)) continue;
                    return false;
                }

                if (dec.ValueType == typeof(string))
                {
                    if (compareDataString(dataCollection, dec)) continue;
                    return false;
                }

                if (!compareDataBytes(dataCollection, dec)) return false;
            }
            return true;
        }

        /// <summary>
        /// Splits the comparisons in two. The normal group must all pass. The second group holds
        /// relations whose bits are all contained in NOT_EQUAL_IGNORE_CASE, and each of those is
        /// checked only when the reading has an entry with that id, so an absent id passes.
        /// </summary>
        private bool compareAdditionalData(DataCollection<AdditionalDataEntry, AdditionalDataEntryId> additionalDataCollection)
        {
            // Normal comparison
            var normalCompares = AdditionalData.Where(adc => !Relation.NOT_EQUAL_IGNORE_CASE.HasFlag(adc.Relation)).ToArray();
            // NOT comparison
            var notCompares = AdditionalData.Where(adc => Relation.NOT_EQUAL_IGNORE_CASE.HasFlag(adc.Relation)).ToArray();

            // Same type dispatch as compareData, written with else-if chains instead of continue.
            foreach (var dec in normalCompares)
            {
                if (dec.Value.IsInteger() || dec.Value is Enum)
                {
                    if (!compareDataInteger(additionalDataCollection, dec)) return false;
                }
                else if (dec.Value.IsDecimal())
                {
                    if (!compareDataFloat(additionalDataCollection, dec)) return false;
                }
                else if (dec.ValueType == typeof(string))
                {
                    if (!compareDataString(additionalDataCollection, dec)) return false;
                }
                else
                {
                    if (!compareDataBytes(additionalDataCollection, dec)) return false;
                }
            }
            foreach (var dec in notCompares)
            {
                // None returns true when no entry has this id, so the negation skips the
                // comparison for readings that lack the entry.
                if (!additionalDataCollection.None(ad => ad.Id == dec.Id))
                {
                    if (dec.Value.IsInteger() || dec.Value is Enum)
                    {
                        if (!compareDataInteger(additionalDataCollection, dec)) return false;
                    }
                    else if (dec.Value.IsDecimal())
                    {
                        if (!compareDataFloat(additionalDataCollection, dec)) return false;
                    }
                    else if (dec.ValueType == typeof(string))
                    {
                        if (!compareDataString(additionalDataCollection, dec)) return false;
                    }
                    else
                    {
                        if (!compareDataBytes(additionalDataCollection, dec)) return false;
                    }
                }
            }


            return true;
        }

        /// <summary>
        /// Before any comparison, the reading must hold at least one user data id that some
        /// condition names. For example, conditions on ids a and b against a reading holding only c
        /// return false, even if the conditions are NOT_EQUAL.
        /// </summary>
        private bool compareUserData(DataCollection<UserDataEntry<string>, string> userDataCollection)
        {
            // MeetsCondition calls this only when UserData has entries, so this guard takes effect
            // only for other callers in this class.
            if (!UserData.Any()) return false;   // If there are not data request, not we have to return false, because user wants it
            if (userDataCollection.Where(dataEntry => UserData.Select(dataId => dataId.Id).Contains(dataEntry.Id)).Count() == 0) return false;
            // From here on it behaves like compareData: every condition must pass and dispatch
            // depends on the condition value's type.
            foreach (var dec in UserData)
            {
                if (dec.Value.IsInteger() || dec.Value is Enum)
                {
                    if (compareDataInteger(userDataCollection, dec)) continue;
                    return false;
                }

                if (dec.Value.IsDecimal())
                {
                    if (compareDataFloat(userDataCollection, dec)) continue;
                    return false;
                }

                if (dec.ValueType == typeof(string))
                {
                    if (compareDataString(userDataCollection, dec)) continue;
                    return false;
                }

                if (!compareDataBytes(userDataCollection, dec)) return false;
            }

            return true;
        }

        /// <summary>
        /// A missing entry and an entry with a null value are handled alike: NOT_EQUAL passes and
        /// every other relation fails. Otherwise both sides are converted to int with
        /// Convert.ChangeType, which also turns enums into their numeric values. A value outside
        /// the int range throws OverflowException, which MeetsCondition logs as no match.
        /// </summary>
        private bool compareDataInteger<Tentry, Tid>(DataCollection<Tentry, Tid> queryData, DataEntryCompare<Tid> dec)
            where Tentry : IDataEntry<Tid>
        {
            object queryValue = null;
            if (queryData.TryGetEntry(dec.Id, out var queryEntry)) queryValue = queryEntry.Value;
            if (queryValue == null && dec.Relation == Relation.NOT_EQUAL) return true;
            if (queryValue == null) return false;
            switch (dec.Relation)
            {
                case Relation.EQUAL:
                    // Any listed value may match. For example, Values {4, 7} with EQUAL accept a
                    // stored 7.
                    return dec.Values.Any(d => (int)Convert.ChangeType(queryValue, typeof(int)) == (int)Convert.ChangeType(d, typeof(int)));
                case Relation.NOT_EQUAL:
                    // NOT_EQUAL requires that no listed value matches. Values {4, 7} reject a
                    // stored 4 or 7 and accept 5.
                    return dec.Values.None(d => (int)Convert.ChangeType(queryValue, typeof(int)) == (int)Convert.ChangeType(d, typeof(int)));
                case Relation.LESS:
                    // The stored value is the left operand. With Values {10, 20}, LESS accepts a
                    // stored 15 because 15 < 20.
                    return dec.Values.Any(d => (int)Convert.ChangeType(queryValue, typeof(int)) < (int)Convert.ChangeType(d, typeof(int)));
                case Relation.GREATER:
                    return dec.Values.Any(d => (int)Convert.ChangeType(queryValue, typeof(int)) > (int)Convert.ChangeType(d, typeof(int)));
                case Relation.LESS_OR_EQUAL:
                    return dec.Values.Any(d => (int)Convert.ChangeType(queryValue, typeof(int)) <= (int)Convert.ChangeType(d, typeof(int)));
                case Relation.GREATER_OR_EQUAL:
                    return dec.Values.Any(d => (int)Convert.ChangeType(queryValue, typeof(int)) >= (int)Convert.ChangeType(d, typeof(int)));
                default:
                    // String-only relations such as CONTAINS land here. The exception is logged by
                    // MeetsCondition and the reading is rejected.
                    throw new InvalidOperationException($"Cannot compare integers using {dec.Relation}");
            }
        }

        /// <summary>
        /// Unlike the integer helper, this checks presence with Any instead of TryGetEntry. A
        /// present entry with a null value converts to 0 through Convert.ToSingle, where the
        /// integer helper would treat it as missing.
        /// </summary>
        private bool compareDataFloat<Tentry, Tid>(DataCollection<Tentry, Tid> queryData, DataEntryCompare<Tid> dec)
            where Tentry : IDataEntry<Tid>
        {
            switch (dec.Relation)
            {
                case Relation.EQUAL:
                    // The presence check comes first so the indexer is only used when an entry
                    // with this id exists. Values are converted to float, so a condition or
                    // reading value stored as a double or decimal compares as well.
                    return queryData.Any(qd => qd.Id.Equals(dec.Id)) && dec.Values.Any(d => Convert.ToSingle(d) == Convert.ToSingle(queryData[dec.Id].Value));
                case Relation.NOT_EQUAL:
                    // An absent id passes, matching the null rule of the integer helper.
                    return !queryData.Any(qd => qd.Id.Equals(dec.Id)) || dec.Values.None(d => Convert.ToSingle(d) == Convert.ToSingle(queryData[dec.Id].Value));
                case Relation.LESS:
                    // Both sides are rounded to float before comparing, so doubles that differ
                    // only beyond float precision compare as equal.
                    return queryData.Any(qd => qd.Id.Equals(dec.Id)) && dec.Values.Any(d => Convert.ToSingle(queryData[dec.Id].Value) < Convert.ToSingle(d));
                case Relation.GREATER:
                    return queryData.Any(qd => qd.Id.Equals(dec.Id)) && dec.Values.Any(d => Convert.ToSingle(queryData[dec.Id].Value) > Convert.ToSingle(d));
                case Relation.LESS_OR_EQUAL:
                    return queryData.Any(qd => qd.Id.Equals(dec.Id)) && dec.Values.Any(d => Convert.ToSingle(queryData[dec.Id].Value) <= Convert.ToSingle(d));
                case Relation.GREATER_OR_EQUAL:
                    return queryData.Any(qd => qd.Id.Equals(dec.Id)) && dec.Values.Any(d => Convert.ToSingle(queryData[dec.Id].Value) >= Convert.ToSingle(d));
                default:
                    throw new InvalidOperationException($"Cannot compare integers using {dec.Relation}");
            }
        }

        /// <summary>
        /// An absent id fails every relation except the two NOT_EQUAL forms, which pass. Each case
        /// casts both sides to string, so a non-string value throws InvalidCastException and
        /// MeetsCondition logs it as no match.
        /// </summary>
        private bool compareDataString<Tentry, Tid>(DataCollection<Tentry, Tid> queryData, DataEntryCompare<Tid> dec)
            where Tentry : IDataEntry<Tid>
        {
            var value = (string)dec.Value;
            switch (dec.Relation)
            {
                case Relation.EQUAL:
                    return queryData.Any(qd => qd.Id.Equals(dec.Id)) && dec.Values.Any(d => (string)d == (string)queryData[dec.Id].Value);
                case Relation.EQUAL_IGNORE_CASE:
                    // The ignore-case forms lower both sides with the current culture's ToLower. A
                    // null stored string throws there, while plain EQUAL compares nulls with ==
                    // without throwing.
                    return queryData.Any(qd => qd.Id.Equals(dec.Id)) && dec.Values.Any(d => ((string)d).ToLower() == ((string)queryData[dec.Id].Value).ToLower());
                case Relation.NOT_EQUAL:
                    return !queryData.Any(qd => qd.Id.Equals(dec.Id)) || dec.Values.None(d => (string)d == (string)queryData[dec.Id].Value);
                case Relation.NOT_EQUAL_IGNORE_CASE:
                    return !queryData.Any(qd => qd.Id.Equals(dec.Id)) || dec.Values.None(d => ((string)d).ToLower() == ((string)queryData[dec.Id].Value).ToLower());
                case Relation.CONTAINS:
                    // The stored value must contain the condition value, not the reverse. A stored
                    // "abcdef" with Values {"cd"} matches.
                    return queryData.Any(qd => qd.Id.Equals(dec.Id)) && dec.Values.Any(d => ((string)queryData[dec.Id].Value).Contains((string)d));
                case Relation.CONTAINS_IGNORE_CASE:
                    return queryData.Any(qd => qd.Id.Equals(dec.Id)) && dec.Values.Any(d => ((string)queryData[dec.Id].Value).ToLower().Contains(((string)d).ToLower()));
                default:
                    throw new InvalidOperationException($"Cannot compare strings using {dec.Relation}");
            }
        }

        /// <summary>
        /// Byte arrays are compared element by element with SequenceEqual, so equal contents match
        /// even in different array instances. Only EQUAL and NOT_EQUAL are supported.
        /// </summary>
        private bool compareDataBytes<Tentry, Tid>(DataCollection<Tentry, Tid> queryData, DataEntryCompare<Tid> dec)
            where Tentry : IDataEntry<Tid>
        {
            switch (dec.Relation)
            {
                case Relation.EQUAL:
                    return queryData.Any(qd => qd.Id.Equals(dec.Id)) && dec.Values.Any(d => ((byte[])queryData[dec.Id].Value).SequenceEqual((byte[])d));
                case Relation.NOT_EQUAL:
                    // An absent id passes. Otherwise the stored array must equal none of the
                    // listed arrays.
                    return !queryData.Any(qd => qd.Id.Equals(dec.Id)) || dec.Values.None(d => ((byte[])queryData[dec.Id].Value).SequenceEqual((byte[])d));
                default:
                    throw new InvalidOperationException($"Cannot compare bytes using {dec.Relation}");
            }
        }

        #endregion

    }
}
