/*
 * Event data for one change of ApplicationStatus, holding the previous and the new status. The
 * constructor sets both read-only values, so a handler sees them exactly as they were raised.
 */
using System;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Model
{
    public class ApplicationStatusChangedEventArgs : EventArgs
    {
        public ApplicationStatusChangedEventArgs(ApplicationStatus previousApplicationStatus, ApplicationStatus newApplicationStatus)
        {
            PreviousApplicationStatus = previousApplicationStatus;
            NewApplicationStatus = newApplicationStatus;
        }

        public ApplicationStatus PreviousApplicationStatus { get; }
        public ApplicationStatus NewApplicationStatus { get; }
    }
}
