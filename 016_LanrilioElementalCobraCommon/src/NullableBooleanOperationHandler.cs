/*
 * Declares the handler signature receiving nullable-boolean-operation event arguments.
 */
namespace Lanrilio.Elemental.Cobra.Common {
    public delegate void NullableBooleanOperationHandler(object sender, NullableBooleanOperationEventArgs e);
}
