/*
 * Five ordering choices, numbered zero to four in declaration order.
 */
namespace Lanrilio.Elemental.Report.TableReport
{
    public enum ElementOrder
    {
        DEVICE,
        ALPHABET,
        ELEMENT_NUMBER,
        CONTENT,
        CUSTOM
    }
}
