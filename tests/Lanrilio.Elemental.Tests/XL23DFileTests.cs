/*
 * Tests the readers for device result files: binary bdf, XML xbdf and NDT files, plus the decoding
 * of one XL3 reading record into a generalized Reading. Each test writes its input to its own
 * temporary file named by a GUID, and Dispose deletes it afterwards. xUnit creates a new instance
 * per test, so tests never share a file. The local writers lay out bytes field by field, and the
 * assertions check what the readers turn them into: flags, match names, user data, result units
 * and coatings states.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Elemental.XL23D;
using Xunit;
using Device = Lanrilio.Elemental.Generalized.Device;
using Reading = Lanrilio.Elemental.Generalized.Reading;

namespace Lanrilio.Elemental.Tests
{
    public class XL23DFileTests : IDisposable
    {
        readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public void Dispose() { if (File.Exists(file)) File.Delete(file); }

        /// <summary>
        /// Every format writes this time in its own encoding, and each test expects exactly this
        /// value back.
        /// </summary>
        static readonly DateTime time = new DateTime(2024, 3, 5, 14, 30, 12);

        // A bdf file in the order BdfFile reads it: device header, result names, readings.
        static void writeBdf(string path, params Action<BinaryWriter>[] readings)
        {
            // BinaryWriter writes ints as four little-endian bytes and strings with a length
            // prefix, so BdfFile must read fields in this same order.
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(0); writer.Write(1); writer.Write(0);   // reading method, array type 1 = XL3, detector
                writer.Write("XL3-12345"); writer.Write(false); writer.Write(0);
                writer.Write("cpu"); writer.Write(0); writer.Write("XL3t 980"); writer.Write(false); writer.Write(0); writer.Write(true);
                // The result name count comes first, followed by the names themselves.
                writer.Write(2); writer.Write("Fe"); writer.Write("Cr");
                writer.Write(readings.Length);
                foreach (var reading in readings) reading(writer);
            }
        }

        /// <summary>
        /// One reading record: number, time as DateTime.ToBinary, a float, the mode as text, two
        /// text fields, then 2 and "%". User data and results follow, each preceded by its count.
        /// The two text fields carry the match and the pass/fail text, and 2 and "%" become sigma 2
        /// and percent.
        /// </summary>
        static Action<BinaryWriter> bdfReading(int number, int mode, string field1, string field2, (string, string)[] userData, (string, float, float)[] results) => writer =>
        {
            writer.Write(number); writer.Write(time.ToBinary()); writer.Write(12.5f);
            writer.Write(mode.ToString()); writer.Write(field1); writer.Write(field2); writer.Write(2); writer.Write("%");
            writer.Write(userData.Length);
            foreach (var (key, value) in userData) { writer.Write(key); writer.Write(value); }
            writer.Write(results.Length);
            foreach (var (name, value, error) in results) { writer.Write(name); writer.Write(value); writer.Write(error); }
        };

        [Fact]
        public void BdfFileIsReadIntoDeviceAndReadings()
        {
            // ALLOY2ALL_MODE yields ALLOY_INDUSTRIAL | TEST_RESULT. The underscores around
            // "_316L_" are stripped from the match, and "Pass" becomes POSITIVE. The "User Login"
            // field moves into Data as USER_LOGIN, leaving Lot as the only user entry.
            writeBdf(file, bdfReading(7, (int)Mode.ALLOY2ALL_MODE, "_316L_", "Pass",
                new[] { ("User Login", "anna"), ("Lot", "A-7") }, new[] { ("Fe", 70.1f, 0.3f), ("Cr", 18.2f, 0.2f) }));

            var bdf = new BdfFile(file);

            Assert.Equal(DeviceType.XL3, bdf.Device.DeviceType);
            var reading = Assert.Single(bdf.Readings);
            Assert.Equal(7, reading.Number);
            Assert.Equal(time, reading.TimeStamp);
            Assert.Equal("XL3-12345", reading.SerialNumber);
            Assert.Equal(Reading.ReadingType.DEVICE_READING, reading.Type);
            Assert.Equal(Reading.ReadingFlags.ALLOY_INDUSTRIAL | Reading.ReadingFlags.TEST_RESULT, reading.Flags);
            Assert.True(reading.Data.TryGetEntry(DataEntryId.MATCH_NAMES, 0, out var match));
            Assert.Equal("316L", match.Value);
            Assert.Equal(Reading.TestResult.POSITIVE, reading.Data[DataEntryId.TEST_RESULT].Value);
            Assert.Equal("anna", reading.Data[DataEntryId.USER_LOGIN].Value);
            Assert.Equal("A-7", reading.UserData.Single().Value);
            var fe = Assert.IsType<Reading.Result.StdDev>(reading.Results[0]);
            Assert.Equal(("Fe", 70.1f, 0.3f, 2, Unit.PERCENT), (fe.Name, fe.Value, fe.Error, fe.Sigma, fe.Unit));
        }

        [Fact]
        public void BdfAverageReadingAndDuplicateUserDataAndFailText()
        {
            // An AVERAGE field of "Avg of 3-5" makes a DEVICE_AVERAGE reading with start 3 and end
            // 5, and it is not kept as user data. The second Lot becomes "Lot (2)", "No Match"
            // counts zero matches, and "n.i.O." gives NEGATIVE.
            writeBdf(file, bdfReading(8, (int)Mode.ALLOY_PASS_FAIL, "No Match", "n.i.O.",
                new[] { ("AVERAGE", "Avg of 3-5"), ("Lot", "1"), ("Lot", "2") }, new (string, float, float)[0]));

            var reading = new BdfFile(file).Readings.Single();

            Assert.Equal(Reading.ReadingType.DEVICE_AVERAGE, reading.Type);
            Assert.Equal(3, reading.Data[DataEntryId.AVERAGE_READING_NUMBER_START].Value);
            Assert.Equal(5, reading.Data[DataEntryId.AVERAGE_READING_NUMBER_END].Value);
            Assert.Equal(new[] { "Lot", "Lot (2)" }, reading.UserData.Select(entry => entry.Id));
            Assert.Equal(0, reading.Data[DataEntryId.NUMBER_OF_MATCHES].Value);
            Assert.Equal(Reading.TestResult.NEGATIVE, reading.Data[DataEntryId.TEST_RESULT].Value);
        }

        [Fact]
        public void BdfCoatingSentinelsBecomeCoatingsResults()
        {
            // −2e9, −1e9 and +1e9 are not measurements: they map to INCOMPLETE, BURIED and
            // SATURATED, and their values become 0. The 4.2 result stays MEASURED_VALUE.
            writeBdf(file, bdfReading(9, (int)Mode.FILTER_USER_MODE, "", "",
                new (string, string)[0], new[] { ("Ni", -2.0e9f, 1f), ("Au", -1.0e9f, 1f), ("Sn", 1.0e9f, 1f), ("Cu", 4.2f, 0.1f) }));

            var results = new BdfFile(file).Readings.Single().Results;

            Assert.Equal(new[] { "INCOMPLETE", "BURIED", "SATURATED", "MEASURED_VALUE" },
                results.Select(result => result.Data[DataEntryId.XL23D_COATINGS_RESULT].Value.ToString()));
            Assert.Equal(new[] { 0f, 0f, 0f, 4.2f }, results.Select(result => result.Value));
        }

        [Fact]
        public void TruncatedBdfFileFailsWithThePath()
        {
            // The record ends right after a user data count of 1000, so the reader runs out of
            // bytes while reading entries that were never written.
            writeBdf(file, writer => { writer.Write(1); writer.Write(time.ToBinary()); writer.Write(1f); writer.Write("13"); writer.Write(""); writer.Write(""); writer.Write(2); writer.Write("%"); writer.Write(1000); });

            // The reader must wrap the failure in a plain Exception whose message names the file
            // and whose inner exception is InvalidDataException.
            var exception = Assert.Throws<Exception>(() => new BdfFile(file));

            Assert.Contains(file, exception.Message);
            Assert.IsType<InvalidDataException>(exception.InnerException);
        }

        [Fact]
        public void XbdfFileIsReadIntoDeviceAndReadings()
        {
            // The serial number is padded with spaces, and Match1 ends in an underscore. Zn has a
            // non-numeric value, and a second entry has a non-numeric ReadingNo. An image is
            // attached to reading 3.
            File.WriteAllText(file,
                "<Xbdf><Results>" +
                "<DeviceProperties FullSerialNumber=' 98765 ' Name='XL2 980 Plus' DeviceType='XL2' InstalledModes='1024' />" +
                "<ResultFileEntry ReadingNo='3' ReadingTime='2024-03-05T14:30:12' Duration='10.5' Mode='13' Unit='ppm' Sigma='2' Match1='Brass_' Match2='No Match'>" +
                "<UserEntries><UserEntry Name='Lot'> B1 </UserEntry></UserEntries>" +
                "<ElementResult Name='Cu' Value='600000' Err='900' /><ElementResult Name='Zn' Value='abc' />" +
                "</ResultFileEntry>" +
                "<ResultFileEntry ReadingNo='x' />" +
                "<ImageData><Image ReadingNo='3'>AQID</Image></ImageData>" +
                "</Results></Xbdf>");

            var xbdf = new XbdfFile(file);

            // DeviceType "XL2" with this device name is expected as XL2PLUS, and the serial number
            // is trimmed.
            Assert.Equal(DeviceType.XL2PLUS, xbdf.Device.DeviceType);
            Assert.Equal("98765", xbdf.Device.SerialNumber);
            // The entry with ReadingNo "x" is skipped instead of failing the whole file.
            var reading = Assert.Single(xbdf.Readings);
            Assert.Equal(3, reading.Number);
            Assert.Equal(time, reading.TimeStamp);
            Assert.Equal(10.5f, reading.Data[DataEntryId.XRF_REAL_TIME].Value);
            Assert.Equal(Reading.ReadingFlags.ALLOY_INDUSTRIAL, reading.Flags);
            // "No Match" in Match2 is not counted, so there is one match: "Brass" with its
            // trailing underscore removed.
            Assert.Equal(1, reading.Data[DataEntryId.NUMBER_OF_MATCHES].Value);
            Assert.True(reading.Data.TryGetEntry(DataEntryId.MATCH_NAMES, 0, out var match));
            Assert.Equal("Brass", match.Value);
            Assert.Equal("B1", reading.UserData["Lot"].Value);
            // The Zn result with value "abc" is dropped, leaving Cu, which takes the entry's ppm
            // unit.
            var cu = Assert.IsType<Reading.Result.StdDev>(Assert.Single(reading.Results));
            Assert.Equal(("Cu", 600000f, 900f, Unit.PPM), (cu.Name, cu.Value, cu.Error, cu.Unit));
            // The image text for ReadingNo 3 must come back as the bytes 1, 2, 3 in USER_IMAGE at
            // index 0.
            Assert.True(reading.AdditionalData.TryGetEntry(AdditionalDataEntryId.USER_IMAGE, 0, out var picture));
            Assert.Equal(new byte[] { 1, 2, 3 }, picture.Value);
        }

        // One XL3 reading record as XL23D.Reading decodes it: header of section offsets, time,
        // match, misc with result slots, spectra and user sections.
        static byte[] xl3Record(short number, Mode mode, string match1, (string Name, float Value, float Error, ResultStatus Status)[] results, (string, string)[] userFields)
        {
            // The header takes the first 48 bytes, the time section 124 and the match section 204.
            // The misc section has 68 bytes plus an 80-byte slot per result.
            const int time = 48, match = time + 124, misc = match + 204;
            // With one result and no user fields: spectra = 376 + 68 + 80 = 524, user = 528,
            // length = 532. The spectra section is left as four zero bytes.
            int spectra = misc + 68 + 80 * results.Length, user = spectra + 4, length = user + 4 + 64 * userFields.Length;
            var bytes = new byte[length];
            void put(int offset, byte[] value) => Array.Copy(value, 0, bytes, offset, value.Length);
            void text(int offset, string value) => put(offset, Encoding.ASCII.GetBytes(value));
            // The header holds the total length, the reading number as a short, the mode, and the
            // section offsets. The misc offset sits after the spectra offset.
            put(0, BitConverter.GetBytes(length));
            put(4, BitConverter.GetBytes(number));
            put(8, BitConverter.GetBytes((int)mode));
            put(12, BitConverter.GetBytes(time)); put(16, BitConverter.GetBytes(match)); put(20, BitConverter.GetBytes(spectra));
            put(24, BitConverter.GetBytes(misc)); put(28, BitConverter.GetBytes(user));
            put(time, new byte[] { 0x12, 0x30, 0x14, 0x05, 0x03, 0x03, 0x24, 0x20 });   // BCD: 12 s, 30 min, 14 h, 5.3., 2024
            // The decoding test expects the float at time + 16 as the live time of 10.
            put(time + 8, BitConverter.GetBytes(11f)); put(time + 16, BitConverter.GetBytes(10f));
            text(match + 96, match1);
            // The decoding test expects spot size 3 from this record.
            text(match + 160, "-3mm");
            // The result count and unit are single bytes, so at most 255 results fit.
            bytes[misc + 2] = (byte)results.Length;
            bytes[misc + 3] = (byte)XL23D.Unit.PERCENT;
            put(misc + 12, BitConverter.GetBytes((short)2));
            for (int i = 0; i < results.Length; i++)
            {
                // A name gets 8 bytes before the value at slot + 8, so a longer name would
                // overwrite the value. The error follows at + 12 and the status byte at + 24.
                int slot = misc + 68 + 80 * i;
                text(slot, results[i].Name);
                put(slot + 8, BitConverter.GetBytes(results[i].Value)); put(slot + 12, BitConverter.GetBytes(results[i].Error));
                bytes[slot + 24] = (byte)results[i].Status;
                put(slot + 32, BitConverter.GetBytes(123f));
            }
            // User fields are 64 bytes each after a four-byte count. The name starts at + 4 and
            // the value at + 36, so a name may use at most 32 bytes.
            put(user, BitConverter.GetBytes(userFields.Length));
            for (int i = 0; i < userFields.Length; i++)
            {
                text(user + 64 * i + 4, userFields[i].Item1);
                text(user + 64 * i + 36, userFields[i].Item2);
            }
            return bytes;
        }

        [Fact]
        public void NdtFileIsReadIntoDevicesAndReadings()
        {
            var record = xl3Record(42, Mode.ALLOYALL_MODE, "Ti Gr2", new[] { ("Ti", 99.1f, 0.4f, ResultStatus.NONE) }, new (string, string)[0]);
            // The reading block starts one byte past the device block: 1023 + 160 + 1 = 1184. The
            // record sits 48 bytes further on, at 1232.
            const int deviceStart = 1023, deviceLength = 160, readingStart = deviceStart + deviceLength + 1;
            var bytes = new byte[readingStart + 48 + record.Length];
            void put(int offset, byte[] value) => Array.Copy(value, 0, bytes, offset, value.Length);
            put(0, new byte[] { 0xBA, 0xFE, 0xD5, 0x46 });
            put(4, BitConverter.GetBytes((short)1));
            // The expected NdtVersion, with FileVersion taken from the float at offset 171.
            put(12, Encoding.ASCII.GetBytes("NDT 7.1"));
            put(73, BitConverter.GetBytes(1));
            put(171, BitConverter.GetBytes(2.5f));
            // The device block starts with its own length as a short.
            put(deviceStart, BitConverter.GetBytes((short)deviceLength));
            put(deviceStart + 5, BitConverter.GetBytes((short)3));
            put(deviceStart + 11, Encoding.ASCII.GetBytes("XL2-555"));
            put(deviceStart + 43, BitConverter.GetBytes((int)Detector.KETEK_30MM));
            put(deviceStart + 47, BitConverter.GetBytes(20240101));
            put(deviceStart + 55, Encoding.ASCII.GetBytes("CPU 9.1"));
            put(readingStart + 10, BitConverter.GetBytes(3));
            put(readingStart + 48, record);
            File.WriteAllBytes(file, bytes);

            var ndt = new NdtFile(file);

            Assert.Equal(("NDT 7.1", 2.5f), (ndt.NdtVersion, ndt.FileVersion));
            var device = Assert.Single(ndt.Devices);
            Assert.Equal(("XL2-555", DeviceType.XL2PLUS), (device.SerialNumber, device.DeviceType));
            var reading = Assert.Single(ndt.Readings);
            // The number 42 comes from the record, while the serial number and device type come
            // from the device block.
            Assert.Equal((42, "XL2-555", DeviceType.XL2PLUS), (reading.Number, reading.SerialNumber, reading.DeviceType));
            // The CPU text of the device block ends up in the reading's data.
            Assert.Equal("CPU 9.1", reading.Data[DataEntryId.XL23D_CPU_VERSION].Value);
            Assert.Equal("Ti", reading.Results.Single().Name);

            // The first four bytes identify the file; clearing one must make NdtFile throw
            // IOException.
            bytes[0] = 0;
            File.WriteAllBytes(file, bytes);
            Assert.Throws<IOException>(() => new NdtFile(file));
        }

        [Fact]
        public void DeviceRecordIsDecodedIntoAGeneralizedReading()
        {
            // Pb carries the POSITIVE status, and Lot appears twice.
            var record = new XL23D.Reading(xl3Record(42, Mode.ALLOYALL_MODE, "Ti Gr2",
                new[] { ("Ti", 99.1f, 0.4f, ResultStatus.NONE), ("Pb", 0.02f, 0.01f, ResultStatus.POSITIVE) }, new[] { ("Lot", "C3"), ("Lot", "C4") }));
            var device = new Device("XL3-777", DeviceType.XL3, new DataCollection<DataEntry, DataEntryId>());

            // The serial number and device type come from the Device passed in, not from the
            // record.
            var reading = record.GetGeneralisedReading(device);

            Assert.Equal(42, reading.Number);
            Assert.Equal(time, reading.TimeStamp);
            Assert.Equal(("XL3-777", DeviceType.XL3, ReadingSource.DEVICE), (reading.SerialNumber, reading.DeviceType, reading.Source));
            Assert.Equal(Reading.ReadingFlags.ALLOY_INDUSTRIAL, reading.Flags);
            // Spot size 3 comes from the "-3mm" text and live time 10 from the float at time + 16.
            Assert.Equal(3, reading.Data[DataEntryId.XL23D_SPOT_SIZE].Value);
            Assert.Equal(10f, reading.Data[DataEntryId.XRF_LIVE_TIME].Value);
            Assert.Equal(new[] { "Ti", "Pb" }, reading.Results.Select(result => result.Name));
            // The single unit byte in the misc section applies to every result.
            Assert.All(reading.Results, result => Assert.Equal(Unit.PERCENT, result.Unit));
            // A slot's status ends up in that result's own Data as TEST_RESULT.
            Assert.Equal(Reading.TestResult.POSITIVE, reading.Results[1].Data[DataEntryId.TEST_RESULT].Value);
            // A repeated user field name gets a counter, as in the bdf reader.
            Assert.Equal(new[] { "Lot", "Lot (2)" }, reading.UserData.Select(entry => entry.Id));
        }
    }
}
