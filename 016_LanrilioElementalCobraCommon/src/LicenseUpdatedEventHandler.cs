/*
 * Declares the handler signature receiving a sender and license-updated arguments.
 */
namespace Lanrilio.Elemental.Cobra.Common {
    public delegate void LicenseUpdatedEventHandler(object sender, LicenseUpdatedEventArgs e);

}
