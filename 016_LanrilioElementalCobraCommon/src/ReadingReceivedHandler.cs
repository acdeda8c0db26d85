/*
 * Declares the handler signature receiving a sender and reading-received arguments.
 */
namespace Lanrilio.Elemental.Cobra.Common {
    public delegate void ReadingReceivedHandler(object sender, ReadingReceivedEventArgs e);
}
