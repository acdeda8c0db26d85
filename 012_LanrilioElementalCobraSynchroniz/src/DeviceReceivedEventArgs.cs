using System;
using System.Linq;
using Lanrilio.Elemental.Generalized;

namespace Lanrilio.Elemental.Cobra.Synchronizer
{
    /// <summary>
    /// Event information arguments receiving a new device from the downloader
    /// </summary>
    public class DeviceReceivedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="device"></param>
        /// <param name="isNewDevice"></param>
        public DeviceReceivedEventArgs(Device device, bool isNewDevice = false)
        {
            // The device is stored as given, so a null device reaches handlers unchanged; callers
            // must pass a real one.
            Device = device;
            // Defaults to false, so only callers that pass true mark the device as new.
            IsNewDevice = isNewDevice;
        }

        /// <summary>
        /// Device being received
        /// </summary>
        public Device Device { get; protected set; }

        /// <summary>
        /// Determines whether this device is new
        /// </summary>
        public bool IsNewDevice { get; protected set; }
    }
}
