/*
 * Declares the handler signature receiving a sender and remote-settings arguments.
 */
namespace Lanrilio.Elemental.Cobra.Common {

    public delegate void RemoteSettingsHandler(object sender, RemoteSettingsEventArgs e);

}
