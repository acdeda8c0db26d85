/*
 * Carries a new detailed-logging flag as event data; the value is set once by the constructor and
 * is read-only afterwards.
 */
using System;

namespace Lanrilio.Elemental.Cobra.WcfService
{
    public class DetailedLoggingChangedEventArgs : EventArgs
    {
        #region properties
        public bool DetailedLogging { get; }
        #endregion

        #region constructor

        public DetailedLoggingChangedEventArgs(bool detailedLogging)
        {
            DetailedLogging = detailedLogging;
        }

        #endregion
    }
}
