/*
 * Choices of baseline removal, with implicit values only.
 */
namespace Lanrilio.Elemental.Katana
{
    public enum BaselineRemovalMethod
    {
        /// <summary>
        /// Being first, NOT_SPECIFIED is 0 and so the default value.
        /// </summary>
        NOT_SPECIFIED,
        EWMA,
        MODEL_FREE_MINIMUM
    }
}
