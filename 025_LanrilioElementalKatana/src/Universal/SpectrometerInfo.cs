/*
 * Holds a pixel count, -1 until a caller sets it.
 */
namespace Lanrilio.Elemental.Katana.Universal
{
    public class SpectrometerInfo
    {
        public SpectrometerInfo()
        {
            this.NumberOfPixels = -1;
        }

        public int NumberOfPixels { get; set; }
    }
}
