/*
 * Declares two enumerations: three balance modes and five element orderings.
 */
namespace Lanrilio.Elemental.Report.SingleReport
{
    public enum BalanceMode{ SHOW, HIDE, BOTTOM }

    public enum ElementOrder { DEVICE, ALPHABET, ELEMENT_NUMBER, CONTENT, CUSTOM }
}
