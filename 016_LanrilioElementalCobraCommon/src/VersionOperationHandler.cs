/*
 * Declares the handler signature receiving a sender and version-operation arguments.
 */
namespace Lanrilio.Elemental.Cobra.Common {
    public delegate void VersionOperationHandler(object sender, VersionOperationEventArgs e);
}
