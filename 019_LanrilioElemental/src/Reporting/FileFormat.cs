namespace Lanrilio.Elemental.Reporting
{
    /// <summary>
    /// All supported file formats.
    /// </summary>
    public enum FileFormat : int
    {
        /// <summary>
        /// UNKNOWN is zero, so a default value does not claim to be PDF.
        /// </summary>
        UNKNOWN = 0,

        PDF = 1,
    }
}
