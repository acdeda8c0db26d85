/*
 * Models one instrument reading: device identity, timestamps, type and flags, keyed data
 * collections and a list of named results. The public constructors replace null collections with
 * empty ones. The SerializationInfo constructors restore whatever named entries are present and
 * ignore the rest. Storage identity lives in the Storable base, and SetStorage records it together
 * with a storage timestamp that is serialized only when set. Nested Result types carry a value
 * either with a standard-deviation error or with a min/max interval. For KT100 devices the stored
 * spectra can be exported as EMSA text lines.
 */
using Lanrilio.Elemental.Extentions;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Extentions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace Lanrilio.Elemental.Generalized
{
    /// <summary>
    /// The KnownType list names the types stored as values in GetObjectData, including the nested
    /// Result arrays, so contract-based serializers can resolve them.
    /// </summary>
    [Serializable]
    [KnownType(typeof(DateTime))]
    [KnownType(typeof(ReadingType))]
    [KnownType(typeof(ReadingFlags))]
    [KnownType(typeof(int))]
    [KnownType(typeof(DeviceType))]
    [KnownType(typeof(string))]
    [KnownType(typeof(ReadingSource))]
    [KnownType(typeof(DataCollection<DataEntry, DataEntryId>))]
    [KnownType(typeof(DataCollection<AdditionalDataEntry, AdditionalDataEntryId>))]
    [KnownType(typeof(DataCollection<UserDataEntry<string>, string>))]
    [KnownType(typeof(DataCollection<UserDataEntry<DataEntryId>, DataEntryId>))]
    [KnownType(typeof(Result[]))]
    [KnownType(typeof(Result.StdDev[]))]
    [KnownType(typeof(Result.MinMax[]))]
    [KnownType(typeof(Unit))]
    public class Reading : Storable, IQueryReading, ISerializable
    {       
        /// <summary>
        /// Creates an unstored reading: StorageTimeStamp is null, and null collections or results
        /// become empty instances, so later code can enumerate Data, UserData, AdditionalData and
        /// Results without null checks.
        /// </summary>
        public Reading(int deviceReadingNumber, DateTime deviceTimeStamp, DeviceType device, string serialNumber, ReadingType type, ReadingFlags flags, ReadingSource source, DataCollection<DataEntry, DataEntryId> data, DataCollection<UserDataEntry<string>, string> userData, DataCollection<AdditionalDataEntry, AdditionalDataEntryId> additionalData, Result[] results)
        {
            StorageTimeStamp = null;
            Number = deviceReadingNumber;
            TimeStamp = deviceTimeStamp;
            this.DeviceType = device;
            SerialNumber = serialNumber;
            Type = type;
            Flags = flags;
            Source = source;
            Data = data ?? new DataCollection<DataEntry, DataEntryId>();
            UserData = userData ?? new DataCollection<UserDataEntry<string>, string>();
            AdditionalData = additionalData ?? new DataCollection<AdditionalDataEntry, AdditionalDataEntryId>();
            Results = results ?? new Result[0];
        }

        /// <summary>
        /// Builds the reading as above and then marks it stored through the SetStorage(long)
        /// override, so the storage timestamp becomes the current local time; SetStorage(long,
        /// DateTime) can set a known time afterwards.
        /// </summary>
        public Reading(int deviceReadingNumber, DateTime deviceTimeStamp, DeviceType device, string serialNumber, ReadingType type, ReadingFlags flags, ReadingSource source, DataCollection<DataEntry, DataEntryId> data, DataCollection<UserDataEntry<string>, string> userData, DataCollection<AdditionalDataEntry, AdditionalDataEntryId> additionalData, Result[] results, long storageId) : this(deviceReadingNumber, deviceTimeStamp, device, serialNumber, type, flags, source, data, userData, additionalData, results)
        {
            SetStorage(storageId);
        }

        /// <summary>
        /// Walks every entry in info by name; unknown names are skipped and absent names leave the
        /// property at its default, so here Data, UserData, AdditionalData and Results can stay
        /// null, unlike with the public constructors.
        /// </summary>
        public Reading(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            SerializationInfoEnumerator iterator = info.GetEnumerator();
            while (iterator.MoveNext())
            {
                SerializationEntry current = iterator.Current;
                switch (current.Name)
                {
                    // The stored time is only accepted when StorageId has a value after the base
                    // constructor ran; otherwise the entry is dropped and StorageTimeStamp stays
                    // null.
                    case "StorageTimeStamp":
                        if (!StorageId.HasValue) break;
                        StorageTimeStamp = (DateTime)current.Value;
                        break;
                    case "Type":
                        Type = (ReadingType)current.Value;
                        break;
                    case "Flags":
                        Flags = (ReadingFlags)current.Value;
                        break;
                    case "Number":
                        Number = (int)current.Value;
                        break;
                    case "TimeStamp":
                        TimeStamp = (DateTime)current.Value;
                        break;
                    case "DeviceType":
                        DeviceType = (DeviceType)current.Value;
                        break;
                    case "SerialNumber":
                        SerialNumber = (string)current.Value;
                        break;
                    case "Source":
                        Source = (ReadingSource)current.Value;
                        break;
                    case "Data":
                        Data = (DataCollection<DataEntry, DataEntryId>)current.Value;
                        break;
                    case "UserData":
                        UserData = (DataCollection<UserDataEntry<string>, string>)current.Value;
                        break;
                    case "AdditionalData":
                        AdditionalData = (DataCollection<AdditionalDataEntry, AdditionalDataEntryId>)current.Value;
                        break;
                    case "Results":
                        Results = (Result[])current.Value;
                        break;
                }
            }
        }

        /// <summary>
        /// Null until the reading is stored; it is set only through SetStorage or deserialization.
        /// </summary>
        public DateTime? StorageTimeStamp { get; protected set; }

        public ReadingType Type { get; protected set; }
        public ReadingFlags Flags { get; protected set; }

        public int Number { get; protected set; }
        public DateTime TimeStamp { get; protected set; }
        public DeviceType DeviceType { get; protected set; }
        public string SerialNumber { get; protected set; }
        public string DeviceTypeWithSerialNumber => DeviceType.FormatDeviceTypeWithSerialNumber(SerialNumber);
        public ReadingSource Source { get; protected set; }
        public DataCollection<DataEntry, DataEntryId> Data { get; protected set; }
        public DataCollection<UserDataEntry<string>, string> UserData { get; protected set; }
        public DataCollection<AdditionalDataEntry, AdditionalDataEntryId> AdditionalData { get; protected set; }
        public Result[] Results { get; protected set; }

        /// <summary>
        /// Looks up a single entry by id; when Data is null, which deserialization allows, it
        /// reports false with a null entry instead of throwing.
        /// </summary>
        public bool TryGetData(DataEntryId id, out DataEntry dataField)
        {
            if (Data != null) return Data.TryGetEntry(id, out dataField);

            dataField = null;
            return false;
        }

        /// <summary>
        /// Marks the reading stored with an explicit timestamp, for a record whose storage time is
        /// already known.
        /// </summary>
        public void SetStorage(long storageId, DateTime timeStamp)
        {
            StorageId = storageId;
            StorageTimeStamp = timeStamp;
        }

        /// <summary>
        /// Marks the reading stored now, using local DateTime.Now; the two-argument overload keeps
        /// a given time instead.
        /// </summary>
        public override void SetStorage(long storageId)
        {
            StorageId = storageId;
            StorageTimeStamp = DateTime.Now;
        }

        /// <summary>
        /// Produces a multi-line text dump: the storage and device header lines come first. Then
        /// come the Data, Additional Data and User Data sections from each collection's own
        /// ToString, then one line per result. It calls into the collections and Results directly,
        /// so it relies on them being non-null as the public constructors ensure.
        /// </summary>
        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(string.Format("Storage Number: {0}", StorageId));
            // A reading not yet stored prints the literal text null for its storage time.
            stringBuilder.AppendLine(string.Format("Storage Time Stamp: {0}", StorageTimeStamp?.ToString() ?? "null"));
            stringBuilder.AppendLine(string.Format("Device Reading Number: {0}", Number));
            stringBuilder.AppendLine(string.Format("Device Time Stamp: {0}", TimeStamp.ToString()));
            stringBuilder.AppendLine(string.Format("Device: {0}", DeviceType.ToString()));
            stringBuilder.AppendLine(string.Format("Serial Number: {0}", SerialNumber));

            stringBuilder.AppendLine("----- Data -----");
            stringBuilder.AppendLine(Data.ToString());

            stringBuilder.AppendLine("----- Additional Data -----");
            stringBuilder.AppendLine(AdditionalData.ToString());

            stringBuilder.AppendLine("----- User Data -----");
            stringBuilder.AppendLine(UserData.ToString());

            stringBuilder.AppendLine("----- Result -----");
            foreach (var result in Results)
            {
                stringBuilder.AppendLine(result.ToString());
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Reading lists ISerializable itself, so serializers calling through the interface reach
        /// this method even though it hides the base GetObjectData with new instead of overriding
        /// it; the base part is written first.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Written only when set, which pairs with the deserialization constructor leaving
            // StorageTimeStamp null when the entry is missing.
            if (StorageTimeStamp.HasValue) info.AddValue("StorageTimeStamp", StorageTimeStamp.Value);
            info.AddValue("Type", Type);
            info.AddValue("Flags", Flags);
            info.AddValue("Number", Number);
            info.AddValue("TimeStamp", TimeStamp);
            info.AddValue("DeviceType", DeviceType);
            info.AddValue("SerialNumber", SerialNumber);
            info.AddValue("Source", Source);
            info.AddValue("Data", Data);
            info.AddValue("UserData", UserData);
            info.AddValue("AdditionalData", AdditionalData);
            info.AddValue("Results", Results);
        }

        /// <summary>
        /// Only KT100 and KT100S readings can export spectra; XL2, XL2PLUS, XL3, DXL and any other
        /// device type throw NotSupportedException.
        /// </summary>
        public string[] GetSpectraAsEmsa()
        {
            switch (DeviceType)
            {
                case Elemental.DeviceType.XL2:
                case Elemental.DeviceType.XL2PLUS:
                    throw new NotSupportedException("GetSpectraAsEmsa is not supported for XL2.");
                case Elemental.DeviceType.XL3:
                    throw new NotSupportedException("GetSpectraAsEmsa is not supported for XL3.");
                case Elemental.DeviceType.DXL:
                    throw new NotSupportedException("GetSpectraAsEmsa is not supported for DXL.");
                case Elemental.DeviceType.KT100:
                case Elemental.DeviceType.KT100S:
                    return getKatanaSpectraAsEmsa();
                default:
                    throw new NotSupportedException("GetSpectraAsEmsa is not supported for this reading.");
            }
        }

        /// <summary>
        /// Builds one sample label for the reading and converts each stored Katana spectrum to EMSA
        /// lines under that label and the device timestamp, concatenating the lines of all spectra
        /// into one array.
        /// </summary>
        protected string[] getKatanaSpectraAsEmsa()
        {
            int spectraCount = Data.Count(DataEntryId.KATANA_SPECTRA);
            // A reading with no spectrum entries yields an empty array before any label work is
            // done.
            if (spectraCount == 0) return new string[0];

            // Non-blank user data values are joined into the base label through the JoinFormat
            // helper with a " - " separator.
            string samleId = UserData.Where((UserDataEntry<string> userDataEntry) => !string.IsNullOrWhiteSpace(userDataEntry.Value as string)).Select(userDataEntry => userDataEntry.Value).JoinFormat(" - ", "{0}");
            // A scan-name entry takes priority. The XML file name is consulted only when no
            // scan-name entry exists at all, so a scan-name entry holding an empty string adds
            // nothing and also blocks the fallback.
            if (Data.TryGetEntry(DataEntryId.KATANA_SCAN_NAME, out DataEntry scanNameEntry))
            {
                if (scanNameEntry.Value is string value && value != string.Empty)
                {
                    if (string.IsNullOrWhiteSpace(samleId))
                    {
                        samleId = value;
                    }
                    else
                    {
                        // Appends to a non-blank label, e.g. user label Lot7 with scan name Scan1
                        // becomes Lot7 - Scan1; a blank label is replaced instead.
                        samleId += " - " + value;
                    }
                }
            }
            else
            {
                if (Data.TryGetEntry(DataEntryId.KATANA_XML_FILE_NAME, out DataEntry xmlFileNameEntry))
                {
                    if (xmlFileNameEntry.Value is string text && text != string.Empty)
                    {
                        if (string.IsNullOrWhiteSpace(samleId))
                        {
                            samleId = text;
                        }
                        else
                        {
                            samleId += " - " + text;
                        }
                    }
                }
            }

            List<string> list = new List<string>();
            // Spectra are addressed by position under the same id; a position whose lookup fails
            // is skipped rather than ending the loop.
            for (int i = 0; i < spectraCount; i++)
            {
                if (Data.TryGetEntry(DataEntryId.KATANA_SPECTRA, i, out DataEntry spectrumEntry))
                {
                    // Each entry holds a serialized Katana.Spectrum as bytes; one spectrum may
                    // contribute several strings, so the returned array length need not equal
                    // spectraCount.
                    list.AddRange(((byte[])spectrumEntry.Value).Deserialize<Katana.Spectrum>().GetEmsa(samleId, TimeStamp));
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Returns a lightweight query form carrying only the device reading number, device
        /// timestamp, device type and serial number; storage details, collections and results are
        /// not carried over.
        /// </summary>
        public QueryReading GetGeneralized()
        {
            return new QueryReading(Number, TimeStamp, DeviceType, SerialNumber);
        }

        /// <summary>
        /// Base for a named value with a unit and its own data collection. Subclasses add their
        /// uncertainty fields, and serialization writes the base fields before the subclass fields
        /// through the virtual GetObjectData.
        /// </summary>
        [Serializable]
        [KnownType(typeof(Result.StdDev))]
        [KnownType(typeof(Result.MinMax))]
        [KnownType(typeof(Unit))]
        [KnownType(typeof(TestResult))]
        [KnownType(typeof(Result.CoatingsResult))]
        [KnownType(typeof(DataEntry))]
        public abstract class Result : Storable, ISerializable
        {
            protected Result(string name, float value, Unit unit, DataCollection<DataEntry, DataEntryId> data)
            {
                Name = name;
                Value = value;
                Unit = unit;
                Data = data;
            }

            /// <summary>
            /// Restores name, value, unit and data by entry name. Data is rebuilt as a new
            /// collection from the serialized sequence with null entries dropped, which pairs with
            /// GetObjectData writing the collection as a list.
            /// </summary>
            protected Result(SerializationInfo info, StreamingContext context) : base(info, context)
            {
                SerializationInfoEnumerator iterator = info.GetEnumerator();
                while (iterator.MoveNext())
                {
                    SerializationEntry current = iterator.Current;
                    switch (current.Name)
                    {
                        case "Name":
                            Name = (string)current.Value;
                            break;
                        case "Value":
                            Value = (float)current.Value;
                            break;
                        case "Unit":
                            Unit = (Unit)current.Value;
                            break;
                        case "Data":
                            Data = new DataCollection<DataEntry, DataEntryId>();
                            Data.AddArray(((IEnumerable<DataEntry>)current.Value).Where((DataEntry i) => i != null).ToArray());
                            break;
                    }
                }
            }

            public string Name { get; protected set; }
            public float Value { get; protected set; }

            public Unit Unit { get; protected set; }

            /// <summary>
            /// Classified from Name by lookups in the Definitions arrays in this order: element
            /// symbols, balance, correction. The first array containing the name wins, and a name
            /// found in none is USER. Array.IndexOf uses string equality, so the match is
            /// case-sensitive.
            /// </summary>
            public ResultType Type
            {
                get
                {
                    if (Array.IndexOf(Definitions.ELEMENT_SYMBOLS, Name) >= 0)
                    {
                        return ResultType.ELEMENT;
                    }

                    if (Array.IndexOf(Definitions.BALANCE, Name) >= 0)
                    {
                        return ResultType.BALANCE;
                    }

                    if (Array.IndexOf(Definitions.ELEMENT_CORRECTION, Name) >= 0)
                    {
                        return ResultType.CORRECTION;
                    }

                    return ResultType.USER;
                }
            }

            public DataCollection<DataEntry, DataEntryId> Data { get; protected set; }

            /// <summary>
            /// Virtual so StdDev and MinMax append their own fields after calling this; Result
            /// lists ISerializable itself, so an interface call lands here and then dispatches to
            /// the override.
            /// </summary>
            public new virtual void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                base.GetObjectData(info, context);
                info.AddValue("Name", Name);
                info.AddValue("Value", Value);
                info.AddValue("Unit", Unit);
                // Written as a list of entries rather than the collection itself; the
                // deserialization constructor turns it back into a collection.
                info.AddValue("Data", Data.ToList());
            }

            /// <summary>
            /// Result with an uncertainty where Error is the spread at Sigma standard deviations,
            /// so Error / Sigma is one standard deviation, as the range assessment in
            /// SimpleElementRangeSpecification uses it.
            /// </summary>
            [Serializable]
            [KnownType(typeof(int))]
            [KnownType(typeof(float))]
            [KnownType(typeof(Result))]
            public class StdDev : Result
            {
                public StdDev(string name, float value, float error, int sigma, Unit unit, DataCollection<DataEntry, DataEntryId> data) : base(name, value, unit, data)
                {
                    Error = error;
                    Sigma = sigma;
                }

                /// <summary>
                /// Same as the constructor above, then calls SetStorage with storageId.
                /// </summary>
                public StdDev(string name, float value, float error, int sigma, Unit unit, DataCollection<DataEntry, DataEntryId> data, long storageId) : this(name, value, error, sigma, unit, data)
                {
                    SetStorage(storageId);
                }

                public StdDev(SerializationInfo info, StreamingContext context) : base(info, context)
                {
                    SerializationInfoEnumerator iterator = info.GetEnumerator();
                    while (iterator.MoveNext())
                    {
                        SerializationEntry current = iterator.Current;
                        switch (current.Name)
                        {
                            case "Error":
                                Error = (float)current.Value;
                                break;
                            case "Sigma":
                                Sigma = (int)current.Value;
                                break;
                        }
                    }
                }

                public float Error { get; set; }

                public int Sigma { get; set; }

                public override string ToString()
                {
                    // Formats as name: value ± error (sigma σ) unit, type, where type is the
                    // classification derived from Name.
                    return string.Format("{0}: {1} ± {2} ({3}σ) {4}, {5}", Name, Value, Error, Sigma, Unit, Type);
                }

                public override void GetObjectData(SerializationInfo info, StreamingContext context)
                {
                    base.GetObjectData(info, context);
                    info.AddValue("Error", Error);
                    info.AddValue("Sigma", Sigma);
                }
            }

            /// <summary>
            /// Result with an explicit interval, Minimum and Maximum, around Value; the range
            /// assessment uses the gap from Value to each bound as the error on that side.
            /// </summary>
            [Serializable]
            [KnownType(typeof(float))]
            [KnownType(typeof(Result))]
            public class MinMax : Result
            {
                public MinMax(string name, float value, float minimum, float maximum, Unit unit, DataCollection<DataEntry, DataEntryId> data) : base(name, value, unit, data)
                {
                    Minimum = minimum;
                    Maximum = maximum;
                }

                public MinMax(string name, float value, float minimum, float maximum, Unit unit, DataCollection<DataEntry, DataEntryId> data, long storageId) : this(name, value, minimum, maximum, unit, data)
                {
                    SetStorage(storageId);
                }

                public MinMax(SerializationInfo info, StreamingContext context) : base(info, context)
                {
                    SerializationInfoEnumerator iterator = info.GetEnumerator();
                    while (iterator.MoveNext())
                    {
                        SerializationEntry current = iterator.Current;
                        switch (current.Name)
                        {
                            case "Minimum":
                                Minimum = (float)current.Value;
                                break;
                            case "Maximum":
                                Maximum = (float)current.Value;
                                break;
                        }
                    }
                }

                public float Minimum { get; set; }

                public float Maximum { get; set; }

                public override string ToString()
                {
                    return string.Format("{0}: {1} ({2} - {3}) {4}, {5}", Name, Value, Minimum, Maximum, Unit, Type);
                }

                public override void GetObjectData(SerializationInfo info, StreamingContext context)
                {
                    base.GetObjectData(info, context);
                    info.AddValue("Minimum", Minimum);
                    info.AddValue("Maximum", Maximum);
                }
            }

            public enum CoatingsResult
            {
                NONE = 0,
                MEASURED_VALUE = 1,
                INCOMPLETE = 2,
                SATURATED = 3,
                BURIED = 4
            }

            public enum ResultType
            {
                ELEMENT,
                BALANCE,
                CORRECTION,
                USER
            }
        }

        /// <summary>
        /// Bit flags: the values are powers of two so several can be combined, e.g.
        /// ALLOY_INDUSTRIAL | DARK_MATRIX is 5.
        /// </summary>
        [Flags]
        public enum ReadingFlags
        {
            NONE = 0,
            ALLOY_INDUSTRIAL = 1,
            ALLOY_PRECIOUS = 2,
            DARK_MATRIX = 4,
            AREA_CONCENTRATION = 8,
            TEST_RESULT = 16,
            PASS_FAIL = 32
        }

        /// <summary>
        /// NONE (-1) is distinct from UNKNOWN (0), so an unset ReadingType reads as UNKNOWN, not
        /// NONE.
        /// </summary>
        public enum ReadingType
        {
            NONE = -1,
            UNKNOWN = 0,
            DEVICE_CALIBRATION = 1,
            DEVICE_READING = 2,
            DEVICE_SYSTEM_CHECK = 3,
            DEVICE_AVERAGE = 11,
            PROGRAM_AVERAGE = 101
        }

        /// <summary>
        /// NONE is -2, so the default value 0 of an unset TestResult is INCONCLUSIVE.
        /// </summary>
        public enum TestResult
        {
            NONE = -2,
            NEGATIVE = -1,
            INCONCLUSIVE = 0,
            POSITIVE = 1
        }
    }
}
