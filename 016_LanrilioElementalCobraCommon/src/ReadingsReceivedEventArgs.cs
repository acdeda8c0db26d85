/*
 * Declares the handler signature receiving a sender and readings-received arguments.
 */
namespace Lanrilio.Elemental.Cobra.Common {
    public delegate void ReadingsReceivedHandler(object sender, ReadingsReceivedEventArgs e);
}
