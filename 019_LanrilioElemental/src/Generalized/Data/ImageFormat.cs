namespace Lanrilio.Elemental.Generalized.Data
{
    /// <summary>
    /// All supported image formats.
    /// See https://en.wikipedia.org/wiki/Magic_number_(programming)#Magic_numbers_in_files for more info.
    /// </summary>
    public enum ImageFormat : int
    {
        /// <summary>
        /// UNKNOWN is zero, so a default or unset format reads as unknown rather than JPEG.
        /// </summary>
        UNKNOWN = 0,

        JPEG = 1,
        PNG = 2,
        BMP = 3,
        /// <summary>
        /// The two GIF versions and the two TIFF byte orders have separate values because their
        /// file headers differ.
        /// </summary>
        GIF87a = 4,
        GIF89a = 5,
        TIFF_LE = 6,
        TIFF_BE = 7,
    }
}
