/*
 * Declares the handler signature receiving a sender and string-data arguments.
 */
namespace Lanrilio.Elemental.Cobra.Common {
    public delegate void StringDataHandler(object sender, StringDataEventArgs e);
}
