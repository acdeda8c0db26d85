/*
 * Receives service callbacks and turns each one into a .NET event on this object, so client code
 * subscribes to the events it needs instead of implementing IWcfServiceCallback itself. Most
 * methods build an event-args object from their parameters, usually with an operation id that lets
 * subscribers match the callback to a request. They raise the matching event inside Trial.Try, and
 * the Catch delegate logs the first exception a handler throws. Progressive reading transfers work
 * differently: SendReadingsProgressiveStart stores a ProgressiveLoader in readingLoaders,
 * SendReadingProgressive passes readings to it, and SendReadingProgressiveFinished watches it for
 * the final reading, so these calls only have an effect in that order.
 */
using Lanrilio.Elemental.Cobra.Automation;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Materials;
using Lanrilio.Licensing;
using NLog;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;

namespace Lanrilio.Elemental.Cobra.WcfServiceClient
{
    /// <summary>
    /// The callback to handle service events. Subscribe to everything you need.
    /// </summary>
    /// <seealso cref="IWcfServiceCallback" />
    public class WcfServiceCallback : IWcfServiceCallback
    {
        /// <summary>
        /// One NLog logger shared by all instances and named after this class; every event-raising
        /// method writes the handler exceptions it catches here.
        /// </summary>
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Open progressive reading transfers, keyed by loader Id. A ConcurrentDictionary lets the
        /// start, item and finish callbacks read and write it from different threads without extra
        /// locking, and it is protected so derived callbacks reach the same loaders.
        /// </summary>
        protected ConcurrentDictionary<Guid, ProgressiveLoader<Reading>> readingLoaders = new ConcurrentDictionary<Guid, ProgressiveLoader<Reading>>();

        #region Control Events
        /// <summary>
        /// Raised by SendPong with plain EventArgs, so it carries nothing beyond the sender.
        /// </summary>
        public event EventHandler PongReceived;
        public event ServiceStatusChangedHandler ServiceStatusChanged;
        public event RemoteSettingsHandler RemoteSettingsReceived;
        #endregion

        #region License Events
        /// <summary>
        /// Raised by both LicenseUpdated and LicenseDeleted; a deletion arrives with a null
        /// license, so handlers must check for null before using it.
        /// </summary>
        public event LicenseUpdatedEventHandler LicenseChanged;
        #endregion

        #region Automation Events
        public event AutomationRuleActiveChangedHandler AutomationRuleActiveChanged;
        #endregion

        #region Settings Events
        /// <summary>
        /// SettingsChangedUpdate and SettingsChangedDelete share one handler type and one args
        /// type, so only the event raised tells a subscriber whether the holder was updated or
        /// deleted.
        /// </summary>
        public event SettingsUpdatedEventHandler SettingsChangedUpdate;
        public event SettingsUpdatedEventHandler SettingsChangedDelete;
        public event NamedStorableHoldersHandler SettingsSent;
        #endregion

        #region Readings Events
        public event ReadingReceivedHandler ReadingReceived;
        public event ReadingsReceivedHandler ReadingsReceived;
        /// <summary>
        /// Raised in two situations: with a registered loader when a progressive transfer starts,
        /// and with only an operation id when the transfer has no readings.
        /// </summary>
        public event ProgressiveLoaderHandler<Reading> ProgressiveReadingsReceived;
        #endregion

        #region Device Events
        public event DeviceSynchronisationStatusUpdateHandler SynchronisationStatusUpdated;
        public event DevicesSynchronisationStatusUpdateHandler DevicesStatusUpdated;
        public event DevicesOperationHandler DevicesReceived;
        /// <summary>
        /// Raised by SendRemoveDevice with Guid.Empty as the operation id, so subscribers cannot
        /// match a removal to a request of their own.
        /// </summary>
        public event DeviceReceivedHandler DeviceRemoved;
        #endregion

        #region Material Library Events
        public event MaterialLibrariesHandler MaterialLibrariesReceived;
        public event MaterialLibraryHandler MaterialLibraryReceived;

        /// <summary>
        /// Normally indicates that this material library from the factory has been deleted.
        /// </summary>
        public event MaterialLibraryHandler MaterialLibraryDeleted;

        public event VersionOperationHandler MaterialLibraryVersionReceived;
        #endregion

        #region Connection Events
        public event ManualConnectionsHandler ManualConnectionsChanged;
        public event StringArrayOperationHandler UserDataIdsChanged;
        public event StringArrayOperationHandler UsersChanged;
        #endregion

        #region Indications Events
        public event NullableBooleanOperationHandler OperationSuccessReceived;
        /// <summary>
        /// Several indication events share BooleanOperationHandler; each carries one flag and an
        /// operation id and differs only in which method raises it.
        /// </summary>
        public event BooleanOperationHandler DetailedLoggingChanged;
        public event BooleanOperationHandler WifiSyncActiveChanged;
        public event BooleanOperationHandler NdtRunningChanged;
        public event BooleanOperationHandler ReturningUpdateDevice;
        public event BooleanOperationHandler ReturningUpdateDeviceSync;
        public event BooleanOperationHandler UnregisteringConsumer;
        #endregion

        #region Update Events
        public event SmtpInfoUpdateHandler SmtpInfoSent;
        public event ByteDataHandler ServiceLogSent;
        #endregion

        #region Manual Trigger Execution Events
        public event ManualTriggerExecutionResultHandler ManualTriggerExecutionResultSent;
        #endregion

        #region First-Time Setup Events
        public event ValidationResultHandler FirstTimeSetupResultSent;
        #endregion

        /// <summary>
        /// The only event whose args get no operation id; SendDeviceChange passes just the device.
        /// </summary>
        public event DeviceChangedEventHandler DeviceChanged;

        /// <summary>
        /// Every event-raising method below follows this pattern: the null-conditional invoke skips
        /// raising when nothing is subscribed, and the Catch delegate receives the handlers'
        /// exceptions as a collection and logs only the first.
        /// </summary>
        public void SendPong()
        {
            Trial.Try(() =>
            {
                PongReceived?.Invoke(this, new EventArgs());
            })
            .Catch(exs =>
            {
                logger.Error(exs.First(), "A callback event handler threw an exception (PongReceived)");
            });
        }

        public void UnregisterConsumer(bool isRemoteServer, Guid operationId)
        {
            Trial.Try(() =>
            {
                // isRemoteServer is what subscribers read as the boolean of
                // BooleanOperationEventArgs for this event.
                UnregisteringConsumer?.Invoke(this, new BooleanOperationEventArgs(isRemoteServer, operationId));
            })
            .Catch(exs =>
            {
                logger.Error(exs.First(), "A callback event handler threw an exception (UnregisterConsumer)");
            });
        }

        public void SendSuccessIndication(Guid operationId, bool? success)
        {
            Trial.Try(() =>
            {
                // success is nullable and passed through unchanged, so null reaches subscribers as
                // a third outcome besides true and false.
                OperationSuccessReceived?.Invoke(this, new NullableBooleanOperationEventArgs(success, operationId));
            })
            .Catch(exs =>
            {
                logger.Error(exs.First(), "A callback event handler threw an exception(SendSuccessIndication)");
            });
        }

        public void SendReading(Reading reading, Guid operationId, bool isNew)
        {
            Trial.Try(() =>
            {
                // One reading per event; isNew is forwarded unchanged so subscribers receive it
                // with the reading.
                ReadingReceived?.Invoke(this, new ReadingReceivedEventArgs(reading, operationId, isNew));
            })
            .Catch(exs =>
            {
                logger.Error(exs.First(), "A callback event handler threw an exception(ReadingReceived)");
            });
        }

        public void SendReadings(Reading[] readings, Guid operationId)
        {
            // The args are built before Trial.Try, so an exception from this constructor does not
            // reach the Catch below; only exceptions thrown inside the Try lambda do.
            var args = new ReadingsReceivedEventArgs(readings, operationId);

            Trial.Try(() =>
            {
                ReadingsReceived?.Invoke(this, args);
            })
            .Catch(exs =>
            {
                logger.Error(exs.First(), "A callback event handler threw an exception(ReadingsReceived)");
            });
        }

        /// <summary>
        /// expectedNumber defaults to -1 when the caller gives no count, and is handed to the
        /// loader unchanged.
        /// </summary>
        public void SendReadingsProgressiveStart(Guid operationId, int expectedNumber = -1)
        {
            // The loader is created and stored before the event is raised, so readings sent after
            // this method returns can already be found in readingLoaders.
            var loader = new ProgressiveLoader<Reading>(operationId, expectedNumber);

            // The update delegate ignores the existing entry and returns the new loader, so a
            // second start for the same key replaces the earlier loader, and readings that follow
            // go to the replacement.
            readingLoaders.AddOrUpdate(loader.Id, loader, (upid, existing) =>
            {
                return loader;
            });

            Trial.Try(() =>
            {
                // Subscribers receive the loader object itself, the same object
                // SendReadingProgressive later passes readings to through loader.Send.
                ProgressiveReadingsReceived?.Invoke(this, new ProgressiveLoaderEventArgs<Reading>(loader));
            })
            .Catch(exs =>
            {
                logger.Error(exs.First(), "A callback event handler threw an exception(ProgressiveReadingsReceived)");
            });
        }

        /// <summary>
        /// Used for a transfer with no readings: no loader is created or stored, and the args carry
        /// only the operation id, so SendReadingProgressive and SendReadingProgressiveFinished find
        /// nothing under this id.
        /// </summary>
        public void SendReadingsProgressiveEmpty(Guid operationId)
        {
            Trial.Try(() =>
            {
                ProgressiveReadingsReceived?.Invoke(this, new ProgressiveLoaderEventArgs<Reading>(operationId));
            })
            .Catch(exs =>
            {
                logger.Error(exs.First(), "A callback event handler threw an exception(ProgressiveReadingsReceived)");
            });
        }

        public void SendReadingProgressive(Guid operationId, Reading reading)
        {
            // Looks up the loader by operationId; if no start registered a loader under that key,
            // the reading is dropped without logging or raising any event.
            var loaderExisting = readingLoaders.TryGetValue(operationId, out var loader);
            if (loaderExisting) loader.Send(reading);
        }

        /// <summary>
        /// Returns at once and leaves the completion check to a thread-pool task; like
        /// SendReadingProgressive, it does nothing when no loader is registered for operationId.
        /// </summary>
        public void SendReadingProgressiveFinished(Guid operationId, Reading lastItem)
        {
            var loaderExisting = readingLoaders.TryGetValue(operationId, out var loader);

            if (loaderExisting)
            {
                Task.Run(() =>
                {
                    // Polls with no delay and ends only once loader.Finished is true. For example,
                    // if lastItem has StorageId 3 while the loader's LastItem has StorageId 2, the
                    // loop keeps spinning; once LastItem has StorageId 3 it calls AllItemsSent.
                    while (loader.Finished == false)
                    {
                        if (loader.LastItem.StorageId == lastItem.StorageId)
                            loader.AllItemsSent();
                    }
                });
            }
        }

        /// <summary>
        /// Reports one device's synchronisation status; SendDeviceStatuses raises a separate event
        /// for a whole array of status containers.
        /// </summary>
        public void SendSynchronisationStatus(DeviceSynchronisationStatusContainer deviceSynchronisationStatusContainer, Guid operationId)
        {
            Trial.Try(() =>
            {
                SynchronisationStatusUpdated?.Invoke(this, new DeviceSynchronisationStatusUpdateEventArgs(operationId, deviceSynchronisationStatusContainer));
            })
            .Catch(exs =>
            {
                logger.Error(exs.First(), "A callback event handler threw an exception (SynchronisationStatusUpdated)");
            });
        }

        public void SendRemoveDevice(Device device)
        {
            Trial.Try(() =>
            {
                // Guid.Empty fills the operation id because this callback receives none.
                DeviceRemoved?.Invoke(this, new DeviceReceivedEventArgs(device, Guid.Empty));
            })
            .Catch(exs =>
            {
                logger.Error(exs.First(), "A callback event handler threw an exception (DeviceRemoved)");
            });
        }

        /// <summary>
        /// LicenseUpdated and LicenseDeleted raise the same LicenseChanged event;
        /// licenseUpdateStatus is passed in both cases.
        /// </summary>
        public void LicenseUpdated(Guid operationId, License license, LicenseUpdateStatus licenseUpdateStatus)
        {
            Trial.Try(() =>
            {
                LicenseChanged?.Invoke(this, new LicenseUpdatedEventArgs(operationId, license, licenseUpdateStatus));
            })
                .Catch(exs =>
                {
                    logger.Error(exs.First(), "A callback event handler threw an exception (LicenseChanged)");
                });
        }

        public void LicenseDeleted(Guid operationId, LicenseUpdateStatus licenseUpdateStatus)
        {
            Trial.Try(() =>
            {
                // The license slot is null for a deletion.
                LicenseChanged?.Invoke(this, new LicenseUpdatedEventArgs(operationId, null, licenseUpdateStatus));
            })
            .Catch(exs =>
            {
                logger.Error(exs.First(), "A callback event handler threw an exception (LicenseDeleted)");
            });
        }

        /// <summary>
        /// The rule is identified by a numeric id rather than an operation id; the args carry only
        /// that id and the active flag.
        /// </summary>
        public void AutomationRuleActiveUpdate(long id, bool active)
        {
            Trial.Try(() =>
            {
                AutomationRuleActiveChanged?.Invoke(this, new AutomationRuleActiveChangedEventArgs(id, active));
            })
                .Catch(exs =>
                {
                    logger.Error(exs.First(), "A callback event handler threw an exception (AutomationRuleActiveUpdate)");
                });
        }

        public void ServiceStatusUpdated(ServiceStatus serviceStatus, Guid operationId)
        {
            Trial.Try(() =>
            {
                ServiceStatusChanged?.Invoke(this, new ServiceStatusChangedEventArgs(serviceStatus, operationId));
            })
                .Catch(exs =>
                {
                    logger.Error(exs.First(), "A callback event handler threw an exception (FirstTimeSetupCompleteChanged)");
                });
        }

        public void SettingsUpdated(Guid operationId, NamedStorableHolder namedStorableHolder)
        {
            Trial.Try(() =>
            {
                SettingsChangedUpdate?.Invoke(this, new SettingsUpdatedEventArgs(operationId, namedStorableHolder));
            })
                .Catch(exs =>
                {
                    logger.Error(exs.First(), "A callback event handler threw an exception (SettingsChangedUpdate)");
                });
        }

        /// <summary>
        /// A deletion sends the whole holder and uses the same args type as an update.
        /// </summary>
        public void SettingsDeleted(Guid operationId, NamedStorableHolder namedStorableHolder)
        {
            Trial.Try(() =>
            {
                SettingsChangedDelete?.Invoke(this, new SettingsUpdatedEventArgs(operationId, namedStorableHolder));
            })
                .Catch(exs =>
                {
                    logger.Error(exs.First(), "A callback event handler threw an exception (SettingsChangedDelete)");
                });
        }

        /// <summary>
        /// Sends the whole set of factory libraries in one event; SendFactoryMaterialLibrary raises
        /// a separate event for a single library.
        /// </summary>
        public void SendFactoryMaterialLibraries(Guid operationId, MaterialLibrary[] factoryMaterialLibraries)
        {
            Trial.Try(() =>
            {
                MaterialLibrariesReceived?.Invoke(this, new MaterialLibrariesEventArgs(factoryMaterialLibraries, operationId));
            })
                .Catch(exs =>
                {
                    logger.Error(exs.First(), "A callback event handler threw an exception (MaterialLibrariesReceived)");
                });
        }

        public void SendFactoryMaterialLibrary(Guid operationId, MaterialLibrary factoryMaterialLibrary)
        {
            Trial.Try(() =>
            {
                MaterialLibraryReceived?.Invoke(this, new MaterialLibraryEventArgs(factoryMaterialLibrary, operationId));
            })
                .Catch(exs =>
                {
                    logger.Error(exs.First(), "A callback event handler threw an exception (SendFactoryMaterialLibrary)");
                });
        }

        /// <summary>
        /// Only the library version is sent here, through its own event, not the library contents.
        /// </summary>
        public void SendFactoryMaterialLibraryVersion(Guid operationId, Version version)
        {
            Trial.Try(() =>
            {
                MaterialLibraryVersionReceived?.Invoke(this, new VersionOperationEventArgs(version, operationId));
            })
                .Catch(exs =>
                {
                    logger.Error(exs.First(), "A callback event handler threw an exception (SendFactoryMaterialLibraryVersion)");
                });
        }

        /// <summary>
        /// Uses the same args type as MaterialLibraryReceived, so the event raised, not the args,
        /// marks the library as deleted.
        /// </summary>
        public void SendWasDeletedFactoryMaterialLibrary(Guid operationId, MaterialLibrary deletedFactoryMaterialLibrary)
        {
            Trial.Try(() =>
            {
                MaterialLibraryDeleted?.Invoke(this, new MaterialLibraryEventArgs(deletedFactoryMaterialLibrary, operationId));
            })
                .Catch(exs =>
                {
                    logger.Error(exs.First(), "A callback event handler threw an exception (SendWasDeletedFactoryMaterialLibrary)");
                });
        }

        /// <summary>
        /// The connection strings are forwarded as-is, so subscribers receive the same array.
        /// </summary>
        public void SendManualConnections(Guid operationId, string[] connections)
        {
            Trial.Try(() =>
            {
                ManualConnectionsChanged?.Invoke(this, new ManualConnectionsEventArgs(connections, operationId));
            })
                .Catch(exs =>
                {
                    logger.Error(exs.First(), "A callback event handler threw an exception (SendManualConnections)");
                });
        }

        /// <summary>
        /// UserDataIdsChanged and UsersChanged share StringArrayOperationEventArgs, so the two
        /// kinds of array differ only in the event raised.
        /// </summary>
        public void SendUserDataEntryIds(string[] ids, Guid operationId)
        {
            Trial.Try(() =>
            {
                UserDataIdsChanged?.Invoke(this, new StringArrayOperationEventArgs(ids, operationId));
            })
                .Catch(exs =>
                {
                    logger.Error(exs.First(), "A callback event handler threw an exception (SendUserDataEntryIds)");
                });
        }

        public void SendUsers(string[] users, Guid operationId)
        {
            Trial.Try(() =>
            {
                UsersChanged?.Invoke(this, new StringArrayOperationEventArgs(users, operationId));
            })
                .Catch(exs =>
                {
                    logger.Error(exs.First(), "A callback event handler threw an exception (SendUsers)");
                });
        }

        /// <summary>
        /// The operationsId parameter is passed as the operation id, in the same place other
        /// methods pass operationId.
        /// </summary>
        public void SendNdtRunning(bool isRunning, Guid operationsId)
        {
            Trial.Try(() =>
            {
                NdtRunningChanged?.Invoke(this, new BooleanOperationEventArgs(isRunning, operationsId));
            })
                .Catch(exs =>
                {
                    logger.Error(exs.First(), "A callback event handler threw an exception (NdtRunningChanged)");
                });
        }

        /// <summary>
        /// DevicesStatusUpdated carries status containers, while SendDevices below raises
        /// DevicesReceived with the device objects themselves.
        /// </summary>
        public void SendDeviceStatuses(DeviceSynchronisationStatusContainer[] devices, Guid operationId)
        {
            Trial.Try(() =>
            {
                DevicesStatusUpdated?.Invoke(this, new DevicesSynchronisationStatusUpdateEventArgs(devices, operationId));
            })
                .Catch(exs =>
                {
                    logger.Error(exs.First(), "A callback event handler threw an exception (DevicesUpdated)");
                });
        }

        public void SendDevices(Device[] devices, Guid operationId)
        {
            Trial.Try(() =>
            {
                DevicesReceived?.Invoke(this, new DevicesOperationEventArgs(devices, operationId));
            })
                .Catch(exs =>
                {
                    logger.Error(exs.First(), "A callback event handler threw an exception (DevicesUpdated)");
                });
        }

        /// <summary>
        /// Sends an array of settings holders at once, unlike SettingsUpdated and SettingsDeleted,
        /// which handle one holder each.
        /// </summary>
        public void SendSettings(NamedStorableHolder[] settings, Guid operationId)
        {
            Trial.Try(() =>
            {
                SettingsSent?.Invoke(this, new NamedStorableHoldersEventArgs(settings, operationId));
            })
                .Catch(exs =>
                {
                    logger.Error(exs.First(), "A callback event handler threw an exception (SettingsSent)");
                });
        }

        /// <summary>
        /// The two flags and the port are forwarded as-is; no range check on remoteServerPort is
        /// made here.
        /// </summary>
        public void SendRemoteSettings(bool isUsingRemoteService, bool isRemoteServer, int remoteServerPort, Guid operationId)
        {
            Trial.Try(() =>
            {
                RemoteSettingsReceived?.Invoke(this, new RemoteSettingsEventArgs(isUsingRemoteService, isRemoteServer, remoteServerPort, operationId));
            })
                .Catch(exs =>
                {
                    logger.Error(exs.First(), "A callback event handler threw an exception (RemoteSettingsReceived)");
                });
        }

        /// <summary>
        /// SMTP details reach subscribers through SmtpInfoSent together with the operation id.
        /// </summary>
        public void SendSmptInfo(SMTPInfo info, Guid operationId)
        {
            Trial.Try(() =>
            {
                SmtpInfoSent?.Invoke(this, new SmtpInfoEventArgs(info, operationId));
            })
                .Catch(exs =>
                {
                    logger.Error(exs.First(), "A callback event handler threw an exception (SmtpInfoSent)");
                });
        }

        public void SendDetailedLogging(bool detailedLogging, Guid operationId)
        {
            Trial.Try(() =>
            {
                DetailedLoggingChanged?.Invoke(this, new BooleanOperationEventArgs(detailedLogging, operationId));
            })
                .Catch(exs =>
                {
                    logger.Error(exs.First(), "A callback event handler threw an exception (DetailedLoggingChanged)");
                });
        }

        public void SendWiFiSyncActive(bool active, Guid operationId)
        {
            Trial.Try(() =>
            {
                WifiSyncActiveChanged?.Invoke(this, new BooleanOperationEventArgs(active, operationId));
            })
                .Catch(exs =>
                {
                    logger.Error(exs.First(), "A callback event handler threw an exception (WifiSyncActiveChanged)");
                });
        }

        /// <summary>
        /// Log content arrives as raw bytes and is forwarded without decoding or copying here.
        /// </summary>
        public void SendServiceLog(byte[] logData, Guid operationId)
        {
            Trial.Try(() =>
            {
                ServiceLogSent?.Invoke(this, new ByteDataEventArgs(logData, operationId));
            })
                .Catch(exs =>
                {
                    logger.Error(exs.First(), "A callback event handler threw an exception (ServiceLogSent)");
                });
        }

        /// <summary>
        /// The action result of a manually triggered rule is forwarded unchanged with the operation
        /// id.
        /// </summary>
        public void SendManualTriggerExecutionResult(ActionResult actionResult, Guid operationId)
        {
            Trial.Try(() =>
            {
                ManualTriggerExecutionResultSent?.Invoke(this, new ManualTriggerExecutionResultEventArgs(actionResult, operationId));
            })
                .Catch(exs =>
                {
                    logger.Error(exs.First(), "A callback event handler threw an exception (ManualTriggerExecutionResultSent)");
                });
        }

        /// <summary>
        /// The outcome of first-time setup arrives as a ValidationResult and is forwarded
        /// unchanged.
        /// </summary>
        public void SendFirstTimeSetupResult(Guid operationId, ValidationResult validationResult)
        {
            Trial.Try(() =>
            {
                FirstTimeSetupResultSent?.Invoke(this, new ValidationResultEventArgs(validationResult, operationId));
            })
                .Catch(exs =>
                {
                    logger.Error(exs.First(), "A callback event handler threw an exception (FirstTimeSetupResultSent)");
                });
        }

        /// <summary>
        /// ReturnUpdateDevice and ReturnUpdateDeviceSync raise separate events with identical args,
        /// so a subscriber must listen to the event that matches the request it sent.
        /// </summary>
        public void ReturnUpdateDevice(Guid operationId, bool result)
        {
            Trial.Try(() =>
            {
                ReturningUpdateDevice?.Invoke(this, new BooleanOperationEventArgs(result, operationId));
            })
                .Catch(exs =>
                {
                    logger.Error(exs.First(), "A callback event handler threw an exception (ReturningUpdateDevice)");
                });
        }

        public void ReturnUpdateDeviceSync(Guid operationId, bool result)
        {
            Trial.Try(() =>
            {
                ReturningUpdateDeviceSync?.Invoke(this, new BooleanOperationEventArgs(result, operationId));
            })
                .Catch(exs =>
                {
                    logger.Error(exs.First(), "A callback event handler threw an exception (ReturningUpdateDeviceSync)");
                });
        }

        /// <summary>
        /// A device change arrives without an operation id, unlike most callbacks, so subscribers
        /// cannot tie it to a request.
        /// </summary>
        public void SendDeviceChange(Device device)
        {
            Trial.Try(() =>
            {
                DeviceChanged?.Invoke(this, new DeviceChangedEventArgs(device));
            })
                .Catch(exs =>
                {
                    logger.Error(exs.First(), "A callback event handler threw an exception (SendDeviceChanged)");
                });
        }

    }
}
