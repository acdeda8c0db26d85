/*
 * Collects optional configuration values under a serial number. The constructor sets only
 * SerialNumber; every other property starts null and can be assigned only by code in the same
 * assembly, because all setters are internal.
 */
namespace Lanrilio.Elemental.Katana.Universal
{
    public class Settings
    {
        public Settings(string serialNumber)
        {
            this.SerialNumber = serialNumber;
        }

        public string SerialNumber { get; internal set; }
        public string UniqueId { get; internal set; }
        /// <summary>
        /// Nullable value types keep a value that was never assigned as null, distinct from a real
        /// zero or false.
        /// </summary>
        public float? LaserCurrent { get; internal set; }
        public float? LaserCurrentConversion { get; internal set; }
        public float? TecSetPoint { get; internal set; }
        public float? LaserDelay { get; internal set; }
        public string ActiveNamingStandard { get; internal set; }
        public float? IntegrationTime { get; internal set; }
        public int? NumberOfAverages { get; internal set; }
        public bool? DarkCorrection { get; internal set; }
        public string UserTag { get; internal set; }
        public string ActiveCalFactorGroup { get; internal set; }
        public float? LaserPulseFrequency { get; internal set; }
        public float? DrillDownFrequency { get; internal set; }
        public float? LaserPulseDuration { get; internal set; }
        public float? NoSampleThreshold { get; internal set; }
        public bool? BackgroundCorrectionEnabled { get; internal set; }
    }
}
