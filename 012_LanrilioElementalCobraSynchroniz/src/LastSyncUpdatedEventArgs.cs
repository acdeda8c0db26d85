using System;
using Lanrilio.Elemental.Generalized;

namespace Lanrilio.Elemental.Cobra.Synchronizer
{
    /// <summary>
    /// Event information arguments receiving a device
    /// </summary>
    public class LastSyncUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="device"></param>
        /// <param name="lastSync"></param>
        /// <param name="wasSyncComplete"></param>
        public LastSyncUpdatedEventArgs(Device device, DateTime lastSync, bool wasSyncComplete)
        {
            // Device and the two sync details are set together so handlers always see one
            // consistent snapshot.
            Device = device;
            // Stored as given with no conversion; callers must pass a UTC value to keep the
            // documented meaning.
            LastSync = lastSync;
            // False means the last sync stopped before finishing, while LastSync still records
            // when it happened.
            WasSyncComplete = wasSyncComplete;
        }

        /// <summary>
        /// Device with updated sync details
        /// </summary>
        public Device Device { get; protected set; }

        /// <summary>
        /// Last sync time as UTC date and time
        /// </summary>
        public DateTime LastSync { get; protected set; }

        /// <summary>
        /// Determines whether the previous sync was completed
        /// </summary>
        public bool WasSyncComplete { get; protected set; }
    }
}
