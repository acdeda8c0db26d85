/*
 * Declares the handler signature receiving a sender and string-array-operation arguments.
 */
namespace Lanrilio.Elemental.Cobra.Common {
    public delegate void StringArrayOperationHandler(object sender, StringArrayOperationEventArgs e);
}
