/*
 * Declares the handler signature receiving a sender and boolean-changed arguments.
 */
namespace Lanrilio.Elemental.Cobra.Common {
    public delegate void BooleanChangedHandler(object sender, BooleanChangedEventArgs e);
}
