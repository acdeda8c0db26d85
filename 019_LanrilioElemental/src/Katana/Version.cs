namespace Lanrilio.Elemental.Katana
{
    /// <summary>
    /// Every different firmware version has its own peculiarities.
    /// </summary>
    public enum Version
    {
        /// <summary>
        /// V_152 is 152, so ordering or comparing these values numerically places it after V_18,
        /// not between V_15 and V_16.
        /// </summary>
        V_14 = 14,
        V_15 = 15,
        V_152 = 152,
        V_16 = 16,
        V_17 = 17,
        V_18 = 18
    }
}
