/*
 * Declares the handler signature receiving a sender and settings-updated arguments.
 */
namespace Lanrilio.Elemental.Cobra.Common {
    public delegate void SettingsUpdatedEventHandler(object sender, SettingsUpdatedEventArgs e);

}
