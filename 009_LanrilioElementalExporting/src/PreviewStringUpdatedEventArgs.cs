/*
 * Carries preview text together with a Guid, both set once in the constructor and read-only
 * afterwards.
 */
using System;

namespace Lanrilio.Elemental.Exporting
{
    public class PreviewStringUpdatedEventArgs : EventArgs
    {
        public PreviewStringUpdatedEventArgs (String text, Guid guid)
        {
            Text = text;
            Guid = guid;
        }

        public String Text { get; }
        public Guid Guid { get; }
    }
}
