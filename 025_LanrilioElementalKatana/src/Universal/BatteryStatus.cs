namespace Lanrilio.Elemental.Katana.Universal
{
    public class BatteryStatus
    {
        public BatteryStatus(decimal batteryLife, bool isCharging, bool batteryPresent, bool acPresent)
        {
            this.BatteryLife = batteryLife;
            this.IsCharging = isCharging;
            this.BatteryPresent = batteryPresent;
            this.AcPresent = acPresent;
        }

        /// <summary>
        /// Remaining battery life in percent.
        /// </summary>
        public decimal BatteryLife { get; }
        
        /// <summary>
        /// True if the battery is charging.
        /// </summary>
        public bool IsCharging { get; }
        
        /// <summary>
        /// True if a battery is present.
        /// </summary>
        public bool BatteryPresent { get; }
        
        /// <summary>
        /// True if external power is connected.
        /// </summary>
        public bool AcPresent { get; }

        public override string ToString()
        {
            if (this.BatteryPresent)
            {
                return $"{(this.IsCharging ? "Charging" : "Draining")}, at {this.BatteryLife}%";
            }
            if (this.AcPresent)
            {
                return $"External power connected, no battery.";
            }

            return $"No battery, no external power, must be magic.";
        }
    }
}
