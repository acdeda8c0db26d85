namespace Lanrilio.Elemental.XL23D
{
    /// <summary>
    /// Represents a calibration mode.
    /// </summary>
    /// <remarks>
    /// Do not change this enum!
    /// It is stored on external devices and is identified by it's enum value!
    /// </remarks>
    public enum CalibrationMode : int
    {
        /// <summary>
        /// Each mode is a distinct power of two, from 1 up to 64, and the values are persisted on
        /// devices.
        /// </summary>
        AM_CAL = 1,
        NI_CAL = 2,
        W_CAL = 4,
        SINGLE_CAL = 8,
        EXT_CAL = 16,
        AG_CAL = 32,
        FE_CAL = 64,
    }
}
