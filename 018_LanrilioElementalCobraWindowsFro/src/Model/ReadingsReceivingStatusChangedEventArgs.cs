/*
 * Holds a readings-receiving status change as event data: the status before, the status after, and
 * an optional count of readings.
 */
using System;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Model
{
    public class ReadingsReceivingStatusChangedEventArgs : EventArgs
    {
        /// <summary>
        /// If the caller gives no count, NumberOfReadings holds -1 rather than zero.
        /// </summary>
        public ReadingsReceivingStatusChangedEventArgs(ReadingsReceivingStatus oldStatus, ReadingsReceivingStatus newStatus, int numberOfReadings = -1)
        {
            OldStatus = oldStatus;
            NewStatus = newStatus;
            NumberOfReadings = numberOfReadings;
        }

        /// <summary>
        /// The setters are protected, so only this class and its subclasses can change these values
        /// after construction.
        /// </summary>
        public ReadingsReceivingStatus OldStatus { get; protected set; }
        public ReadingsReceivingStatus NewStatus { get; protected set; }
        public int NumberOfReadings { get; protected set; }
    }
}
