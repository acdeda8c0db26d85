/*
 * Holds one reading taken from a device: its reading number, its timestamp, and the device type
 * and serial number it belongs to. It is built either from those four values directly or from a
 * SerializationInfo. GetObjectData writes all four values under their property names, and the
 * deserialization constructor reads them back by name.
 */
using System;
using System.Runtime.Serialization;

namespace Lanrilio.Elemental.Generalized
{
    /// <summary>
    /// Defines a generic sync reading that can be used in <see cref="ElementalSyncHandler"/>s. This reading can be retrieved from the database as well.
    /// </summary>
    [Serializable]
    [KnownType(typeof(int))]
    [KnownType(typeof(DateTime))]
    [KnownType(typeof(DeviceType))]
    [KnownType(typeof(string))]
    public class QueryReading : IQueryReading, ISerializable
    {
        /// <summary>
        /// No argument is checked, so a null or empty serial number is stored as given, unlike
        /// Device.
        /// </summary>
        public QueryReading(int deviceReadingNumber, DateTime deviceTimeStamp, DeviceType device, string serialNumber)
        {
            Number = deviceReadingNumber;
            TimeStamp = deviceTimeStamp;
            DeviceType = device;
            SerialNumber = serialNumber;
        }

        #region Serialization

        /// <summary>
        /// Entries are matched by name and unknown names are ignored. Any of the four values that
        /// is missing keeps its default, so an absent Number stays 0 and an absent TimeStamp stays
        /// DateTime.MinValue, and no exception is raised.
        /// </summary>
        public QueryReading(SerializationInfo info, StreamingContext context)
        {
            var infoEnumerator = info.GetEnumerator();
            while(infoEnumerator.MoveNext())
            {
                switch(infoEnumerator.Current.Name)
                {
                    case nameof(Number):
                        Number = (int)infoEnumerator.Current.Value;
                        break;
                    case nameof(TimeStamp):
                        TimeStamp = (DateTime)infoEnumerator.Current.Value;
                        break;
                    case nameof(DeviceType):
                        DeviceType = (DeviceType)infoEnumerator.Current.Value;
                        break;
                    case nameof(SerialNumber):
                        SerialNumber = (string)infoEnumerator.Current.Value;
                        break;
                }
            }
        }

        #endregion /Serialization

        #region Properties

        public string SerialNumber { get; protected set; }
        public DeviceType DeviceType { get; protected set; }
        public int Number { get; protected set; }
        public DateTime TimeStamp { get; protected set; }

        #endregion /Properties

        /// <summary>
        /// Builds a new instance from the four current values, so the caller gets a separate
        /// object, whereas Device.GetGeneralizedDeviceInfo returns the same instance.
        /// </summary>
        public QueryReading GetGeneralized() => new QueryReading(Number, TimeStamp, DeviceType, SerialNumber);

        /// <summary>
        /// All four values are written unconditionally, so a reading serialized here sets every
        /// property when it is read back.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(nameof(SerialNumber), SerialNumber);
            info.AddValue(nameof(DeviceType), DeviceType);
            info.AddValue(nameof(Number), Number);
            info.AddValue(nameof(TimeStamp), TimeStamp);
        }
    }
}
