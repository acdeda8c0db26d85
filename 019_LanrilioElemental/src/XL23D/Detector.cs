namespace Lanrilio.Elemental.XL23D
{
    /// <summary>
    /// Represents a detector type.
    /// </summary>
    /// <remarks>
    /// Do not change this enum!
    /// It is stored on external devices and is identified by its enum value!
    /// </remarks>
    public enum Detector : int
    {
        /// <summary>
        /// Values are single bits, 1, 2, 4 and up, so a set of detectors fits in one integer; 128
        /// is never assigned.
        /// </summary>
        AMPTEK_BASP = 1,

        MOXTEK_SI_PIN = 2,

        // deprecated, but still supported by the used library
        AMPTEK_6MM = 4,

        // deprecated, but still supported by the used library
        AMPTEK_DUAL = 8,

        // deprecated, but still supported by the used library
        AMPTEK_13MM = 16,

        AMPTEK_SDD = 32,

        // deprecated, but still supported by the used library
        LADD = 64,

        // deprecated, but still supported by the used library
        KETEK_30MM = 256
    }
}
