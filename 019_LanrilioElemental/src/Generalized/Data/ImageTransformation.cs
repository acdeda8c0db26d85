/*
 * Lists image rotations and flips with explicit integer codes, so stored or compared values stay
 * fixed even if members are reordered.
 */
namespace Lanrilio.Elemental.Generalized.Data
{
    /// <summary>
    /// All supported image transformations.
    /// See https://msdn.microsoft.com/en-us/library/system.drawing.rotatefliptype.aspx for more info.
    /// </summary>
    public enum ImageTransformation : int
    {
        NONE = 0,

        ROTATE_90 = 1,
        ROTATE_180 = 2,
        ROTATE_270 = 3,
        FLIP_HORIZONTAL = 4,
        FLIP_VERTICAL = 5,
        FLIP_HORIZONTAL_VERTICAL = 6,
        ROTATE_90_FLIP_HORIZONTAL = 7,
        ROTATE_180_FLIP_HORIZONTAL = 8,
        ROTATE_270_FLIP_HORIZONTAL = 9,

        /// <summary>
        /// Codes 10 to 15 pair each rotation with a vertical or combined flip, continuing without
        /// gaps after 9.
        /// </summary>
        ROTATE_90_FLIP_VERTICAL = 10,
        ROTATE_180_FLIP_VERTICAL = 11,
        ROTATE_270_FLIP_VERTICAL = 12,
        ROTATE_90_FLIP_HORIZONTAL_VERTICAL = 13,
        ROTATE_180_FLIP_HORIZONTAL_VERTICAL = 14,
        ROTATE_270_FLIP_HORIZONTAL_VERTICAL = 15,
    }
}
