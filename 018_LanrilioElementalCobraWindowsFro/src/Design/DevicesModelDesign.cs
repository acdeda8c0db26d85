/*
 * Implements IDevicesModel around a single fixed device entry with COMPLETED status, built in the
 * constructor. Lookups return empty results, null or echoed input, and none of the declared events
 * is raised.
 */
using System.Collections.Generic;

using Lanrilio.Elemental.Cobra.Automation;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.WindowsFrontend.Model;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Elemental.Reporting;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Design
{
#pragma warning disable CS0067

    /// <summary>
    /// CS0067, the warning for an event that is never used, is suppressed around the class because
    /// these events exist for the interface and nothing raises them.
    /// </summary>
    public class DevicesModelDesign : IDevicesModel
    {
        /// <summary>
        /// Built once and handed out as the same instance by GetSynchronzationStatus, so changes a
        /// caller makes to the list persist for later calls.
        /// </summary>
        private readonly List<DeviceSynchronisationStatusContainer> devices;
        private readonly IServiceCommunicator serviceCommunicator;

        public event DeviceSynchronisationStatusUpdateHandler DeviceSynchronisationStatusUpdated;
        public event DeviceSynchronisationStatusUpdateHandler DeviceSynchronisationStatusRemoved;
        public event SynchronisationStatusChangedHandler CompoundSynchronisationStatusChanged;
        public event BooleanChangedHandler NdtRunningChanged;
        public event DeviceChangedEventHandler DeviceChanged;

        public DevicesModelDesign(IServiceCommunicator serviceCommunicator)
        {
            // The one entry: a device with an empty data collection on a serial USB connection,
            // with synchronisation status COMPLETED.
            devices = new List<DeviceSynchronisationStatusContainer>
            {
                new DeviceSynchronisationStatusContainer(
                    new Device("XLX-123456", DeviceType.XL5, new DataCollection<DataEntry, DataEntryId>(), null), 
                    new Connection(DeviceGroup.LANRILIO, Connection.InterfaceMode.SERIAL_USB, "COM666", false), 
                    "designhost.example", SynchronisationStatus.COMPLETED, 
                    new SynchronisationInfo(1,15,25), 
                    true, false)
            };
            this.serviceCommunicator = serviceCommunicator;
        }

        public SynchronisationStatus GetCompoundSynchronzationStatus()
        {
            return SynchronisationStatus.COMPLETED;
        }

        public List<DeviceSynchronisationStatusContainer> GetSynchronzationStatus()
        {
            return devices;
        }

        /// <summary>
        /// Returns a new empty array; GetDevice likewise returns null for any reading.
        /// </summary>
        public Device[] GetAllStoredDevices()
        {
            return new Device[0];
        }

        public Device GetDevice(Reading reading)
        {
            return null;
        }

        public string GetDeviceName(string typeWithSerialNumber, DeviceType deviceType)
        {
            // Echoes the first argument whatever the device type, so "XLX-123456" comes back
            // unchanged.
            return typeWithSerialNumber;
        }

        public string GetDeviceName(Reading reading)
        {
            // Falls back to the literal "NULL" when either the reading or its serial number is
            // null.
            return reading?.SerialNumber ?? "NULL";
        }

        public bool IsNdtRunning => false;

    }

#pragma warning restore CS0067
}
