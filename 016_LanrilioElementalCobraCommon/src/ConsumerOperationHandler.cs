/*
 * Declares the handler signature receiving a sender and consumer-operation arguments.
 */
namespace Lanrilio.Elemental.Cobra.Common {
    public delegate void ConsumerOperationHandler(object sender, ConsumerOperationEventArgs e);

}
