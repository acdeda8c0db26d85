/*
 * Declares the handler signature receiving a sender and manual-connections arguments.
 */
namespace Lanrilio.Elemental.Cobra.Common {
    public delegate void ManualConnectionsHandler(object sender, ManualConnectionsEventArgs e); 
}
