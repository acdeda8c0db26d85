/*
 * Sort keys for displayed results: by value, by element Z or by element symbol.
 */
namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Model
{
    public enum ResultDisplayOrders
    {
        VALUE,
        ELEMENT_Z,
        ELEMENT_SYMBOL
    }
}
