/*
 * Models a device identified by a non-empty serial number and a device type, carrying two data
 * collections and the state of its most recent sync, and converts all of it to and from a
 * SerializationInfo. The normal constructors validate the serial number, replace missing
 * collections with empty ones and leave every sync field unset. SetLastSync is then the only
 * public way to record sync progress. GetObjectData writes only the sync values that are set, and
 * the deserialization constructor reads entries by name, so any value that was never written comes
 * back as null.
 */
using Lanrilio.Elemental.Extentions;
using Lanrilio.Elemental.Generalized.Data;
using System;
using System.Runtime.Serialization;
using System.Text;

namespace Lanrilio.Elemental.Generalized
{
    /// <summary>
    /// Defines a generic device that can be used in <see cref="ElementalSyncHandler"/>s. This device can be retrieved from the database as well.
    /// </summary>
    [Serializable]
    [KnownType(typeof(string))]
    [KnownType(typeof(DeviceType))]
    [KnownType(typeof(bool))]
    [KnownType(typeof(int))]
    [KnownType(typeof(DateTime))]
    [KnownType(typeof(DataCollection<DataEntry, DataEntryId>))]
    [KnownType(typeof(DataCollection<AdditionalDataEntry, AdditionalDataEntryId>))]
    public class Device : Storable, IDevice, ISerializable
    {
        /// <summary>
        /// Validation runs before anything else is assigned, so an invalid serial number throws
        /// before any collection is created.
        /// </summary>
        public Device(string serialNumber, DeviceType deviceType, DataCollection<DataEntry, DataEntryId> data, DataCollection<AdditionalDataEntry, AdditionalDataEntryId> additionalData = null)
        {
            StorageId = null;

            SerialNumber = serialNumber ?? throw new ArgumentNullException($"A device must have a serial number.");

            // Only the exact empty string is rejected here; a whitespace-only serial number such
            // as " " passes.
            if (SerialNumber == string.Empty)
            {
                throw new ArgumentOutOfRangeException($"Serial number must not be empty.");
            }

            DeviceType = deviceType;

            // A null collection becomes an empty one, so Data and AdditionalData are never null
            // for an instance built here, and ToString can call Data.ToString() without a null
            // check.
            Data = data ?? new DataCollection<DataEntry, DataEntryId>();
            AdditionalData = additionalData ?? new DataCollection<AdditionalDataEntry, AdditionalDataEntryId>();

            // Every device starts with no sync recorded; these stay null and false until
            // SetLastSync is called.
            LastSyncReadingId = null;
            FirstSyncReadingId = null;
            LastSyncReadingTimeStamp = null;
            LastSyncTimeStamp = null;
            LastSyncCompleted = false;            
        }

        /// <summary>
        /// The chained constructor runs first and sets StorageId to null, and this body then
        /// overwrites it with the given id.
        /// </summary>
        public Device(string serialNumber, DeviceType deviceType, DataCollection<DataEntry, DataEntryId> data, DataCollection<AdditionalDataEntry, AdditionalDataEntryId> additionalData, long storageId) : this(serialNumber, deviceType, data, additionalData) =>
            StorageId = storageId;

        #region Serialization

        /// <summary>
        /// Walking the entries instead of calling GetValue for each name matters because GetValue
        /// throws when a name is absent, and GetObjectData leaves out sync values that are null.
        /// Names with no matching case, such as entries written by the base class or the
        /// HasSyncData flag, are skipped without error.
        /// </summary>
        public Device(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            var realSerialNumberRead = false;
            var realDeviceTypeRead = false;

            var infoEnumerator = info.GetEnumerator();
            while(infoEnumerator.MoveNext())
            {
                switch(infoEnumerator.Current.Name)
                {
                    case nameof(SerialNumber):
                        SerialNumber = (string)infoEnumerator.Current.Value;
                        realSerialNumberRead = true;
                        break;
                    case nameof(DeviceType):
                        DeviceType = (DeviceType)infoEnumerator.Current.Value;
                        realDeviceTypeRead = true;
                        break;
                    case nameof(LastSyncReadingId):
                        LastSyncReadingId = (long?)infoEnumerator.Current.Value;
                        break;
                    case nameof(FirstSyncReadingId):
                        FirstSyncReadingId = (long?)infoEnumerator.Current.Value;
                        break;
                    case nameof(LastSyncReadingTimeStamp):
                        LastSyncReadingTimeStamp = (DateTime?)infoEnumerator.Current.Value;
                        break;
                    case nameof(LastSyncTimeStamp):
                        LastSyncTimeStamp = (DateTime?)infoEnumerator.Current.Value;
                        break;
                    case nameof(Data):
                        Data = (DataCollection<DataEntry, DataEntryId>)infoEnumerator.Current.Value;
                        break;
                    case nameof(AdditionalData):
                        AdditionalData = (DataCollection<AdditionalDataEntry, AdditionalDataEntryId>)infoEnumerator.Current.Value;
                        break;
                    case nameof(LastSyncCompleted):
                        LastSyncCompleted = (bool)infoEnumerator.Current.Value;
                        break;
                }
            }

            // Serial number and device type are the only entries that must be present; every other
            // property can be absent and keeps its default.
            if(!realSerialNumberRead || !realDeviceTypeRead)
            {
                throw new SerializationException("Serial number and device type must be set.");
            }
        }
        /// <summary>
        /// Entry name for a flag that GetObjectData sets to true exactly when LastSyncReadingId has
        /// a value.
        /// </summary>
        private const string hasSyncDataName = "HasSyncData";

        #endregion /Serialization    

        #region Properties

        public string SerialNumber { get; protected set; }
        public DeviceType DeviceType { get; protected set; }
        /// <summary>
        /// The combined label is built by the FormatDeviceTypeWithSerialNumber extension on
        /// DeviceType, so its format is decided there.
        /// </summary>
        public string DeviceTypeWithSerialNumber => DeviceType.FormatDeviceTypeWithSerialNumber(SerialNumber);

        public long? LastSyncReadingId { get; protected set; }
        public long? FirstSyncReadingId { get; protected set; }

        public bool LastSyncCompleted { get; protected set; }

        /// <summary>
        /// Kept only as an alias that returns LastSyncCompleted.
        /// </summary>
        [Obsolete("Please change to 'LastSyncCompleted'.")]
        public bool SyncCompleted => LastSyncCompleted;

        public DateTime? LastSyncReadingTimeStamp { get; protected set; }
        public DateTime? LastSyncTimeStamp { get; protected set; }        

        public DataCollection<DataEntry, DataEntryId> Data { get; protected set; }
        public DataCollection<AdditionalDataEntry, AdditionalDataEntryId> AdditionalData { get; protected set; }

        #endregion /Properties

        /// <summary>
        /// Returns this same instance, not a copy, so changes made through the result also change
        /// this device.
        /// </summary>
        public Device GetGeneralizedDeviceInfo() => this;

        /// <summary>
        /// All five sync fields are replaced in one call. Because completed defaults to false, a
        /// call that leaves it out marks the last sync as not completed.
        /// </summary>
        public void SetLastSync(long lastSyncReadingId, long firstSyncReadingId, DateTime lastSyncReadingTimeStamp,
                                DateTime lastSyncTimeStamp, bool completed = false)
        {
            LastSyncReadingId = lastSyncReadingId;
            FirstSyncReadingId = firstSyncReadingId;
            LastSyncReadingTimeStamp = lastSyncReadingTimeStamp;
            LastSyncTimeStamp = lastSyncTimeStamp;
            LastSyncCompleted = completed;
        }

        /// <summary>
        /// The text holds only the serial number, the device type and Data; AdditionalData and the
        /// sync fields are not included.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();

            sb.AppendLine($"Serial Number: {SerialNumber}");
            sb.AppendLine($"Device: {DeviceType}");

            sb.AppendLine("----- device Data -----");
            sb.AppendLine(Data.ToString());

            return sb.ToString();
        }

        /// <summary>
        /// Base entries are written first. Each nullable sync value is added only when it has a
        /// value, so a device that has never synced produces no entries for these four names and
        /// deserializes with them null.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(nameof(SerialNumber), SerialNumber);
            info.AddValue(nameof(DeviceType), DeviceType);
            info.AddValue(hasSyncDataName, LastSyncReadingId != null);

            if (FirstSyncReadingId != null)
                info.AddValue(nameof(FirstSyncReadingId), FirstSyncReadingId.Value);
            if (LastSyncReadingId != null)
                info.AddValue(nameof(LastSyncReadingId), LastSyncReadingId.Value);
            if (LastSyncReadingTimeStamp != null)
                info.AddValue(nameof(LastSyncReadingTimeStamp), LastSyncReadingTimeStamp.Value);
            if (LastSyncTimeStamp != null)
                info.AddValue(nameof(LastSyncTimeStamp), LastSyncTimeStamp.Value);

            // Unlike the nullable fields, the completed flag is always written, so it always
            // round-trips.
            info.AddValue(nameof(LastSyncCompleted), LastSyncCompleted);

            info.AddValue(nameof(Data), Data);
            info.AddValue(nameof(AdditionalData), AdditionalData);
        }
    }
}
