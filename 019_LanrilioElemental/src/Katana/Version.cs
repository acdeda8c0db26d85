namespace Lanrilio.Elemental.Katana
{
    /// <summary>
    /// Every different firmware version has its own peculiarities.
    /// </summary>
    public enum Version
    {
        /// <summary>
        /// V152 is 152, so ordering or comparing these values numerically places it after V18,
        /// not between V15 and V16.
        /// </summary>
        V14 = 14,
        V15 = 15,
        V152 = 152,
        V16 = 16,
        V17 = 17,
        V18 = 18
    }
}
