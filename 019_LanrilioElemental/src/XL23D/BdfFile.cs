/*
 * Reads a binary bdf file with BinaryReader and fills the inherited Device and Readings. The file
 * holds a device header, a block of result names, a counted list of readings, and an optional
 * trailing block of images that are attached to readings by number. Each reading is decoded field
 * by field in the file's fixed order and then converted through the base-class helpers. Strings
 * use BinaryReader's length-prefixed format. readCount checks counts against the bytes left, so a
 * corrupted count fails early. Any failure is logged and rethrown wrapped with the file path.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using System.Linq;
using NLog;

namespace Lanrilio.Elemental.XL23D
{
    public class BdfFile : BarracudaFile
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();


        /// <summary>
        /// Loads the whole file at once. NotSupportedException from an unknown device type,
        /// InvalidDataException from readCount and end-of-stream errors all come out as a plain
        /// Exception that holds the original as its inner exception.
        /// </summary>
        public BdfFile(string file)
        {
            try
            {
                FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read);
                BinaryReader reader = new BinaryReader(fs);
                this.loadBdf(reader);
                reader.Close();
                reader.Dispose();
                fs.Dispose();
            }
            catch (Exception e)
            {
                logger.Error(e, "Unable to load bdf file '" + (file ?? "NULL") + "'.");
                throw new Exception("Unable to load bdf file '" + (file ?? "NULL") + "'. Check inner exception for more info.", e);
            }
        }

        /// <summary>
        /// The read order follows the file layout and cannot be changed: header, result names,
        /// readings, images.
        /// </summary>
        protected void loadBdf(BinaryReader reader)
        {
            this.Device = getDevice(reader);
            // The result-name block sits between the header and the reading count and must be read
            // through to reach the count.
            string[] resultNames = getResultNames(reader);
            
            List<Generalized.Reading> readingList = new List<Generalized.Reading>();
            int readingCount = reader.ReadInt32();
            for (int i = 0; i < readingCount; i++)
            {
                Generalized.Reading reading = getReading(reader);
                if (reading != null)
                {
                    readingList.Add(reading);
                }
            }
            // Readings is assigned before any image is read, because getAndAssignImage searches it
            // by reading number.
            this.Readings = readingList.ToArray();

            //maybe additional data after readings: image count as int32, then for each image
            //reading number as int32
            //size in bytes of image as int32
            //image data
            if (reader.BaseStream.Position != reader.BaseStream.Length)
            {
                // The image block is read only when bytes remain after the last reading; a stream
                // that is fully read means there are no images.
                int imageCount = reader.ReadInt32();
                for (int i = 0; i < imageCount; i++)
                {
                    this.getAndAssignImage(reader);
                }
            }
        }

        /// <summary>
        /// Reads one image record: the reading number, a size checked by readCount, then the bytes.
        /// The bytes are always read, even when no reading matches, so the stream stays aligned for
        /// the next image. The raw bytes are attached to the first reading with that number.
        /// </summary>
        protected void getAndAssignImage(BinaryReader reader)
        {
            int readingNumber = reader.ReadInt32();
            // With one byte per item, the size cannot exceed the bytes left. For example, with 500
            // bytes left, a size of 600 throws InvalidDataException.
            int imageSizeBytes = readCount(reader, 1);
            byte[] image = reader.ReadBytes(imageSizeBytes);
            Generalized.Reading reading = Readings.FirstOrDefault(whereReading => whereReading.Number == readingNumber);
            if (reading != null)
            {
                Image dataImage = new Image(image);
                reading.Data.Add(new DataEntry(DataEntryId.CAMERA_MICRO_IMAGE, image));
            }
            else
            {
                logger.Warn($"Reading number {readingNumber} not found to add image.");
            }
        }
        
        protected Generalized.Reading getReading(BinaryReader reader)
        {
            // Fixed field order: number, time as an Int64 from DateTime.ToBinary, live time, mode
            // identifier, two mode fields, sigma, unit, then the user-data pairs and the result
            // triples.
            int readingNumber = reader.ReadInt32();
            DateTime readingTime = DateTime.FromBinary(reader.ReadInt64());
            float liveTime = reader.ReadSingle();
            string identifier = reader.ReadString();
            string field1 = reader.ReadString()?.Trim(MATERIAL_TRIM_CHARS.ToCharArray());
            string field2 = reader.ReadString()?.Trim(MATERIAL_TRIM_CHARS.ToCharArray());
            int sigma = reader.ReadInt32();
            string unit = reader.ReadString();

            // Each pair is at least 2 bytes, one length prefix for each of its two strings, so
            // readCount uses 2 as the minimum size.
            int dataLineCount = readCount(reader, 2);
            (string, string)[] userDataLines = new (string, string)[dataLineCount];
            for (int i = 0; i < dataLineCount; i++)
            {
                userDataLines[i].Item1 = reader.ReadString()?.Trim();
                userDataLines[i].Item2 = reader.ReadString()?.Trim();
            }

            // Each result is at least 9 bytes: a 1-byte string length prefix plus two 4-byte
            // floats.
            int resultLineCount = readCount(reader, 9);
            (string, float, float)[] resultLines = new (string, float, float)[resultLineCount];
            for (int i = 0; i < resultLineCount; i++)
            {
                resultLines[i].Item1 = reader.ReadString()?.Trim();
                resultLines[i].Item2 = reader.ReadSingle();
                resultLines[i].Item3 = reader.ReadSingle();
            }

            bool isAverageReading = false;
            DataCollection<DataEntry, DataEntryId> data = new DataCollection<DataEntry, DataEntryId>();
            DataCollection<AdditionalDataEntry, AdditionalDataEntryId> additionalData = new DataCollection<AdditionalDataEntry, AdditionalDataEntryId>();
            DataCollection<UserDataEntry<String>, String> userData = new DataCollection<UserDataEntry<string>, string>();
            List<Generalized.Reading.Result> results = new List<Generalized.Reading.Result>();

            data.Add(new DataEntry(DataEntryId.XRF_LIVE_TIME, liveTime));
            // Real time is filled from the live-time value; no separate real-time field is read.
            data.Add(new DataEntry(DataEntryId.XRF_REAL_TIME, liveTime));
            Mode readingMode = Mode.NOT_SPECIFIED;
            // Only numeric text is turned into a Mode, and the cast does not check the range.
            // Unknown numbers reach the default branches of the base-class switches, and
            // non-numeric text stays NOT_SPECIFIED with no mode entry.
            if (int.TryParse(identifier, out int readingModeNumber))
            {
                readingMode = (Mode)readingModeNumber;
                data.Add(new DataEntry(DataEntryId.XL23D_READING_MODE, readingMode));
            }

            Lanrilio.Elemental.Unit generalizedUnit = this.getGeneralizedUnit(unit.Trim(), data);
            foreach ((string, string) tuple in userDataLines)
            {
                string key = tuple.Item1;
                string value = tuple.Item2;

                // Blank keys are skipped, which also keeps null names out of assignUserData.
                if (!string.IsNullOrWhiteSpace(key))
                {
                    assignUserData(key, value, readingMode, data, userData, ref isAverageReading);
                }
            }

            // Runs after the user-data loop, so isAverageReading already reflects any AVERAGE
            // pair.
            assignModeSpecificData(field1, field2, readingMode, isAverageReading, data, out Generalized.Reading.ReadingType readingType, out Generalized.Reading.ReadingFlags readingFlags, out string topMatchName);

            foreach ((string, float, float) tuple in resultLines)
            {
                string name = tuple.Item1;
                float value = tuple.Item2;
                float error = tuple.Item3;

                // Every result takes the sigma and unit of the whole reading.
                Generalized.Reading.Result result = this.getResult(name, value, error, sigma, generalizedUnit, readingMode);
                if (result != null)
                {
                    results.Add(result);
                }
            }

            return new Generalized.Reading(readingNumber, readingTime, this.Device.DeviceType, this.Device.SerialNumber,
                readingType, readingFlags, ReadingSource.IMPORT, data, userData, additionalData, results.ToArray());
        }

        protected Generalized.Device getDevice(BinaryReader reader)
        {
            // The header fields are read in fixed order. arrayType and productName select the
            // device type, and productName and instrumentFeatures are stored in the device data.
            int readingMethod = reader.ReadInt32();
            int arrayType = reader.ReadInt32();
            int detectorType = reader.ReadInt32();
            string serialNumber = reader.ReadString();
            bool factCalPrompt = reader.ReadBoolean();
            int instrumentFeatures = reader.ReadInt32();
            string processorVersion = reader.ReadString();
            int glassConstant = reader.ReadInt32();
            string productName = reader.ReadString();
            bool pcbConstantsPresent = reader.ReadBoolean();
            int fwCompatibilityVersion = reader.ReadInt32();
            bool fullyLoaded = reader.ReadBoolean();

            DeviceType deviceType;
            switch (arrayType)
            {
                case 4:
                    // Case-sensitive substring test: arrayType 4 with a product name containing
                    // "Plus" gives XL2PLUS; otherwise it gives XL2.
                    if (productName.Contains("Plus"))
                        deviceType = DeviceType.XL2PLUS;
                    else
                        deviceType = DeviceType.XL2;
                    break;
                case 1:
                    deviceType = DeviceType.XL3;
                    break;
                case 6:
                    deviceType = DeviceType.DXL;
                    break;
                default:
                    // An unknown array type stops the whole load, because the constructor wraps
                    // and rethrows it.
                    throw new NotSupportedException("Device type number '" + arrayType + "' is not supported.");
            }

            DataCollection<DataEntry, DataEntryId> data = new DataCollection<DataEntry, DataEntryId>
            {
                new DataEntry(DataEntryId.XL23D_MODEL_NUMBER, productName)
                
            };
            Feature features = (Feature)instrumentFeatures;
            data.Add(new DataEntry(DataEntryId.XL23D_FEATURES, features));

            return new Generalized.Device(serialNumber, deviceType, data, new DataCollection<AdditionalDataEntry, AdditionalDataEntryId>());
        }

        /// <summary>
        /// Reads an Int32 count and rejects it when it is negative or when count × minBytesPerItem
        /// is more than the bytes left. Example: a count of 1000 with a minimum of 9 needs 9000
        /// bytes, so it throws when only 5000 remain. The long cast keeps the product from
        /// overflowing int.
        /// </summary>
        private static int readCount(BinaryReader reader, int minBytesPerItem)
        {
            int count = reader.ReadInt32();
            long remaining = reader.BaseStream.Length - reader.BaseStream.Position;
            if (count < 0 || (long)count * minBytesPerItem > remaining)
            {
                throw new InvalidDataException("Count " + count + " exceeds the remaining bdf data.");
            }
            return count;
        }

        protected string[] getResultNames(BinaryReader reader)
        {
            List<string> possibleNames = new List<string>();
            // A zero or negative count gives an empty array, because the loop body never runs.
            int numOfLines = reader.ReadInt32();
            for (int i = 0; i < numOfLines; i++)
            {
                possibleNames.Add(reader.ReadString());
            }

            return possibleNames.ToArray();
        }
    }
}
