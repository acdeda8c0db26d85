using Lanrilio.Elemental.Extentions;
using Lanrilio.Elemental.Generalized.Data;
using System.Text;

namespace Lanrilio.Elemental.Katana
{
    /// <summary>
    /// Represents a Katana device and its settings.
    /// </summary>
    public class Device : Generalized.IDevice
    {
        /// <summary>
        /// Initializes the Device class.
        /// </summary>
        /// <param name="serialNumber">Serial Number of the analyzer</param>
        public Device(string serialNumber)
        {
            // Baseline method and device type start as "not specified" and "unknown"; all nullable
            // settings start null.
            SerialNumber = serialNumber;
            BaselineRemovalMethod = BaselineRemovalMethod.NOT_SPECIFIED;
            DeviceType            = DeviceType.UNKNOWN;
        }

        /// <summary>
        /// Serial Number
        /// 
        /// default: FL01044
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// Unique Id
        /// 
        /// Default: FL01044
        /// </summary>
        public string UniqueId { get; set; }

        /// <summary>
        /// Laser Current
        /// 
        /// Default: 6A
        /// </summary>
        public float? LaserCurrent { get; set; }

        /// <summary>
        /// Khz -> A factor
        /// 
        /// Default: 10151
        /// </summary>
        public float? LaserCurrentConversion { get; set; }

        /// <summary>
        /// Temperature Setpoint
        /// 
        /// Default: 65
        /// </summary>
        public float? TecSetPoint { get; set; }

        /// <summary>
        /// Laser Delay
        /// 
        /// Default: 800
        /// </summary>
        public float? LaserDelay { get; set; }

        /// <summary>
        /// Active Naming Standard
        /// 
        /// Default: SIBA
        /// </summary>
        public string ActiveNamingStandard { get; set; }

        /// <summary>
        /// Integration Time
        /// 
        /// Default: 3ms
        /// </summary>
        public float? IntegrationTime { get; set; }

        /// <summary>
        /// Number of Averages
        /// 
        /// Default: 25
        /// </summary>
        public int? NumberOfAverages { get; set; }

        /// <summary>
        /// Enabled dark correction?
        /// 
        /// Default: true/false
        /// </summary>
        public bool? DarkCorrection { get; set; }

        /// <summary>
        /// User Tag
        /// 
        /// Default: PC Test
        /// </summary>
        public string UserTag { get; set; }

        /// <summary>
        /// Active cal factor group
        /// 
        /// Default: PC-Test
        /// </summary>
        public string ActiveCalFactorGroup { get; set; }

        /// <summary>
        /// Frequency at which the laser pulses.
        /// </summary>
        public float? LaserPulseFrequency { get; set; }

        /// <summary>
        /// The laser frequency.
        /// </summary>
        public float? DrillDownFrequency { get; set; }

        /// <summary>
        /// Duration of a single laser pulse.
        /// </summary>
        public float? LaserPulseDuration { get; set; }

        /// <summary>
        /// The intensity threshold which counts any value below as basically dark measurement.
        /// </summary>
        public float? NoSampleThreshold { get; set; }

        /// <summary>
        /// Is a background correction provided or not.
        /// </summary>
        public bool? BackgroundCorrectionEnabled { get; set; }

        /// <summary>
        /// Is this a LIBS or XRF device?
        /// </summary>
        public DeviceType DeviceType { get; set; }

        /// <summary>
        /// The method used to reduce the baseline.
        /// </summary>
        public BaselineRemovalMethod BaselineRemovalMethod { get; set; }

        /// <summary>
        /// Returns the generalized version of the device.
        /// </summary>
        /// <returns>A generalized device.</returns>
        public Generalized.Device GetGeneralizedDeviceInfo()
        {
            var data = new DataCollection<DataEntry, DataEntryId>();
            // Only settings that were set are exported, so a generalized device carries no entries
            // for unknown values.
            if (UniqueId != null)
            {
                data.Add(new DataEntry(DataEntryId.KATANA_UNIQUE_ID, UniqueId));
            }
            if (LaserCurrent != null)
            {
                data.Add(new DataEntry(DataEntryId.KATANA_LASER_CURRENT, LaserCurrent));
            }
            if (LaserCurrentConversion != null)
            {
                data.Add(new DataEntry(DataEntryId.KATANA_LASER_CURRENT_CONVERSION, LaserCurrentConversion));
            }
            if (TecSetPoint != null)
            {
                data.Add(new DataEntry(DataEntryId.KATANA_TEC_SET_POINT, TecSetPoint));
            }
            if (LaserDelay != null)
            {
                data.Add(new DataEntry(DataEntryId.KATANA_LASER_DELAY, LaserDelay));
            }
            if (ActiveNamingStandard != null)
            {
                data.Add(new DataEntry(DataEntryId.KATANA_ACTIVE_NAMING_STANDARD, ActiveNamingStandard));
            }
            if (IntegrationTime != null)
            {
                data.Add(new DataEntry(DataEntryId.KATANA_INTEGRATION_TIME, IntegrationTime));
            }
            if (NumberOfAverages != null)
            {
                data.Add(new DataEntry(DataEntryId.KATANA_NUM_AVERAGES, NumberOfAverages));
            }
            if (DarkCorrection != null)
            {
                data.Add(new DataEntry(DataEntryId.KATANA_DARK_CORRECTION, DarkCorrection));
            }
            if (UserTag != null)
            {
                data.Add(new DataEntry(DataEntryId.KATANA_USER_TAG, UserTag));
            }
            if (ActiveCalFactorGroup != null)
            {
                data.Add(new DataEntry(DataEntryId.KATANA_ACTIVE_CAL_FACTOR_GROUP, ActiveCalFactorGroup));
            }
            if (LaserPulseFrequency != null)
            {
                data.Add(new DataEntry(DataEntryId.KATANA_LASER_PULSE_FREQUENCY, LaserPulseFrequency));
            }
            if (DrillDownFrequency != null)
            {
                data.Add(new DataEntry(DataEntryId.KATANA_DRILLDOWN_FREQUENCY, DrillDownFrequency));
            }
            if (LaserPulseDuration != null)
            {
                // The pulse duration is stored under the laser pump pulse duration id.
                data.Add(new DataEntry(DataEntryId.KATANA_LASER_PUMP_PULSE_DURATION, LaserPulseDuration));
            }
            if (NoSampleThreshold != null)
            {
                data.Add(new DataEntry(DataEntryId.KATANA_NO_SAMPLE_THRESHOLD, NoSampleThreshold));
            }
            if (BackgroundCorrectionEnabled != null)
            {
                data.Add(new DataEntry(DataEntryId.KATANA_BACKGROUND_CORRECTION_ENABLED, BackgroundCorrectionEnabled));
            }
            // BaselineRemovalMethod is not nullable, so NOT_SPECIFIED acts as the "unset" marker
            // here.
            if (BaselineRemovalMethod != BaselineRemovalMethod.NOT_SPECIFIED)
            {
                data.Add(new DataEntry(DataEntryId.KATANA_BASELINE_REMOVAL_METHOD, BaselineRemovalMethod));
            }

            // The additional data collection is always new and empty.
            return new Generalized.Device(SerialNumber, DeviceType, data, new DataCollection<Generalized.Data.AdditionalDataEntry, Generalized.Data.AdditionalDataEntryId>());
        }

        /// <summary>
        /// Returns device information as a string.
        /// </summary>
        /// <returns>A human readable string.</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendFormat("Serial: {0}", SerialNumber);
            sb.AppendLine();
            return sb.ToString();
        }
    }
}
