/*
 * Builds a device filter with a fluent API: Where starts an instance with empty criteria lists,
 * and All starts one that matches every device and leaves the lists null. SerialNumberIs, DeviceIs
 * and DataIs each append a criterion and return the same instance, and each refuses an All
 * instance. IsValid tells whether exactly one of match-all or some criteria holds, and
 * GetObjectData with the serialization constructor carries all four properties by name.
 */
using Lanrilio.Elemental.Generalized.Data;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Lanrilio.Elemental.Generalized.Condition
{
    [Serializable]
    [KnownType("GetTypes")]
    public class Devices : ICondition<Device>
    {
        protected static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Returns true only when AllDevices is set; the serial numbers, device types and data
        /// criteria are not read here.
        /// </summary>
        public bool MeetsCondition(Device device)
        {
            if (AllDevices) return true;

            return false;
        }

        public bool AllDevices { get; private set; }
        public List<Comparison<string>> SerialNumbers { get; private set; }
        public List<DeviceType> DeviceTypes { get; private set; }
        public DataCollection<DataEntryCompare<DataEntryId>, DataEntryId> Data { get; private set; }

        /// <summary>
        /// An absent entry leaves its property null or false.
        /// </summary>
        public Devices(SerializationInfo info, StreamingContext context)
        {
            foreach (var entry in info)
            {
                switch (entry.Name)
                {
                    case "AllDevices":
                        AllDevices = (bool)entry.Value;
                        break;
                    case "SerialNumbers":
                        SerialNumbers = (List<Comparison<string>>)entry.Value;
                        break;
                    case "DeviceTypes":
                        DeviceTypes = (List<DeviceType>)entry.Value;
                        break;
                    case "Data":
                        Data = (DataCollection<DataEntryCompare<DataEntryId>, DataEntryId>)entry.Value;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// An All instance keeps its lists null, which is why every builder method runs
        /// checkForAllDevices before touching a list.
        /// </summary>
        private Devices(bool allDevices)
        {
            if (allDevices)
            {
                AllDevices = true;
            }
            else
            {
                AllDevices = false;
                SerialNumbers = new List<Comparison<string>>();
                DeviceTypes = new List<DeviceType>();
                Data = new DataCollection<DataEntryCompare<DataEntryId>, DataEntryId>();
            }
        }

        /// <summary>
        /// Both properties create a new instance on each access, so a chain like
        /// Where.SerialNumberIs("A").DeviceIs(t) never shares lists with another chain.
        /// </summary>
        public static Devices Where => new Devices(false);
        public static Devices All => new Devices(true);

        public Devices SerialNumberIs(string serialNumber, Relation relation)
        {
            checkForAllDevices();
            SerialNumbers.Add(new Comparison<string>(serialNumber, relation));
            return this;
        }

        public Devices SerialNumberIs(string serialNumber)
        {
            checkForAllDevices();
            return SerialNumberIs(serialNumber, Relation.EQUAL);
        }

        public Devices DeviceIs(DeviceType deviceType)
        {
            checkForAllDevices();
            DeviceTypes.Add(deviceType);
            return this;
        }

        public Devices DataIs(DataEntryCompare<DataEntryId> dataEntry)
        {
            checkForAllDevices();
            Data.Add(dataEntry);
            return this;
        }

        private void checkForAllDevices()
        {
            if (AllDevices)
            {
                throw new Exception("No coditions allowed when getting all.");
            }
        }

        /// <summary>
        /// A null list turns the lifted comparison into false. All gives true ^ false = true, Where
        /// with nothing added gives false ^ false = false, and Where with one serial number gives
        /// false ^ true = true. A deserialized instance with both set gives false.
        /// </summary>
        public bool IsValid()
        {
            return this.AllDevices ^ (this.SerialNumbers?.Count > 0 || this.DeviceTypes?.Count > 0 || this.Data?.Count() > 0);
        }
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("AllDevices", AllDevices);
            info.AddValue("SerialNumbers", SerialNumbers);
            info.AddValue("DeviceTypes", DeviceTypes);
            info.AddValue("Data", Data);
        }

        public static Type[] GetTypes()
        {
            return new Type[] {
                typeof(List<Comparison<string>>),
                typeof(bool),
                typeof(DataCollection<DataEntryCompare<DataEntryId>, DataEntryId>),
                typeof(List<DeviceType>),
                typeof(DataEntryId),
                typeof(Relation)
            };
        }
    }
}
