using Lanrilio.Elemental.Extentions;
using System;

namespace Lanrilio.Elemental.Katana
{
    /// <summary>
    /// A reading from the Katana database.
    /// </summary>
    public class QueryReading : Generalized.IQueryReading
    {
        /// <summary>
        /// Rejects any device type whose group is not Katana, so every instance refers to a Katana
        /// device.
        /// </summary>
        public QueryReading(int number, string serialNumber, DeviceType deviceType, DateTime timeStamp, string user, string xmlFileName, int fileIndex, bool archived)
        {
            if(deviceType.GetDeviceGroup() != DeviceGroup.KATANA)
            {
                throw new ArgumentException("Device type must be of group Katana.");
            }

            Number = number;
            SerialNumber = serialNumber;
            DeviceType = deviceType;
            TimeStamp = timeStamp;
            User = user;
            XmlFileName = xmlFileName;
            // FileIndex and XmlFileName locate the XML file holding the reading's full data.
            FileIndex = fileIndex;
            Archived = archived;
        }

        public DeviceType DeviceType { get; private set; }

        /// <summary>
        /// Measurement index
        /// </summary>
        public int Number { get; private set; }

        /// <summary>
        /// Serial Number of the device
        /// </summary>
        public string SerialNumber { get; private set; }

        /// <summary>
        /// Timestamp of the measurement
        /// </summary>
        public DateTime TimeStamp { get; private set; }

        /// <summary>
        /// User name
        /// </summary>
        public string User { get; private set; }

        /// <summary>
        /// Next XML filename
        /// </summary>
        public string XmlFileName { get; private set; }

        /// <summary>
        /// First XML file index to use for getting that reading xml
        /// </summary>
        public int FileIndex { get; private set; }

        /// <summary>
        /// Whether the reading is archived
        /// </summary>
        public bool Archived { get; private set; }

        public override string ToString()
        {
            return $"#{Number} from {TimeStamp}, user {User} from {SerialNumber}";
        }

        /// <summary>
        /// The generalized form keeps only number, time, device type and serial; user, file and
        /// archive data are dropped.
        /// </summary>
        public Generalized.QueryReading GetGeneralized()
        {
            return new Generalized.QueryReading(Number, TimeStamp, DeviceType, SerialNumber);
        }
    }
}
