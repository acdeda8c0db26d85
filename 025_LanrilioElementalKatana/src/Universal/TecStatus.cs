/*
 * Holds a read-only snapshot of TEC readiness, over-temperature flag, set point and measured
 * temperature, and renders it as a one-line message.
 */
namespace Lanrilio.Elemental.Katana.Universal
{
    public class TecStatus
    {
        public TecStatus(bool isReady, bool isOvertemp, float setPoint, float temperature)
        {
            this.IsReady = isReady;
            this.IsOvertemp = isOvertemp;
            this.SetPoint = setPoint;
            this.Temperature = temperature;
        }

        public bool IsReady { get; }

        public bool IsOvertemp { get; }

        public float SetPoint { get; }

        public float Temperature { get; }

        /// <summary>
        /// The two flags select one of four messages; only the ready and not-over-temperature case
        /// leaves out the set point. For example, IsReady false with IsOvertemp false skips all
        /// three checks and reports NOT READY with both temperatures.
        /// </summary>
        public override string ToString()
        {
            if (this.IsReady && !this.IsOvertemp)
            {
                return $"Ready to test, TEC is at {this.Temperature} °C.";
            }

            if (!this.IsReady && this.IsOvertemp)
            {
                return $"OVERTEMP, NOT READY, TEC is at {this.Temperature} °C, " +
                       $"should be {this.SetPoint} °C.";
            }

            if (this.IsReady && this.IsOvertemp)
            {
                return $"TEMPERATUR TOO HIGH but ready to test, " +
                       $"TEC is at {this.Temperature} °C, " +
                       $"should be {this.SetPoint} °C.";
            }

            return $"NOT READY but temperature ok, " +
                   $"TEC is at {this.Temperature} °C, " +
                   $"should be {this.SetPoint} °C.";
        }
    }
}
