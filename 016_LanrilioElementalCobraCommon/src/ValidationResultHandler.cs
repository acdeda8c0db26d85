/*
 * Declares the handler signature receiving a sender and validation-result arguments.
 */
namespace Lanrilio.Elemental.Cobra.Common {
    public delegate void ValidationResultHandler(object sender, ValidationResultEventArgs e);
}
