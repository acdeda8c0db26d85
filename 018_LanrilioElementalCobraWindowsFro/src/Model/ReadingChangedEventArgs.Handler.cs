/*
 * Signature of handlers for reading change events, with ReadingChangedEventArgs as the payload.
 */
using Lanrilio.Elemental.Cobra.Common;


namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Model
{
    public delegate void ReadingChangedHandler(object sender, ReadingChangedEventArgs e);
}
