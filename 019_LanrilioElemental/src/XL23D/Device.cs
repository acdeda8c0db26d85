/*
 * Decodes a fixed binary device-information block into typed properties, each read from a fixed
 * byte offset. It exposes them directly and as a Generalized.Device whose data entries pair an
 * entry id with a value and an index. The device type is derived on each access from the serial
 * number and detector rather than stored, and the stripped serial is likewise recomputed from
 * SerialNumber. Strings come from Converters.BytesToString, so each one stops at its first zero
 * byte.
 */
using System;
using Lanrilio.Elemental.Generalized.Data;
using NLog;

namespace Lanrilio.Elemental.XL23D
{
    public class Device : Generalized.IDevice
    {
        public string SerialNumber { get; private set; }

        public Detector Detector { get; private set; }

        public float DetectorBias { get; private set; }
               
        public float DetectorTemperature { get; private set; }

        public float[] ShapingTimes { get; private set; }

        public int[] SourceDates { get; private set; }

        public Feature Features { get; private set; }

        public CalibrationMode CalibrationMode { get; private set; }

        public int MinimumCounts { get; private set; }

        public Source DefaultSource { get; private set; }

        public Mode DefaultMode { get; private set; }

        public Source LoadedSources { get; private set; }

        public byte BlinkFrequency { get; private set; }

        public byte BeepTime { get; private set; }

        public Option Options { get; private set; }

        public string ModelNumber { get; private set; }

        public string ItemNumber { get; private set; }

        public string CpuVersion { get; private set; }

        public string LibraryVersion { get; private set; }

        public string FpgaVersion { get; private set; }
        
        /// <summary>
        /// Substrings are checked in a fixed order, so a serial containing both XL2 and DXL, such
        /// as one starting DXL2, is reported as XL2, or as XL2PLUS with the KETEK_30MM detector.
        /// DXL is reached only when neither XL2 nor XL3 appears anywhere in the serial.
        /// </summary>
        public DeviceType DeviceType
        {
            get
            {
                if (SerialNumber.Contains("XL2"))
                {
                    if (Detector == Detector.KETEK_30MM)
                    {
                        return DeviceType.XL2PLUS;
                    }
                    return DeviceType.XL2;
                }

                if (SerialNumber.Contains("XL3"))
                {
                    return DeviceType.XL3;
                }

                if (SerialNumber.Contains("DXL"))
                {
                    return DeviceType.DXL;
                }

                return DeviceType.UNKNOWN;
            }
        }

        /// <summary>
        /// Returns the text after the first hyphen, so XL3-12345 becomes 12345. With no hyphen,
        /// IndexOf gives -1 and Substring(0) returns the whole serial.
        /// </summary>
        public string StrippedSerialNumber => stripSerialNumberXL23D();

        /// <summary>
        /// Size of the device-information block; the constructor reads fields only as far as offset
        /// 315.
        /// </summary>
        public const int DEVICE_INFO_SIZE = 331;

		/// <summary>
		/// BitConverter follows machine byte order, so multi-byte fields are decoded in the running
		/// machine's order. Offsets 90-91 and 160-299 are not read. A buffer shorter than 315 bytes
		/// makes BitConverter or the string copy throw.
		/// </summary>
		public Device(byte[] bytes)
		{
            // The arrays are created first because the indexed assignments below fill them in
            // place. ToString and GetGeneralizedDeviceInfo rely on exactly two shaping times and
            // three source dates.
            ShapingTimes = new float[2];
            SourceDates = new int[3];

            SerialNumber = Converters.BytesToString(bytes, 0, 32);
            // Enum fields are stored as 32-bit integers and cast directly, so values outside the
            // enum's named members pass through unchecked.
            Detector = (Detector)BitConverter.ToInt32(bytes, 32);
            DetectorBias = BitConverter.ToSingle(bytes, 36);
            DetectorTemperature = BitConverter.ToSingle(bytes, 40);
            ShapingTimes[0] = BitConverter.ToSingle(bytes, 44);
            ShapingTimes[1] = BitConverter.ToSingle(bytes, 48);
            // Source dates are kept as raw 32-bit integers here, not converted to DateTime.
            SourceDates[0] = BitConverter.ToInt32(bytes, 52);
            SourceDates[1] = BitConverter.ToInt32(bytes, 56);
            SourceDates[2] = BitConverter.ToInt32(bytes, 60);
            Features = (Feature)BitConverter.ToInt32(bytes, 64);
            CalibrationMode = (CalibrationMode)BitConverter.ToInt32(bytes, 68);
            MinimumCounts = BitConverter.ToInt32(bytes, 72);
            DefaultSource = (Source)BitConverter.ToInt32(bytes, 76);
            DefaultMode = (Mode)BitConverter.ToInt32(bytes, 80);
            LoadedSources = (Source)BitConverter.ToInt32(bytes, 84);
            // Blink frequency and beep time are single bytes at 88 and 89; Options resumes at the
            // next 4-byte boundary, 92.
            BlinkFrequency = bytes[88];
            BeepTime = bytes[89];
            Options = (Option)BitConverter.ToInt32(bytes, 92);
            ModelNumber = Converters.BytesToString(bytes, 96, 32);
            ItemNumber = Converters.BytesToString(bytes, 128, 32);
            // The three version fields are five bytes each, adjacent at offsets 300, 305 and 310.
            CpuVersion = Converters.BytesToString(bytes, 300, 5);
            LibraryVersion = Converters.BytesToString(bytes, 305, 5);
            FpgaVersion = Converters.BytesToString(bytes, 310, 5);
        }

        public bool IsVersion8
        {
            get
            {
                // True only when the CPU version string is exactly HH-X, compared ordinally and
                // case-sensitively; a null version yields false.
                return CpuVersion?.Equals("HH-X") ?? false;
            }
        }

        /// <summary>
        /// Each scalar property becomes one entry with index -1. Array elements share one entry id
        /// and carry their array position as the index, so shaping times use indices 0 and 1 and
        /// source dates 0 to 2.
        /// </summary>
        public Generalized.Device GetGeneralizedDeviceInfo()
		{
            return new Generalized.Device(
                SerialNumber,
                DeviceType,
                new DataCollection<DataEntry, DataEntryId>
                {
                    new DataEntry(DataEntryId.XL23D_DETECTOR, Detector, -1),
                    new DataEntry(DataEntryId.XL23D_DETECTOR_BIAS, DetectorBias, -1),
                    new DataEntry(DataEntryId.XL23D_DETECTOR_TEMPERATURE, DetectorTemperature, -1),
                    new DataEntry(DataEntryId.XL23D_SHAPING_TIMES, ShapingTimes[0], 0),
                    new DataEntry(DataEntryId.XL23D_SHAPING_TIMES, ShapingTimes[1], 1),
                    new DataEntry(DataEntryId.XL23D_SOURCE_DATES, SourceDates[0], 0),
                    new DataEntry(DataEntryId.XL23D_SOURCE_DATES, SourceDates[1], 1),
                    new DataEntry(DataEntryId.XL23D_SOURCE_DATES, SourceDates[2], 2),
                    new DataEntry(DataEntryId.XL23D_FEATURES, Features, -1),
                    new DataEntry(DataEntryId.XL23D_CALIBRATION_MODE, CalibrationMode, -1),
                    new DataEntry(DataEntryId.XL23D_MINIMUM_COUNTS, MinimumCounts, -1),
                    new DataEntry(DataEntryId.XL23D_DEFAULT_SOURCE, DefaultSource, -1),
                    new DataEntry(DataEntryId.XL23D_DEFAULT_MODE, DefaultMode, -1),
                    new DataEntry(DataEntryId.XL23D_LOADED_SOURCES, LoadedSources, -1),
                    new DataEntry(DataEntryId.XL23D_BLINK_FREQUENCY, BlinkFrequency, -1),
                    new DataEntry(DataEntryId.XL23D_BEEP_TIME, BeepTime, -1),
                    new DataEntry(DataEntryId.XL23D_OPTIONS, Options, -1),
                    new DataEntry(DataEntryId.XL23D_MODEL_NUMBER, ModelNumber, -1),
                    new DataEntry(DataEntryId.XL23D_ITEM_NUMBER, ItemNumber, -1),
                    new DataEntry(DataEntryId.XL23D_CPU_VERSION, CpuVersion, -1),
                    new DataEntry(DataEntryId.XL23D_LIBRARY_VERSION, LibraryVersion, -1),
                    new DataEntry(DataEntryId.XL23D_FPGA_VERSION, FpgaVersion, -1)
                },
                null);
        }

        /// <summary>
        /// Builds the same entries as the parameterless overload, except that the CPU, library and
        /// FPGA version entries take their values from softwareVersions instead of the strings
        /// parsed from the block.
        /// </summary>
        public Generalized.Device GetGeneralizedDeviceInfo(SoftwareVersions softwareVersions)
        {
            return new Generalized.Device(
                SerialNumber,
                DeviceType,
                new DataCollection<DataEntry, DataEntryId>
                {
                    new DataEntry(DataEntryId.XL23D_DETECTOR, Detector, -1),
                    new DataEntry(DataEntryId.XL23D_DETECTOR_BIAS, DetectorBias, -1),
                    new DataEntry(DataEntryId.XL23D_DETECTOR_TEMPERATURE, DetectorTemperature, -1),
                    new DataEntry(DataEntryId.XL23D_SHAPING_TIMES, ShapingTimes[0], 0),
                    new DataEntry(DataEntryId.XL23D_SHAPING_TIMES, ShapingTimes[1], 1),
                    new DataEntry(DataEntryId.XL23D_SOURCE_DATES, SourceDates[0], 0),
                    new DataEntry(DataEntryId.XL23D_SOURCE_DATES, SourceDates[1], 1),
                    new DataEntry(DataEntryId.XL23D_SOURCE_DATES, SourceDates[2], 2),
                    new DataEntry(DataEntryId.XL23D_FEATURES, Features, -1),
                    new DataEntry(DataEntryId.XL23D_CALIBRATION_MODE, CalibrationMode, -1),
                    new DataEntry(DataEntryId.XL23D_MINIMUM_COUNTS, MinimumCounts, -1),
                    new DataEntry(DataEntryId.XL23D_DEFAULT_SOURCE, DefaultSource, -1),
                    new DataEntry(DataEntryId.XL23D_DEFAULT_MODE, DefaultMode, -1),
                    new DataEntry(DataEntryId.XL23D_LOADED_SOURCES, LoadedSources, -1),
                    new DataEntry(DataEntryId.XL23D_BLINK_FREQUENCY, BlinkFrequency, -1),
                    new DataEntry(DataEntryId.XL23D_BEEP_TIME, BeepTime, -1),
                    new DataEntry(DataEntryId.XL23D_OPTIONS, Options, -1),
                    new DataEntry(DataEntryId.XL23D_MODEL_NUMBER, ModelNumber, -1),
                    new DataEntry(DataEntryId.XL23D_ITEM_NUMBER, ItemNumber, -1),
                    new DataEntry(DataEntryId.XL23D_CPU_VERSION, softwareVersions.Cpu, -1),
                    new DataEntry(DataEntryId.XL23D_LIBRARY_VERSION, softwareVersions.Library, -1),
                    new DataEntry(DataEntryId.XL23D_FPGA_VERSION, softwareVersions.Fpga, -1)
                },
                null);
        }

		/// <summary>
		/// Produces one labelled line per property, each ending with a line break; the array
		/// properties are printed element by element.
		/// </summary>
		public override string ToString()
		{
            var output = new System.Text.StringBuilder();

            output.AppendFormat("Serial: {0}", SerialNumber);
            output.AppendLine();
            output.AppendFormat("Detector: {0}", Detector.ToString());
            output.AppendLine();
            output.AppendFormat("Detector bias: {0}", DetectorBias);
            output.AppendLine();
            output.AppendFormat("Detector Temperature: {0}", DetectorTemperature);
            output.AppendLine();
            output.AppendFormat("Features: {0}", Features);
            output.AppendLine();
            output.AppendFormat("Default mode: {0}", DefaultMode);
            output.AppendLine();
            output.AppendFormat("Options: {0}", Options);
            output.AppendLine();
            output.AppendFormat("Shaping times: {0}, {1}", ShapingTimes[0], ShapingTimes[1]);
            output.AppendLine();
            output.AppendFormat("Source dates: {0}, {1}, {2}", SourceDates[0], SourceDates[1], SourceDates[2]);
            output.AppendLine();
            output.AppendFormat("Loaded sources: {0}", LoadedSources);
            output.AppendLine();
            output.AppendFormat("Default source: {0}", DefaultSource);
            output.AppendLine();
            output.AppendFormat("Minimum counts: {0}", MinimumCounts);
            output.AppendLine();
            output.AppendFormat("Calibration mode: {0}", CalibrationMode);
            output.AppendLine();
            output.AppendFormat("Blink frequency: {0}, beep time: {1}", BlinkFrequency, BeepTime);
            output.AppendLine();
            output.AppendFormat("Model number: {0}", ModelNumber);
            output.AppendLine();
            output.AppendFormat("Item number: {0}", ItemNumber);
            output.AppendLine();
            output.AppendFormat("Cpu version: {0}", CpuVersion);
            output.AppendLine();
            output.AppendFormat("Library version: {0}", LibraryVersion);
            output.AppendLine();
            output.AppendFormat("Fpga version: {0}", FpgaVersion);
            output.AppendLine();

            return output.ToString();
        }

        /// <summary>
        /// IndexOf plus one is at most the string length, so Substring never runs past the end. The
        /// catch logs the exception and returns SerialNumber unchanged.
        /// </summary>
        private string stripSerialNumberXL23D()
        {
            try
            {
                return SerialNumber.Substring(SerialNumber.IndexOf("-") + 1);
            }
            catch (System.Exception ex)
            {
                logger.Error(ex, $"Unable to strip serial number '{SerialNumber ?? "NONE"}', falling back to full serial.");
                return SerialNumber;
            }
        }

        /// <summary>
        /// Shared NLog logger for the class, used only when stripping the serial number fails.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();
    }
}
