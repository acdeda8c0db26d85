/*
 * Declares the handler signature receiving a sender and boolean-operation arguments.
 */
namespace Lanrilio.Elemental.Cobra.Common {
    public delegate void BooleanOperationHandler(object sender, BooleanOperationEventArgs e);
}
