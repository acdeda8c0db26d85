/*
 * Event data that carries one Reading, set in the constructor and reassignable only by this class
 * or subclasses.
 */
using System;

using Lanrilio.Elemental.Generalized;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Model
{
    public class ReadingChangedEventArgs : EventArgs
    {
        public ReadingChangedEventArgs(Reading reading)
        {
            this.Reading = reading;
        }

        public Reading Reading { get; protected set; }
    }
}
