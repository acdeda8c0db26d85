namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Model
{
    /// <summary>
    /// Spot sizes of an XL23D reading (XL23D_SPOT_SIZE, in mm) that are not shown as a size.
    /// </summary>
    public enum BeamSpotsize
    {
        /// <summary>
        /// No fixed spot size: the analyser chose it.
        /// </summary>
        Auto = 0
    }
}
