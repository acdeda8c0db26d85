/*
 * Declares the device model the frontend reads. Its events report changes to the compound and
 * per-device synchronisation status, removed device statuses, device changes and the Ndt running
 * flag. Its lookups return the stored devices and resolve a device or its name, either from a
 * Reading or from a serial number and DeviceType.
 */
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.WindowsFrontend.Model;
using Lanrilio.Elemental.Generalized;
using System.Collections.Generic;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces
{
    public interface IDevicesModel
    {
        event SynchronisationStatusChangedHandler CompoundSynchronisationStatusChanged;
        event DeviceSynchronisationStatusUpdateHandler DeviceSynchronisationStatusRemoved;
        event DeviceSynchronisationStatusUpdateHandler DeviceSynchronisationStatusUpdated;
        event BooleanChangedHandler NdtRunningChanged;
        event DeviceChangedEventHandler DeviceChanged;
        SynchronisationStatus GetCompoundSynchronzationStatus();
        List<DeviceSynchronisationStatusContainer> GetSynchronzationStatus();
        Device[] GetAllStoredDevices();
        Device GetDevice(Reading reading);
        string GetDeviceName(string serialNumber, DeviceType deviceType);
        /// <summary>
        /// Overload of the name lookup above, keyed by a Reading instead of a serial number and
        /// DeviceType.
        /// </summary>
        string GetDeviceName(Reading reading);
        bool IsNdtRunning { get;}
    }
}
