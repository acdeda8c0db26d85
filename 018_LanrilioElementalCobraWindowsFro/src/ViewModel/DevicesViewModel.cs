/*
 * Keeps an observable list of device view models in step with a device model's synchronisation
 * events, so the UI can bind to it while changes arrive on other threads. The constructor
 * registers the list for WPF collection synchronisation under a reader-writer lock, subscribes to
 * the model's update, removal and device-changed events, then seeds the list from the model's
 * current statuses. Updates and removals find the matching entry by serial number and device type
 * under a read lock. Additions and removals then take the write lock, while replacing an existing
 * entry's status is posted to the UI dispatcher. NoDevices is re-checked after each change, and
 * Dispose detaches the handlers and frees the lock.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using Lanrilio;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Generalized.Data;
using System.Windows.Data;
using System.Threading;
using GalaSoft.MvvmLight.Threading;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Lanrilio.Extentions;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    public class DevicesViewModel : LocalViewModelBase, IDisposable
    {
        /// <summary>
        /// Source of the status events and the initial status list; it is kept so Dispose can
        /// unsubscribe from the same instance.
        /// </summary>
        private readonly IDevicesModel synchronisationStatusModel;

        /// <summary>
        /// Guards Devices, and is handed to WPF so that bindings read the collection under the same
        /// lock that writes take.
        /// </summary>
        private ReaderWriterLockSlim devicesLock;
        /// <summary>
        /// Makes the cleanup in Dispose run only once.
        /// </summary>
        private bool disposedValue = false;

        public DevicesViewModel(IDevicesModel synchronisationStatusModel)
        {
            this.synchronisationStatusModel = synchronisationStatusModel;
            this.Devices = new ObservableCollection<DeviceViewModel>();

            this.devicesLock = new ReaderWriterLockSlim();
            // Registration is marshalled to the UI thread. If the constructor runs on another
            // thread, the registration is queued and may happen after the seeding loop below.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                BindingOperations.EnableCollectionSynchronization(this.Devices, this.devicesLock, ReaderWriterLockSlimCollectionSynchronization.Callback);
            });

            // The handlers are attached before the initial status list is read, so changes raised
            // while seeding are handled too.
            synchronisationStatusModel.DeviceSynchronisationStatusUpdated += new DeviceSynchronisationStatusUpdateHandler(synchronisationStatusModel_DeviceSynchronisationStatusUpdated);
            synchronisationStatusModel.DeviceSynchronisationStatusRemoved += new DeviceSynchronisationStatusUpdateHandler(synchronisationStatusModel_DeviceSynchronisationStatusRemoved);
            synchronisationStatusModel.DeviceChanged += new DeviceChangedEventHandler(synchronisationStatusModel_DeviceChanged);

            // Each status goes through addOrUpdate, so a device listed twice updates its existing
            // entry instead of adding a second one.
            foreach (var deviceStatus in synchronisationStatusModel.GetSynchronzationStatus())
            {
                this.addOrUpdate(deviceStatus);
            }
        }

        protected void synchronisationStatusModel_DeviceSynchronisationStatusRemoved(object sender, DeviceSynchronisationStatusUpdateEventArgs e)
        {
            this.remove(e.DeviceSynchronisationStatus);
        }

        protected void synchronisationStatusModel_DeviceSynchronisationStatusUpdated(object sender, DeviceSynchronisationStatusUpdateEventArgs e)
        {
            this.addOrUpdate(e.DeviceSynchronisationStatus);
        }

        private void synchronisationStatusModel_DeviceChanged(object sender, DeviceChangedEventArgs e)
        {
            // The name comes from the event's device. A missing entry or a null value gives a null
            // name, which the blank branch below treats as a request to remove the name.
            var additionalDataEntry = e.Device.AdditionalData.FirstOrDefault(d => d.Id == AdditionalDataEntryId.DEVICE_CUSTOM_NAME);
            var name = additionalDataEntry?.Value?.ToString();

            // Here the match is by serial number only, while addOrUpdate and remove also compare
            // the device type.
            var deviceViewModel = this.Devices.FirstOrDefault(d => d.SerialNumber == e.Device.SerialNumber);
            var device = deviceViewModel?.Status?.Device;

            // Devices that are not in the list, and entries without a status or device, are
            // ignored.
            if (device == null)
            {
                return;
            }

            // The name is written onto the device held by the view model's status, not onto the
            // event's device.
            if (string.IsNullOrWhiteSpace(name))
            {
                AdditionalDataEntry displayNameEntry;
                if (device.AdditionalData.TryGetEntry(AdditionalDataEntryId.DEVICE_CUSTOM_NAME, out displayNameEntry))
                {
                    device.AdditionalData.Remove(displayNameEntry);
                }
            }
            else
            {
                if (device.AdditionalData.Any(d => d.Id == AdditionalDataEntryId.DEVICE_CUSTOM_NAME))
                {
                    device.AdditionalData.First(d => d.Id == AdditionalDataEntryId.DEVICE_CUSTOM_NAME).Value = name;
                }
                else
                {
                    device.AdditionalData.Add(new AdditionalDataEntry(AdditionalDataEntryId.DEVICE_CUSTOM_NAME, name));
                }
            }

            // DeviceName is raised on the UI thread after the data has changed, so bindings
            // re-read it; the lookup is repeated inside the callback.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                this.Devices.FirstOrDefault(d => d.SerialNumber == e.Device.SerialNumber)?.RaisePropertyChanged(nameof(DeviceViewModel.DeviceName));
            });
        }

        /// <summary>
        /// A match needs equal serial numbers and equal device types; a null serial number on the
        /// listed device never matches. Statuses without a device are dropped.
        /// </summary>
        protected void addOrUpdate(DeviceSynchronisationStatusContainer deviceSynchronisationStatus)
        {
            if (deviceSynchronisationStatus?.Device == null)
            {
                return;
            }

            DeviceViewModel deviceViewModel = null;
            // If the read lock is not obtained within LOCK_TIMEOUT, deviceViewModel stays null and
            // the status takes the add branch.
            if (this.devicesLock.TryEnterReadLock(LOCK_TIMEOUT))
            {
                try
                {
                    deviceViewModel = this.Devices.FirstOrDefault(deviceViewModelLookup =>
                    {
                        return deviceViewModelLookup?.Status?.Device?.SerialNumber?.Equals(deviceSynchronisationStatus?.Device?.SerialNumber) == true &&
                            deviceViewModelLookup?.Status?.Device?.DeviceType == deviceSynchronisationStatus?.Device?.DeviceType;
                    });
                }
                finally
                {
                    this.devicesLock.ExitReadLock();
                }
            }

            if (deviceViewModel != null)
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    // When GetStorage on the incoming device returns false and the listed device
                    // has a StorageId, that id is copied onto the incoming device before it
                    // replaces the old status, so the id is kept.
                    if (!deviceSynchronisationStatus.Device.GetStorage())
                    {
                        if (deviceViewModel.Status.Device.StorageId is long storageId)
                        {
                            deviceSynchronisationStatus.Device.SetStorage(storageId);
                        }
                    }

                    // The replacement is queued to the UI thread, so it may happen after this
                    // method has returned.
                    deviceViewModel.Status = deviceSynchronisationStatus;
                });
            }
            else
            {
                // Unlike the update branch, the add runs on the calling thread, inside the write
                // lock.
                this.devicesLock.EnterWriteLock();
                try
                {
                    Devices.Add(new DeviceViewModel(deviceSynchronisationStatus));
                }
                finally
                {
                    this.devicesLock.ExitWriteLock();
                }
            }

            // This runs after every add or update, including when the update is still waiting on
            // the UI thread.
            checkRaisePropertyChanged(nameof(this.NoDevices));
        }

        /// <summary>
        /// Removes the view model whose device matches by serial number and device type. A null
        /// status, a null device or no match leaves the list unchanged.
        /// </summary>
        protected void remove(DeviceSynchronisationStatusContainer deviceSynchronisationStatus)
        {
            if (deviceSynchronisationStatus?.Device == null)
            {
                return;
            }

            DeviceViewModel deviceViewModel = null;

            if (this.devicesLock.TryEnterReadLock(LOCK_TIMEOUT))
            {
                try
                {
                    deviceViewModel = this.Devices.FirstOrDefault(deviceViewModelLookup =>
                    {
                        return deviceViewModelLookup?.Status?.Device?.SerialNumber?.Equals(deviceSynchronisationStatus?.Device?.SerialNumber) == true &&
                            deviceViewModelLookup?.Status?.Device?.DeviceType == deviceSynchronisationStatus?.Device?.DeviceType;
                    });
                }
                finally
                {
                    this.devicesLock.ExitReadLock();
                }
            }

            // The write lock is taken only after the read lock is released, because
            // ReaderWriterLockSlim by default does not allow a held read lock to be upgraded.
            if (deviceViewModel != null)
            {
                this.devicesLock.EnterWriteLock();
                try
                {
                    this.Devices.Remove(deviceViewModel);
                }
                finally
                {
                    this.devicesLock.ExitWriteLock();
                }
            }

            checkRaisePropertyChanged(nameof(this.NoDevices));
        }

        public ObservableCollection<DeviceViewModel> Devices
        {
            get; protected set;
        }

        /// <summary>
        /// True when the list is empty. If the read lock is not obtained within LOCK_TIMEOUT, the
        /// getter returns false.
        /// </summary>
        public bool NoDevices
        {
            get
            {
                if (this.devicesLock.TryEnterReadLock(LOCK_TIMEOUT))
                {
                    try
                    {
                        return this.Devices.None();
                    }
                    finally
                    {
                        this.devicesLock.ExitReadLock();
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// The handlers attached to synchronisationStatusModel in the constructor are detached
        /// and the lock is released here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                // When disposing is false, only the flag is set.
                if (disposing)
                {
                    // A new delegate built from the same method and target compares equal to the
                    // one added in the constructor, so this removes that handler.
                    this.synchronisationStatusModel.DeviceSynchronisationStatusUpdated -= new DeviceSynchronisationStatusUpdateHandler(synchronisationStatusModel_DeviceSynchronisationStatusUpdated);
                    this.synchronisationStatusModel.DeviceSynchronisationStatusRemoved -= new DeviceSynchronisationStatusUpdateHandler(synchronisationStatusModel_DeviceSynchronisationStatusRemoved);
                    this.synchronisationStatusModel.DeviceChanged -= new DeviceChangedEventHandler(synchronisationStatusModel_DeviceChanged);

                    if (this.devicesLock != null)
                    {
                        this.devicesLock.Dispose();
                    }
                }

                this.disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Finalization is not needed once managed cleanup has run.
            GC.SuppressFinalize(this);
        }
    }
}
