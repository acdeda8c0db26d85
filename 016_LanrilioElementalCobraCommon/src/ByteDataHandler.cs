/*
 * Declares the handler signature receiving a sender and byte-data arguments.
 */
namespace Lanrilio.Elemental.Cobra.Common {
    public delegate void ByteDataHandler(object sender, ByteDataEventArgs e);
}
