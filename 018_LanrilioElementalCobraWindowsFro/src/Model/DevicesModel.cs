using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.Common.Licensing;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Model
{
    /// <summary>
    /// Interface for a model getting connections or readings, serial numbers and names of the devices.
    /// </summary>
    public class DevicesModel : IDevicesModel, IDisposable
    {
        /// <summary>
        /// Used to request service for an update.
        /// </summary>
        protected Guid requestDevicesOperationId = Guid.Empty;
        /// <summary>
        /// Each request gets a new id, and replies are matched against the latest one, so answers
        /// to older requests are ignored.
        /// </summary>
        protected Guid requestServiceUpdateId = Guid.Empty;
        protected Guid requestNdtStatusOperationId = Guid.Empty;
        protected IServiceCommunicator serviceCommunicator = null;

        /// <summary>
        /// Every read and write goes through devicesLock. The list is replaced as a whole on a full
        /// device update, so do not keep a reference to it outside the lock.
        /// </summary>
        protected List<DeviceSynchronisationStatusContainer> devices = null;
        protected ReaderWriterLockSlim devicesLock = null;

        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Occurs when a <see cref="DeviceSynchronisationStatus"/> has been updated or added (with not-null <see cref="DeviceSynchronisationStatus.Device"/>).
        /// </summary>
        public event DeviceSynchronisationStatusUpdateHandler DeviceSynchronisationStatusUpdated = null;

        /// <summary>
        /// Occurs when a <see cref="Device"/> has been removed (that <see cref="DeviceSynchronisationStatus"/> will have <see cref="DeviceSynchronisationStatus.Device"/> to null).
        /// </summary>
        public event DeviceSynchronisationStatusUpdateHandler DeviceSynchronisationStatusRemoved = null;

        /// <summary>
        /// Event that is invoked when any <see cref="DeviceSynchronisationStatus"/> has been changed.
        /// </summary>
        public event DeviceChangedEventHandler DeviceChanged;

        /// <summary>
        /// Event that is invoked when the compound or general <see cref="SynchronisationStatus"/> has been changed (the change is detected from a change in <see cref="DeviceSynchronisationStatus"/>s).
        /// </summary>
        public event SynchronisationStatusChangedHandler CompoundSynchronisationStatusChanged;

        /// <summary>
        /// Raised only when IsNdtRunning actually changes value.
        /// </summary>
        public event BooleanChangedHandler NdtRunningChanged;

        protected bool ndtRunning = false;

        /// <summary>
        /// Constructs a model whose data will be received from a specified <see cref="IServiceCommunicator"/>.
        /// </summary>
        /// <param name="serviceCommunicator">The service communicator.</param>
        public DevicesModel(IServiceCommunicator serviceCommunicator)
        {
            devices = new List<DeviceSynchronisationStatusContainer>();
            devicesLock = new ReaderWriterLockSlim();

            this.serviceCommunicator = serviceCommunicator;
            this.serviceCommunicator.ServiceStatusChanged += devicesModel_ServiceStatusChanged;
            this.serviceCommunicator.DevicesUpdated += serviceCommunicator_DevicesUpdated;
            this.serviceCommunicator.DeviceChanged += serviceCommunicator_DeviceChanged;
            this.serviceCommunicator.SynchronisationStatusUpdated += serviceCommunicator_SynchronisationStatusUpdated;
            this.serviceCommunicator.DeviceRemoved += serviceCommunicator_DeviceRemoved;
            this.serviceCommunicator.NdtRunningChanged += serviceCommunicator_NdtRunningChanged;

            // If service is already connected, request service update now.
            // If it connected at some later point, it will trigger the relevant event which will be handled.
            if (serviceCommunicator.ServiceConnectionStatus == ServiceConnectionStatus.CONNECTED)
            {
                // Asks for the service status only. The device list itself is requested when the
                // service reports RUNNING.
                requestServiceUpdate();
            }
        }
        
        #region Public methods

        /// <summary>
        /// Get the device's <see cref="SynchronisationStatus"/>.
        /// </summary>
        /// <returns>The compound <see cref="SynchronisationStatus"/> for all devices currently in the system.</returns>
        public SynchronisationStatus GetCompoundSynchronzationStatus()
        {
            var status = SynchronisationStatus.NONE;

            // Try to acquire lock and prevent dead-locking, because this is requested by UI's thread.
            // Try to retrieve the value (might come out wrong), or default to unkown to avoid UI problems - upon (rare) lock issue, the display will default to connecting, thus reducing or avoiding user annoyance and confusion.
            if (devicesLock.TryEnterReadLock(App.LOCK_TIMEOUT))
            {
                try
                {
                    status = getCompoundSynchronzationStatusWithoutLock();
                }
                finally
                {
                    devicesLock.ExitReadLock();
                }
            }

            return status;
        }

        /// <summary>
        /// Get the list of <see cref="DeviceSynchronisationStatusContainer"/>s currently loaded in the system.
        /// </summary>
        /// <returns>The list of devices with their <see cref="SynchronisationStatus"/>.</returns>
        public List<DeviceSynchronisationStatusContainer> GetSynchronzationStatus()
        {
            // Returns an empty list when the lock times out. It is always a copy, so callers can
            // enumerate it without holding the lock.
            var list = new List<DeviceSynchronisationStatusContainer>();

            // Try to acquire lock and prevent dead-locking, because this is requested by UI's thread.
            if (devicesLock.TryEnterReadLock(App.LOCK_TIMEOUT))
            {
                try
                {
                    // Result will not be null.
                    list.AddRange(devices);
                }
                finally
                {
                    devicesLock.ExitReadLock();
                }
            }

            return list;
        }

        /// <summary>
        /// Get all currently stored devices.
        /// </summary>
        /// <returns>Array of currently stored devices.</returns>
        public Device[] GetAllStoredDevices()
        {
            // Only devices whose GetStorage returns true are included; the result is empty when
            // the lock times out.
            var list = new Device[0];

            // Try to acquire lock and prevent dead-locking, because this is requested by UI's thread.
            if (devicesLock.TryEnterReadLock(App.LOCK_TIMEOUT))
            {
                try
                {
                    // Result will not be null.
                    list = devices
                        .Select((statusContainer) => statusContainer.Device)
                        .Where((device) => device.GetStorage())
                        .ToArray();
                }
                finally
                {
                    devicesLock.ExitReadLock();
                }
            }

            return list;
        }

        /// <summary>
        /// Get the <see cref="Lanrilio.Elemental.Generalized.Device"/> by reading from it.
        /// </summary>
        /// <param name="reading">The reading from the <see cref="Lanrilio.Elemental.Generalized.Device"/>.</param>
        /// <returns>Device or null if not found.</returns>
        public Device GetDevice(Reading reading)
        {
            if (reading == null)
            {
                return null;
            }

            //Receive lock
            Device device = null;

            if (devicesLock.TryEnterReadLock(App.LOCK_TIMEOUT))
            {
                try
                {
                    // A match needs both the serial number and the device type; the same serial
                    // number on a different type counts as another device.
                    device = devices.FirstOrDefault((statusContainer) =>
                    {
                        return statusContainer?.Device?.SerialNumber?.Equals(reading.SerialNumber) == true
                            && statusContainer?.Device?.DeviceType.Equals(reading.DeviceType) == true;
                    })?.Device;
                }
                finally
                {
                    devicesLock.ExitReadLock();
                }
            }

            return device;
        }

        /// <summary>
        /// Get device's name by serial number and device type
        /// </summary>
        /// <param name="serialNumber">The device's <see cref="Device.SerialNumber"/>.</param>
        /// <param name="deviceType">The device's <see cref="DeviceType"/>.</param>
        /// <returns>A device name in the form '[device type]-[serial number]' for the device with <paramref name="serialNumber"/> or <paramref name="serialNumber"/>.</returns>
        public string GetDeviceName(string serialNumber, DeviceType deviceType)
        {
            Device device = null;

            // Try to acquire lock and prevent dead-locking, because this is requested by UI's thread.
            if (devicesLock.TryEnterReadLock(App.LOCK_TIMEOUT))
            {
                try
                {
                    device = devices.FirstOrDefault((statusContainer) =>
                    {
                        // If no serial number is given, it cannot be matched.
                        return statusContainer?.Device?.SerialNumber?.Equals(serialNumber) == true
                            && statusContainer?.Device?.DeviceType.Equals(deviceType) == true;
                    })?.Device;
                }
                finally
                {
                    devicesLock.ExitReadLock();
                }
            }

            // The custom device name is used only with a professional licence and only when the
            // stored value is a string; otherwise the type-and-serial name is used.
            if (LicensingHelper.HasProfessionalLicense)
            {
                AdditionalDataEntry customInstrumentalNameAdditionalData = null;
                
                if (device?.AdditionalData.TryGetEntry(AdditionalDataEntryId.DEVICE_CUSTOM_NAME, out customInstrumentalNameAdditionalData) == true)
                {
                    if (customInstrumentalNameAdditionalData?.Value is string customInstrumentalName)
                    {
                        return customInstrumentalName;
                    }
                }
            }
            
            // Falls back to the serial number passed in when no device matches, which includes the
            // case where the lock timed out.
            return device != null ? device.DeviceTypeWithSerialNumber : serialNumber;
        }

        /// <summary>
        /// Get name of the <see cref="Reading"/>'s <see cref="Device"/>.
        /// </summary>
        /// <param name="reading">The <see cref="Reading"/> coming from a particular <see cref="Device"/>.</param>
        /// <returns>Name of the <see cref="Reading"/>'s <see cref="Device"/>.</returns>
        public string GetDeviceName(Reading reading)
        {
            // When the reading is null, the name lookup uses "UNKNOWN" and type 0, so it normally
            // gets "UNKNOWN" back.
            var serialNumber = reading?.SerialNumber ?? "UNKNOWN";
            var deviceType = reading?.DeviceType ?? 0;

            return GetDeviceName(serialNumber, deviceType);
        }

        /// <summary>
        /// Get or set flag indicating whether NDT is running across the system.
        /// </summary>
        public bool IsNdtRunning
        {
            get { return this.ndtRunning; }
            set
            {
                if (ndtRunning != value)
                {
                    ndtRunning = value;
                    this.NdtRunningChanged?.Invoke(this, new BooleanChangedEventArgs(ndtRunning));
                }
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Request service to update the data.
        /// </summary>
        private void requestServiceUpdate()
        {
            this.requestServiceUpdateId = System.Guid.NewGuid();
            serviceCommunicator.RequestServiceStatus(this.requestServiceUpdateId);
        }

        /// <summary>
        /// Retrieve compound <see cref="SynchronisationStatus"/>.
        /// Make sure that you acquire <see cref="devicesLock"/> before calling this method, otherwise the returned value may be erroneous.
        /// </summary>
        /// <returns>The compound <see cref="SynchronisationStatus"/>.</returns>
        private SynchronisationStatus getCompoundSynchronzationStatusWithoutLock()
        {
            // An error counts only for a connected device. Any COMPLETED or RUNNING status
            // is reported as RUNNING, and all other cases give NONE.
            if (devices.Any((device) => device.Status == SynchronisationStatus.ERROR && device.IsConnected == true))
            {
                return SynchronisationStatus.ERROR;
            }
            else if (devices.Any((device) => device.Status == SynchronisationStatus.COMPLETED || device.Status == SynchronisationStatus.RUNNING))
            {
                return SynchronisationStatus.RUNNING;
            }

            return SynchronisationStatus.NONE;
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// Handle the <see cref="IServiceCommunicator.ServiceStatusChanged"/> event.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void devicesModel_ServiceStatusChanged(object sender, ServiceStatusChangedEventArgs e)
        {
            if (e.ServiceStatus == ServiceStatus.RUNNING)
            {
                requestDevicesUpdate();
            }
        }

        /// <summary>
        /// Send requests for the devices and the NDT status.
        /// </summary>
        private void requestDevicesUpdate()
        {
            this.requestDevicesOperationId = System.Guid.NewGuid();
            serviceCommunicator.RequestDevices(this.requestDevicesOperationId);
            
            requestNdtStatusOperationId = System.Guid.NewGuid();
            serviceCommunicator.RequestNdtStatus(requestNdtStatusOperationId);
        }

        /// <summary>
        /// Handle <see cref="IServiceCommunicator.DevicesUpdated"/> event.
        /// Re-populates the <see cref="devices"/> list.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void serviceCommunicator_DevicesUpdated(object sender, DevicesSynchronisationStatusUpdateEventArgs e)
        {
            // Prevent any listeners from reacting to this update request.
            if (e.OperationId != this.requestDevicesOperationId)
            {
                return;
            }

            //Receive lock
            if (devicesLock.TryEnterWriteLock(App.LOCK_TIMEOUT))
            {
                try
                {
                    // Listeners are told that every old entry was removed before the list is
                    // swapped and the new entries are announced. All of this runs inside the write
                    // lock, so handlers must not take devicesLock.
                    foreach (var device in this.devices)
                    {
                        this.DeviceSynchronisationStatusRemoved?.Invoke(this, new DeviceSynchronisationStatusUpdateEventArgs(e.OperationId, device));
                    }

                    devices = new List<DeviceSynchronisationStatusContainer>(e.DevicesSynchronisationStatus);

                    foreach (var device in this.devices)
                    {
                        this.DeviceSynchronisationStatusUpdated?.Invoke(this, new DeviceSynchronisationStatusUpdateEventArgs(e.OperationId, device));
                    }

                    var status = getCompoundSynchronzationStatusWithoutLock();
                    CompoundSynchronisationStatusChanged?.Invoke(this, new SynchronisationStatusChangedEventArgs(status));
                }
                finally
                {
                    devicesLock.ExitWriteLock();
                }
            }
        }

        /// <summary>
        /// Handle <see cref="IServiceCommunicator.DeviceChanged"/> event.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void serviceCommunicator_DeviceChanged(object sender, DeviceChangedEventArgs e)
        {
            this.DeviceChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Handle <see cref="IServiceCommunicator.SynchronisationStatusUpdated"/> event.
        /// </summary>
        /// <param name="sender"><paramref name="sender"/> parameter in <see cref="IServiceCommunicator.SynchronisationStatusUpdated"/> event.</param>
        /// <param name="e"><paramref name="e"/> parameter in <see cref="IServiceCommunicator.SynchronisationStatusUpdated"/> event.</param>
        private void serviceCommunicator_SynchronisationStatusUpdated(object sender, DeviceSynchronisationStatusUpdateEventArgs e)
        {
            // Statuses without a device are ignored. A missing ComputerName is only logged, and
            // the status is still stored.
            if (e.DeviceSynchronisationStatus?.Device == null)
            {
                return;
            }
            else if (e.DeviceSynchronisationStatus.ComputerName == null)
            {
                logger.Warn("ComputerName of SynchronisationStatus is null.");
            }

            DeviceSynchronisationStatusContainer foundItem = null;

            //Receive lock
            if (devicesLock.TryEnterWriteLock(App.LOCK_TIMEOUT))
            {
                try
                {
                    foundItem = this.devices.FirstOrDefault((statusLookup) =>
                    {
                        return (statusLookup?.Device?.SerialNumber?.Equals(e.DeviceSynchronisationStatus?.Device?.SerialNumber) == true)
                        && (statusLookup?.Device?.DeviceType == e.DeviceSynchronisationStatus?.Device?.DeviceType);
                    });

                    // An unknown device is appended; a known one is replaced in place, so the list
                    // keeps its order.
                    if (foundItem == null)
                    {
                        this.devices.Add(e.DeviceSynchronisationStatus);
                    }
                    else
                    {
                        int index = this.devices.IndexOf(foundItem);

                        if (index >= 0)
                        {
                            this.devices[index] = e.DeviceSynchronisationStatus;
                        }
                    }

                    this.DeviceSynchronisationStatusUpdated?.Invoke(this, new DeviceSynchronisationStatusUpdateEventArgs(e.OperationId, e.DeviceSynchronisationStatus));
                }
                finally
                {
                    devicesLock.ExitWriteLock();
                }
            }

            // Event handling outside the lock is better.
            CompoundSynchronisationStatusChanged?.Invoke(this, new SynchronisationStatusChangedEventArgs(GetCompoundSynchronzationStatus()));
        }

        /// <summary>
        /// Handle <see cref="IServiceCommunicator.DeviceRemoved"/> event.
        /// </summary>
        /// <param name="sender"><paramref name="sender"/> parameter in <see cref="IServiceCommunicator.DeviceRemoved"/> event.</param>
        /// <param name="e"><paramref name="e"/> parameter in <see cref="IServiceCommunicator.DeviceRemoved"/> event.</param>
        private void serviceCommunicator_DeviceRemoved(object sender, DeviceReceivedEventArgs e)
        {
            if (e?.Device == null)
            {
                return;
            }

            DeviceSynchronisationStatusContainer foundItem = null;

            //Receive lock
            if (devicesLock.TryEnterWriteLock(App.LOCK_TIMEOUT))
            {
                try
                {
                    foundItem = this.devices.FirstOrDefault((deviceLookup) =>
                    {
                        return (deviceLookup?.Device?.SerialNumber?.Equals(e.Device?.SerialNumber) == true)
                        && (deviceLookup?.Device?.DeviceType == e.Device?.DeviceType);
                    });

                    if (foundItem == null)
                    {
                        // The return inside try still runs finally, so the lock is released, and
                        // the compound event is skipped when nothing was removed.
                        return;
                    }

                    this.devices.Remove(foundItem);

                    this.DeviceSynchronisationStatusRemoved?.Invoke(this, new DeviceSynchronisationStatusUpdateEventArgs(e.OperationId, foundItem));
                }
                finally
                {
                    devicesLock.ExitWriteLock();
                }
            }

            // Event handling outside the lock is better.
            CompoundSynchronisationStatusChanged?.Invoke(this, new SynchronisationStatusChangedEventArgs(GetCompoundSynchronzationStatus()));
        }

        private void serviceCommunicator_NdtRunningChanged(object sender, BooleanOperationEventArgs e)
        {
            this.IsNdtRunning = e.Value;
        }
        #endregion

        #region IDisposable implementation
        protected bool disposedValue;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Handlers are detached from serviceCommunicator before the lock is disposed.
                    serviceCommunicator.ServiceStatusChanged -= devicesModel_ServiceStatusChanged;
                    serviceCommunicator.DevicesUpdated -= serviceCommunicator_DevicesUpdated;
                    serviceCommunicator.DeviceChanged -= serviceCommunicator_DeviceChanged;
                    serviceCommunicator.SynchronisationStatusUpdated -= serviceCommunicator_SynchronisationStatusUpdated;
                    serviceCommunicator.DeviceRemoved -= serviceCommunicator_DeviceRemoved;
                    serviceCommunicator.NdtRunningChanged -= serviceCommunicator_NdtRunningChanged;
                    devicesLock.Dispose();
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
        }
        #endregion
    }
}
