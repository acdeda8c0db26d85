/*
 * Parses a whole NDT file in one pass. After checking a 4-byte magic value, it reads a fixed
 * header, then a list of variable-length device records, then the reading records. Each reading is
 * decoded by Reading and generalized against the device record its device index refers to. Offsets
 * are tracked by hand in one running position, so each bare skip stands for bytes the parser
 * leaves unread. Devices are read before readings because each reading looks up its device by
 * index.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lanrilio.Elemental.Generalized;
using Generalized = Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;

namespace Lanrilio.Elemental.XL23D
{
    public class NdtFile
    {
        protected readonly byte[] header = { 0xBA, 0xFE, 0xD5, 0x46 };
        protected const int ndtVersionLength = 61;
        protected Dictionary<int, Generalized.Device> devices;

        public NdtFile(string file)
        {
            // The whole file is loaded into memory at once. A file too short for the magic value
            // or any later field makes indexing or BitConverter throw.
            byte[] allBytes = System.IO.File.ReadAllBytes(file);
            int position = 0;
            for (position = 0; position < header.Length; ++position)
            {
                if (allBytes[position] != header[position])
                {
                    // The message, in German, reports the first offset where the magic bytes
                    // differ.
                    throw new IOException($"Der Dateiheader stimmt an Position {position} nicht mit dem erwarteten Header überein.", position);
                }
            }
            // With the fixed skips, the header fields sit at offset 4 (device count), 12 (version
            // text), 73 (reading count), 159 (storage time as an OLE Automation date) and 171
            // (file version), and device records begin at offset 1023.
            short deviceCount = BitConverter.ToInt16(allBytes, position);
            position += 2;
            position += 6;
            NdtVersion = Converters.BytesToString(allBytes, position, ndtVersionLength);
            position += ndtVersionLength;
            int readingCount = BitConverter.ToInt32(allBytes, position);
            // A count larger than the file's byte length is rejected before it sizes the Readings
            // array allocated below.
            if (readingCount < 0 || readingCount > allBytes.Length)
            {
                throw new IOException($"Ungültige Anzahl von Messungen ({readingCount}) an Position {position}.", position);
            }
            position += 4;
            Readings = new Generalized.Reading[readingCount];
            position += 82;
            StorageTimeStamp = DateTime.FromOADate(BitConverter.ToDouble(allBytes, position));
            position += 8;
            position += 4;
            FileVersion = BitConverter.ToSingle(allBytes, position);
            position += 4;
            BitConverter.ToInt32(allBytes, position);
            position += 4;
            position += 4;
            position += 4;
            position += 836;
            devices = new Dictionary<int, Generalized.Device>();
            for (int key = 0; key < (int)deviceCount; ++key)
            {
                DataCollection<DataEntry, DataEntryId> dataCollection = new DataCollection<DataEntry, DataEntryId>();
                // Fields are read at fixed offsets inside the record: index at +5, serial at +11,
                // detector at +43, source date at +47, and versions at +55, +87 and +119. The
                // position is finally reset to the record start plus its stored length, so unread
                // trailing bytes are skipped.
                int deviceStart = position;
                short length = BitConverter.ToInt16(allBytes, position);
                position += 2;
                // A stored length of zero is treated as a 512-byte record.
                if (length == 0)
                {
                    length = 512;
                }

                BitConverter.ToInt16(allBytes, position);
                position += 2;
                ++position;
                short deviceIndex = BitConverter.ToInt16(allBytes, position);
                position += 2;
                BitConverter.ToInt16(allBytes, position);
                position += 4;
                string serialNumber = Converters.BytesToString(allBytes, position, 32);
                position += 32;
                Detector detector = (Detector)BitConverter.ToInt32(allBytes, position);
                position += 4;
                dataCollection.Add(new DataEntry(DataEntryId.XL23D_DETECTOR, detector, -1));
                DeviceType deviceType = DeviceType.UNKNOWN;
                // Unlike Device.DeviceType, matching here uses StartsWith, so only a leading XL2,
                // XL3 or DXL counts.
                if (serialNumber.StartsWith("XL2"))
                {
                    if (detector == Detector.KETEK_30MM)
                    {
                        deviceType = DeviceType.XL2PLUS;
                    }
                    else
                    {
                        deviceType = DeviceType.XL2;
                    }
                }
                else if (serialNumber.StartsWith("XL3"))
                {
                    deviceType = DeviceType.XL3;
                }
                else if (serialNumber.StartsWith("DXL"))
                {
                    deviceType = DeviceType.DXL;
                }


                // The source date is stored as a yyyyMMdd integer. A malformed value makes
                // IntBytesToDate throw, which aborts parsing of the whole file.
                DateTime sourceDate = Converters.IntBytesToDate(allBytes, position);
                position += 4;
                dataCollection.Add(new DataEntry(DataEntryId.XL23D_SOURCE_DATES, sourceDate, 0));
                position += 4;
                string cpuVersion = Converters.BytesToString(allBytes, position, 32);
                position += 32;
                dataCollection.Add(new DataEntry(DataEntryId.XL23D_CPU_VERSION, cpuVersion, -1));
                string libraryVersion = Converters.BytesToString(allBytes, position, 32);
                position += 32;
                dataCollection.Add(new DataEntry(DataEntryId.XL23D_LIBRARY_VERSION, libraryVersion, -1));
                string fpgaVersion = Converters.BytesToString(allBytes, position, 32);
                position += 32;
                dataCollection.Add(new DataEntry(DataEntryId.XL23D_FPGA_VERSION, fpgaVersion, -1));
                Generalized.Device device = new Generalized.Device(serialNumber, deviceType, dataCollection, null);
                // Device indices must be unique, because Dictionary.Add throws on a duplicate key.
                devices.Add(deviceIndex, device);
                position = deviceStart + (int)length;
            }
            ++position;
            for (int index = 0; index < readingCount; ++index)
            {
                position += 4;
                BitConverter.ToInt16(allBytes, position);
                position += 2;
                ++position;
                position += 3;
                // Each reading record has its device index at +10 and its length at +48 from the
                // record start.
                int readingDeviceIndex = BitConverter.ToInt32(allBytes, position);
                position += 4;
                position += 34;
                // The length is read without advancing the position, so the copied block begins
                // with the length field itself and Reading receives those four bytes.
                int readingLength = BitConverter.ToInt32(allBytes, position);
                if (readingLength < 0 || readingLength > allBytes.Length - position)
                {
                    throw new IOException($"Ungültige Länge der Messung ({readingLength}) an Position {position}.", position);
                }
                byte[] readingBytes = new byte[readingLength];
                Array.Copy(allBytes, position, readingBytes, 0, readingLength);
                Reading reading = new Reading(readingBytes);
                // A device index with no matching device record throws KeyNotFoundException.
                Readings[index] = reading.GetGeneralisedReading(devices[readingDeviceIndex]);
                position += readingLength;
            }
        }

        public Generalized.Reading[] Readings { get; protected set; }

        /// <summary>
        /// Builds a new array from the dictionary values on every access.
        /// </summary>
        public Generalized.Device[] Devices => devices.Select(indexedDevice => indexedDevice.Value).ToArray();

        public string NdtVersion { get; protected set; }

        public DateTime StorageTimeStamp { get; protected set; }

        public float FileVersion { get; protected set; }
    }
}
