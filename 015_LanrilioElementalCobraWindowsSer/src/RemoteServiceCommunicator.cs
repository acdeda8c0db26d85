/*
 * Lets the Windows service use a remote WCF service over net.tcp as if it were a local database
 * and readings source. Each request method creates an operation Guid and parks a
 * ManualResetResultEventSlim under it in databaseTaskResetEvents. It then fires the asynchronous
 * WCF call and blocks for up to REMOTE_REPLY_TIMEOUT, until a callback handler wired in
 * setupEvents passes the reply to trySetResult, which removes the event by that Guid, stores the
 * result and signals it. Callbacks whose operation id is Guid.Empty, and several push-style
 * callbacks, are raised as this class's public events instead. Connect starts a background loop
 * that calls connect until registration succeeds, then pings every KEEP_ALIVE_DELAY in stayAlive
 * and reconnects when a pong is missed; globalLoopCounter makes any older loop exit once a newer
 * one starts.
 */
using Lanrilio.Elemental.Cobra.Automation;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.Common.Extentions;
using Lanrilio.Elemental.Cobra.WcfServiceClient;
using Lanrilio.Elemental.Database;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Materials;
using NLog;
using System;
using System.Collections.Concurrent;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;


namespace Lanrilio.Elemental.Cobra.WindowsService
{
    public partial class RemoteServiceCommunicator : IDatabase, IReadingsSource
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Milliseconds stayAlive sleeps between sending a ping and checking for its pong; also the
        /// pause after a stay-alive loop ends and before the outer loop reconnects.
        /// </summary>
        protected const int KEEP_ALIVE_DELAY = 1500;
        /// <summary>
        /// Milliseconds (15 s) connectAndKeepAlive sleeps after a failed connect attempt before
        /// trying again.
        /// </summary>
        protected const int RECONNECT_DELAY = 15 * 1000;
        /// <summary>
        /// Used only by WaitForServerReady, which blocks the calling thread for at most 30 s.
        /// </summary>
        protected const int WAIT_ON_SERVER_TIMEOUT = 30000;
        /// <summary>
        /// Upper bound, in milliseconds, that every request method waits for its reply; after it
        /// the method returns its fallback (false, null, an empty array or an empty loader).
        /// </summary>
        protected const int REMOTE_REPLY_TIMEOUT = 10000;

        /// <summary>
        /// Incremented each time connectAndKeepAlive gets past its keepRunning check; each loop
        /// keeps its own copy and stops as soon as the two differ, so only the newest loop keeps
        /// driving the connection.
        /// </summary>
        protected int globalLoopCounter;

        protected ApplicationSettings settings;
        protected WcfServiceClient.WcfServiceClient wcfServiceClient;
        /// <summary>
        /// Replaced by a new instance on every connect while other threads read it, hence volatile;
        /// event handlers are attached to whichever instance is current.
        /// </summary>
        protected volatile WcfServiceCallback wcfServiceCallback;
        protected volatile ServiceConnectionStatus serviceConnectionStatus;

        /// <summary>
        /// Set true by connectAndKeepAlive and false by Disconnect; the connect and stay-alive
        /// loops stop once it is false.
        /// </summary>
        protected bool keepRunning;
        /// <summary>
        /// Set by Reconnect so that a stay-alive loop still running tolerates one missed pong;
        /// stayAlive clears it when it uses it.
        /// </summary>
        protected bool keepRunningWasInterrupted;
        /// <summary>
        /// Becomes true after the first transition into CONNECTED and stays true, so only that
        /// first connection is reported with maintenance.
        /// </summary>
        protected bool wasConnectedBefore = false;
        /// <summary>
        /// Cleared by stayAlive before each ping and set by the pongReceived callback; checked
        /// after KEEP_ALIVE_DELAY.
        /// </summary>
        protected bool pongWasReceived;
        /// <summary>
        /// False only while Disconnect is unregistering, so that a Reconnect triggered meanwhile
        /// does nothing.
        /// </summary>
        protected bool disconnectGuard = true;
        /// <summary>
        /// Reconnect acts only when this has been set true from outside through ReconnectGuard, and
        /// clears it, so one set permits one reconnect.
        /// </summary>
        protected bool reconnectGuard = false;

        /// <summary>
        /// Static, so every instance of this class shares the same lock around the keepRunning
        /// check-and-set.
        /// </summary>
        private static ReaderWriterLockSlim keepRunningLock = new ReaderWriterLockSlim();
        /// <summary>
        /// Pending remote requests keyed by operation Guid; request methods add entries before
        /// sending, trySetResult removes the entry and signals it when the reply arrives.
        /// </summary>
        protected ConcurrentDictionary<Guid, ManualResetResultEventSlim> databaseTaskResetEvents = new ConcurrentDictionary<Guid, ManualResetResultEventSlim>();

        /// <summary>
        /// Returned by RegisterConsumer in connect and sent with every remote call; Guid.Empty
        /// there means registration failed.
        /// </summary>
        protected Guid consumerId;

        public event ServiceConnectionStatusChangedHandler ConnectionStatusChanged;
        public event DeviceSynchronisationStatusUpdateHandler DeviceSyncStatusReceived;
        public event AutomationRuleActiveChangedHandler AutomationRuleActiveReceived;
        public event ReadingReceivedHandler ReadingReceived;
        public event StringArrayOperationHandler UserDataIdsReceived;
        public event ManualTriggerExecutionResultHandler ManualTriggerExecutionResult;
        public event BooleanOperationHandler NdtRunningChanged;
        public event SettingsUpdatedEventHandler SettingsChangedUpdate;
        public event SettingsUpdatedEventHandler SettingsChangedDelete;
        public event DeviceChangedEventHandler DeviceChanged;

        /// <summary>
        /// Only stores settings; nothing connects until Connect is called.
        /// </summary>
        public RemoteServiceCommunicator( ApplicationSettings settings )
        {
            this.settings = settings;
            this.serviceConnectionStatus = ServiceConnectionStatus.NOT_CONNECTED;
        }

        public ServiceConnectionStatus ServiceConnectionStatus
        {
            get
            {
                return serviceConnectionStatus;
            }
            // Every assignment raises ConnectionStatusChanged, even when the value does not
            // change, and the handlers run synchronously on the thread that assigned.
            protected set
            {
                serviceConnectionStatus = value;
                logger.Trace($"Connection status is now '{serviceConnectionStatus}'.");
                // True only on the first transition into CONNECTED: for the sequence CONNECTED,
                // NOT_CONNECTED, CONNECTED the first event carries true and the second false.
                bool withMaintenance = serviceConnectionStatus == ServiceConnectionStatus.CONNECTED && !wasConnectedBefore;
                ConnectionStatusChanged?.Invoke(
                    this,
                    new ServiceConnectionStatusChangedEventArgs(ServiceConnectionStatus, withMaintenance)
                );

                // Updated after the event is raised so that withMaintenance above still reflects
                // the state before this connection.
                if (serviceConnectionStatus == ServiceConnectionStatus.CONNECTED)
                {
                    wasConnectedBefore = true;
                }
            }
        }

        public bool WasConnectedBefore
        {
            get { return wasConnectedBefore; }
        }

        /// <summary>
        /// Must be set to true before Reconnect will do anything; Reconnect resets it to false.
        /// </summary>
        public bool ReconnectGuard
        {
            get { return reconnectGuard; }
            set { reconnectGuard = value; }
        }

        /// <summary>
        /// Returns at once; the connect and keep-alive loop runs on a thread-pool thread, and a
        /// call made while keepRunning is already true ends there without starting a second loop.
        /// </summary>
        public void Connect()
        {
            Task.Run(new Action(() =>
            connectAndKeepAlive()
            ));
        }

        /// <summary>
        /// Marks the connection NOT_CONNECTED, stops the loops through keepRunning, unregisters the
        /// consumer and detaches the callback handlers, then calls Reconnect, which only acts if
        /// reconnectGuard was set.
        /// </summary>
        public void Disconnect()
        {
            // Keeps Reconnect inert while the status change below notifies handlers and while
            // unregistering is in progress.
            disconnectGuard = false;
            ServiceConnectionStatus = ServiceConnectionStatus.NOT_CONNECTED;
            try
            {
                // Clearing keepRunning lets the current stay-alive loop end and lets a later
                // Connect start a fresh loop.
                keepRunning = false;
                logger.Trace("Unregistering consumer ...");
                wcfServiceClient.UnregisterConsumer(consumerId);
                disconnectEvents(wcfServiceCallback);
                // The guard is restored before Reconnect so that call can go ahead when
                // reconnectGuard allows it; on failure it is restored in the catch, without
                // reconnecting.
                disconnectGuard = true;
                Reconnect();
            }
            catch (Exception e)
            {
                disconnectGuard = true;
                logger.Error(e, "Error unregistering consumer.");
            }

            // The client is closed even when unregistering failed.
            try
            {
                wcfServiceClient.Close();
            }
            catch
            {
                // Abort is called only when Close throws; the conditional access skips it when no
                // client was ever created.
                wcfServiceClient?.Abort();
            }
        }

        /// <summary>
        /// Fire-and-forget: no reset event is registered, so nothing waits for a reply to this
        /// operation id.
        /// </summary>
        public void ForwardSynchronisationStatus(DeviceSynchronisationStatusContainer deviceSynchronisationStatuses)
        {
            Guid operationId = Guid.NewGuid();
            logger.Trace($"Sending synchronisation status '{deviceSynchronisationStatuses.Status}' with id '{operationId}' to remote.");

            wcfServiceClient.SendDeviceSyncStatusesToRemoteAsync(consumerId, operationId, deviceSynchronisationStatuses);
        }

        /// <summary>
        /// Dispatches on the simple name of the given type; only OnStopSync sends anything to the
        /// remote, OnTime and OnReadingSync do nothing, and any other name only logs a warning.
        /// Send errors are logged, not thrown.
        /// </summary>
        public void ExecuteTriggers(Type type, long[] resultsArray)
        {
            Guid operationId = Guid.NewGuid();
            switch (type.Name)
            {
                case "OnStopSync":
                    {
                        try
                        {
                            // resultsArray is interpolated by its ToString, so the log shows the
                            // array type rather than its values.
                            logger.Trace($"Sending Trigger with id '{operationId}'. Parameters: {consumerId}, {resultsArray}");
                            wcfServiceClient.SendTriggersToRemoteOnStopSyncAsync(consumerId, operationId, resultsArray);
                            logger.Trace($"Sent triggers to remote OnStopSync.");
                        }
                        catch (Exception e)
                        {
                            logger.Error(e, $"Could not send syncronized reading to the remote.");
                        }
                    }
                    break;
                case "OnTime":
                    break;
                case "OnReadingSync":
                    break;
                default:
                    logger.Warn("RemoteServiceCommnicator.ExecuteTriggers(" + type.Name + ") is not implemented");
                    break;
            }

        }

        /// <summary>
        /// The caller supplies the identifier; no reset event is registered here, and the outcome
        /// comes back through the ManualTriggerExecutionResult event.
        /// </summary>
        public void SendManuallyExecuteTriggersToRemote(Guid resultIdentifyer, long triggerId, long[] readingIds)
        {
            try
            {
                logger.Trace($"Sending manual trigger with id '{resultIdentifyer}'. Parameters: {consumerId}, {triggerId}, {readingIds}");
                wcfServiceClient.ManuallyExecuteTriggerAsync(consumerId, resultIdentifyer, triggerId, readingIds);
            }
            catch (Exception e)
            {
                logger.Error(e, $"Could not send syncronized reading to the remote.");
            }
        }

        /// <summary>
        /// Sends with a fresh Guid that nothing waits on; exceptions from the send are not caught
        /// here.
        /// </summary>
        internal void SetAutomationRuleActive(long id, bool active)
        {
            wcfServiceClient.SendAutomationRuleActiveToRemoteAsync(consumerId, Guid.NewGuid(), id, active);
        }

        /// <summary>
        /// Shows the request pattern most methods below repeat: register a reset event under a new
        /// operation id, send, wait up to REMOTE_REPLY_TIMEOUT and read the stored reply. On
        /// timeout the entry stays in databaseTaskResetEvents, and a reply that arrives later is
        /// stored there but no caller reads it.
        /// </summary>
        public Task<bool> Delete(Device device)
        {
            return TaskExtentions.StartAndReturnTask(() =>
            {
                var operationId = Guid.NewGuid();
                var resetEvent = new ManualResetResultEventSlim();

                // The entry must exist before the send so that a reply arriving immediately
                // already finds it; with a fresh Guid this TryAdd practically always succeeds.
                if (!databaseTaskResetEvents.TryAdd(operationId, resetEvent))
                {
                    logger.Error($"Unable to add database task event delete device with guid '{operationId.ToString()}'.");
                    return false;
                }

                // Returns without waiting for the server; the answer arrives on the callback
                // channel.
                wcfServiceClient.DeleteDeviceAsync(consumerId, operationId, device);

                // The boolean returned by Wait is ignored; whether Result is set decides the
                // outcome.
                resetEvent.Wait(REMOTE_REPLY_TIMEOUT);

                // A null Result means either no reply in time or a reply that itself carried null;
                // both yield false.
                if (resetEvent?.Result != null)
                {
                    logger.Trace($"Delete device reply received with guid '{operationId.ToString()}'.");
                    // The stored reply is cast directly, so it must be a boolean.
                    return (bool)resetEvent.Result;
                }
                logger.Error($"No delete device reply received with guid '{operationId.ToString()}'.");
                return false;
            });
        }

        /// <summary>
        /// Same request pattern as Delete(Device), sending the reading; false on registration
        /// failure or when no reply arrives.
        /// </summary>
        public Task<bool> Delete(Reading reading)
        {
            return TaskExtentions.StartAndReturnTask(() =>
            {
                var operationId = Guid.NewGuid();
                var resetEvent = new ManualResetResultEventSlim();

                if (!databaseTaskResetEvents.TryAdd(operationId, resetEvent))
                {
                    logger.Error($"Unable to add database task event delete reading with guid '{operationId.ToString()}'.");
                    return false;
                }

                wcfServiceClient.DeleteReadingAsync(consumerId, operationId, reading);

                resetEvent.Wait(REMOTE_REPLY_TIMEOUT);

                if (resetEvent?.Result != null)
                {
                    logger.Trace($"Delete reading reply received with guid '{operationId.ToString()}'.");
                    return (bool)resetEvent.Result;
                }
                logger.Error($"No delete reading reply received with guid '{operationId.ToString()}'.");
                return false;
            });
        }

        /// <summary>
        /// Same request pattern for a settings holder; the parameter hides the settings field
        /// inside this method.
        /// </summary>
        public Task<bool> Delete(NamedStorableHolder settings)
        {
            return TaskExtentions.StartAndReturnTask(() =>
            {
                var operationId = Guid.NewGuid();
                var resetEvent = new ManualResetResultEventSlim();

                if (!databaseTaskResetEvents.TryAdd(operationId, resetEvent))
                {
                    logger.Error($"Unable to add database task event to delete setting with guid '{operationId.ToString()}'.");
                    return false;
                }

                wcfServiceClient.DeleteSettingsAsync(consumerId, operationId, settings);

                resetEvent.Wait(REMOTE_REPLY_TIMEOUT);

                if (resetEvent?.Result != null)
                {
                    logger.Trace($"Delete setting reply received with guid '{operationId.ToString()}'.");
                    return (bool)resetEvent.Result;
                }
                logger.Error($"No delete setting reply received with guid '{operationId.ToString()}'.");
                return false;
            });
        }

        /// <summary>
        /// Runs two remote round trips: first fetches the library by name through
        /// GetFactoryMaterialLibrary, then sends the delete with the fetched object, so the worst
        /// case is about twice REMOTE_REPLY_TIMEOUT, roughly 20 s.
        /// </summary>
        public Task<bool> DeleteFactoryMaterialLibrary(string materialLibraryName)
        {
            return TaskExtentions.StartAndReturnTask(() =>
            {
                // The continuation's Result is read synchronously, so this task's thread blocks
                // until the lookup and the delete have both finished.
                return this.GetFactoryMaterialLibrary(materialLibraryName).ContinueWith(task =>
                {
                    // A failed or empty lookup returns false without sending any delete request.
                    if (task.IsFaulted)
                    {
                        logger.Error(task.Exception, "Error getting material library from name for deletion");
                        return false;
                    }
                    if (task.Result == null)
                    {
                        logger.Error("Did not get factory material library.");
                        return false;
                    }

                    var operationId = Guid.NewGuid();
                    var resetEvent = new ManualResetResultEventSlim();

                    if (!databaseTaskResetEvents.TryAdd(operationId, resetEvent))
                    {
                        logger.Error($"Unable to add database task event to delete factory material library with guid '{operationId.ToString()}'.");
                        return false;
                    }

                    wcfServiceClient.DeleteFactoryMaterialLibraryAsync(consumerId, operationId, task.Result);

                    resetEvent.Wait(REMOTE_REPLY_TIMEOUT);

                    if (resetEvent?.Result != null)
                    {
                        logger.Trace($"Delete factory material library reply received with guid '{operationId.ToString()}'.");
                        return (bool)resetEvent.Result;
                    }
                    logger.Error($"No delete factory material library reply received with guid '{operationId.ToString()}'.");
                    return false;
                }).Result;
            });
        }
        /// <summary>
        /// Three-way answer: true or false from the remote, or null when the request could not be
        /// registered or no reply arrived in time.
        /// </summary>
        public Task<bool?> Exists(Device device)
        {
            return TaskExtentions.StartAndReturnTask(() =>
            {
                var operationId = Guid.NewGuid();
                logger.Trace($"Sending exists(device) request '{operationId.ToString()}' with consumerId '{consumerId}'.");
                var resetEvent = new ManualResetResultEventSlim();

                if (!databaseTaskResetEvents.TryAdd(operationId, resetEvent))
                {
                    logger.Error($"Unable to add database task event device exists with guid '{operationId.ToString()}'.");
                    return null;
                }

                wcfServiceClient.RequestExistsDeviceAsync(consumerId, operationId, device);
                resetEvent.Wait(REMOTE_REPLY_TIMEOUT);

                if (resetEvent?.Result != null)
                {
                    logger.Trace($"Device exists reply received with guid '{operationId.ToString()}'.");
                    return (bool?)resetEvent.Result;
                }
                logger.Error($"No device exists reply received with guid '{operationId.ToString()}'.");
                return null;
            });
        }

        /// <summary>
        /// Blocks the calling thread for up to WAIT_ON_SERVER_TIMEOUT and needs connect to have
        /// run, since it attaches to the current wcfServiceCallback. It returns nothing; the result
        /// only goes to the log.
        /// </summary>
        public void WaitForServerReady()
        {
            // Attached only for the duration of this wait and removed at the end whatever the
            // outcome.
            wcfServiceCallback.ServiceStatusChanged += onServiceStatusChanged;

            var operationId = Guid.NewGuid();
            var resetEvent = new ManualResetResultEventSlim();

            // The wait is registered under Guid.Empty rather than operationId, so it is released
            // only by a RUNNING status callback whose OperationId is Guid.Empty; if an earlier
            // Guid.Empty entry is still present, TryAdd fails and the wait below simply runs out.
            if (!databaseTaskResetEvents.TryAdd(Guid.Empty, resetEvent))
            {
                logger.Error($"Unable to add database task event delete device with guid '{operationId.ToString()}'.");
            }

            wcfServiceClient.RequestServiceStatusAsync(consumerId, operationId);

            resetEvent.Wait(WAIT_ON_SERVER_TIMEOUT);

            if (resetEvent?.Result != null)
            {
                logger.Trace($"Request service status reply received with guid '{operationId.ToString()}'.");
            }
            else
            {
                logger.Error($"No delete device reply received with guid '{operationId.ToString()}'.");
            }

            wcfServiceCallback.ServiceStatusChanged -= onServiceStatusChanged;
        }

        /// <summary>
        /// Sends the generalized form of the query reading rather than the object itself; null
        /// means unknown.
        /// </summary>
        public Task<bool?> Exists(IQueryReading queryReading)
        {
            return TaskExtentions.StartAndReturnTask(() =>
            {
                var operationId = Guid.NewGuid();
                logger.Trace($"Sending exists(queryReading) request '{operationId.ToString()}' with consumerId '{consumerId}'.");
                var resetEvent = new ManualResetResultEventSlim();

                if (!databaseTaskResetEvents.TryAdd(operationId, resetEvent))
                {
                    logger.Error($"Unable to add database task event query reading exists with guid '{operationId.ToString()}'.");
                    return null;
                }

                wcfServiceClient.RequestExistsQueryReadingAsync(consumerId, operationId, queryReading.GetGeneralized());

                resetEvent.Wait(REMOTE_REPLY_TIMEOUT);

                if (resetEvent?.Result != null)
                {
                    logger.Trace($"Query reading exists reply received with guid '{operationId.ToString()}'.");
                    return (bool?)resetEvent.Result;
                }
                logger.Error($"No reply received of query reading exists with guid '{operationId.ToString()}'.");
                return null;
            });
        }

        /// <summary>
        /// Same three-way pattern as Exists(Device), for a reading.
        /// </summary>
        public Task<bool?> Exists(Reading reading)
        {
            return TaskExtentions.StartAndReturnTask(() =>
            {
                var operationId = Guid.NewGuid();
                logger.Trace($"Sending exists(reading) request '{operationId.ToString()}' with consumerId '{consumerId}'.");
                var resetEvent = new ManualResetResultEventSlim();

                if (!databaseTaskResetEvents.TryAdd(operationId, resetEvent))
                {
                    logger.Error($"Unable to add database task event reading exists with guid '{operationId.ToString()}'.");
                    return null;
                }

                wcfServiceClient.RequestExistsReadingAsync(consumerId, operationId, reading);

                resetEvent.Wait(REMOTE_REPLY_TIMEOUT);

                if (resetEvent?.Result != null)
                {
                    logger.Trace($"Reading exists reply received with guid '{operationId.ToString()}'.");
                    return (bool?)resetEvent.Result;
                }
                logger.Error($"No reading exists reply received with guid '{operationId.ToString()}'.");
                return null;
            });
        }

        /// <summary>
        /// The remote service offers no data entry existence request, so the answer is unknown
        /// (null), as for a database that cannot tell.
        /// </summary>
        public Task<bool?> Exists(Generalized.Condition.DataEntryCompare<Generalized.Data.DataEntryId> dataEntryCompare)
        {
            return Task.FromResult<bool?>(null);
        }

        /// <summary>
        /// Asks by library name; true or false from the remote, or null when unknown.
        /// </summary>
        public Task<bool?> ExistsFactoryMaterialLibrary(string materialLibraryName)
        {
            return TaskExtentions.StartAndReturnTask(() =>
            {
                var operationId = Guid.NewGuid();
                var resetEvent = new ManualResetResultEventSlim();

                if (!databaseTaskResetEvents.TryAdd(operationId, resetEvent))
                {
                    logger.Error($"Unable to add database task event factory material library exists with guid '{operationId.ToString()}'.");
                    return null;
                }

                wcfServiceClient.RequestExistsFactoryMaterialLibraryAsync(consumerId, operationId, materialLibraryName);

                resetEvent.Wait(REMOTE_REPLY_TIMEOUT);

                if (resetEvent?.Result != null)
                {
                    logger.Trace($"Factory material library exists reply received with guid '{operationId.ToString()}'.");
                    return (bool?)resetEvent.Result;
                }
                logger.Error($"No factory material library exists reply received with guid '{operationId.ToString()}'.");
                return null;
            });
        }

        /// <summary>
        /// Returns an empty array both on failure and on an empty result, so callers cannot tell
        /// the two apart.
        /// </summary>
        public Task<Device[]> Get(Generalized.Condition.Devices condition)
        {
            return TaskExtentions.StartAndReturnTask(() =>
            {
                var operationId = Guid.NewGuid();
                logger.Trace($"Sending get(devices) request '{operationId}' with consumerId '{consumerId}'.");
                var resetEvent = new ManualResetResultEventSlim();

                if (!databaseTaskResetEvents.TryAdd(operationId, resetEvent))
                {
                    logger.Error($"Unable to add database task event to get devices with guid '{operationId.ToString()}'.");
                    return new Device[0];
                }

                wcfServiceClient.RequestDevicesAsync(consumerId, operationId, condition);

                resetEvent.Wait(REMOTE_REPLY_TIMEOUT);

                if (resetEvent?.Result != null)
                {
                    logger.Trace($"Devices received with guid '{operationId.ToString()}'.");
                    // The reply is cast to Device[]; onDevicesReceived stores the devices array
                    // from the callback.
                    return (Device[])resetEvent.Result;
                }
                logger.Error($"No devices received with guid '{operationId.ToString()}'.");
                return new Device[0];
            });
        }

        /// <summary>
        /// Same pattern as the device query; the reply, stored by onReadingsReceived, is cast to
        /// Reading[] and an empty array stands for failure.
        /// </summary>
        public Task<Reading[]> Get(Generalized.Condition.Readings condition)
        {
            return TaskExtentions.StartAndReturnTask(() =>
            {
                var operationId = Guid.NewGuid();
                logger.Trace($"Sending get(readings) request '{operationId}' with consumerId '{consumerId}'.");
                var resetEvent = new ManualResetResultEventSlim();

                if (!databaseTaskResetEvents.TryAdd(operationId, resetEvent))
                {
                    logger.Error($"Unable to add database task event to get devices with guid '{operationId.ToString()}'.");
                    return new Reading[0];
                }

                wcfServiceClient.RequestReadingsAsync(consumerId, operationId, condition);

                resetEvent.Wait(REMOTE_REPLY_TIMEOUT);

                if (resetEvent?.Result != null)
                {
                    logger.Trace($"Devices received with guid '{operationId.ToString()}'.");
                    return (Reading[])resetEvent.Result;
                }
                logger.Error($"No devices received with guid '{operationId.ToString()}'.");
                return new Reading[0];
            });
        }

        /// <summary>
        /// Answered through onUserDataIdsReceived when the callback carries this non-empty
        /// operation id; a callback with Guid.Empty is raised as UserDataIdsReceived instead.
        /// </summary>
        public Task<string[]> GetAllUserDataIds()
        {
            return TaskExtentions.StartAndReturnTask(() =>
            {
                var operationId = Guid.NewGuid();
                logger.Trace($"Sending GetAllUserDataIds request '{operationId}'");
                var resetEvent = new ManualResetResultEventSlim();

                if (!databaseTaskResetEvents.TryAdd(operationId, resetEvent))
                {
                    logger.Error($"Unable to add database task event to get user data ids with guid '{operationId.ToString()}'.");
                    return new string[0];
                }

                wcfServiceClient.RequestUserDataEntryIdsAsync(consumerId, operationId);

                resetEvent.Wait(REMOTE_REPLY_TIMEOUT);

                if (resetEvent?.Result != null)
                {
                    logger.Trace($"User data ids received with guid '{operationId.ToString()}'.");
                    return (string[])resetEvent.Result;
                }
                logger.Error($"No user data ids received with guid '{operationId.ToString()}'.");
                return new string[0];
            });
        }

        /// <summary>
        /// Returns the user list from the remote, or an empty array on failure or timeout.
        /// </summary>
        public Task<string[]> GetAllUsers()
        {
            return TaskExtentions.StartAndReturnTask(() =>
            {
                var operationId = Guid.NewGuid();
                var resetEvent = new ManualResetResultEventSlim();

                if (!databaseTaskResetEvents.TryAdd(operationId, resetEvent))
                {
                    logger.Error($"Unable to add database task event to get users with guid '{operationId.ToString()}'.");
                    return new string[0];
                }

                wcfServiceClient.RequestAllUsersAsync(consumerId, operationId);

                resetEvent.Wait(REMOTE_REPLY_TIMEOUT);

                if (resetEvent?.Result != null)
                {
                    logger.Trace($"Users received with guid '{operationId.ToString()}'.");
                    return (string[])resetEvent.Result;
                }
                logger.Error($"No users received with guid '{operationId.ToString()}'.");
                return new string[0];
            });
        }

        /// <summary>
        /// onFactoryMaterialLibrariesReceived links every material to its parent library before
        /// storing the array; a callback with no libraries stores nothing, so this method then
        /// waits out the timeout.
        /// </summary>
        public Task<MaterialLibrary[]> GetFactoryMaterialLibraries()
        {
            return TaskExtentions.StartAndReturnTask(() =>
            {
                var operationId = Guid.NewGuid();
                logger.Trace($"Sending GetFactoryMaterialLibraries request '{operationId}'");
                var resetEvent = new ManualResetResultEventSlim();

                if (!databaseTaskResetEvents.TryAdd(operationId, resetEvent))
                {
                    logger.Error($"Unable to add database task event to get factory material libraries with guid '{operationId.ToString()}'.");
                    return new MaterialLibrary[0];
                }

                wcfServiceClient.RequestAllFactoryMaterialLibrariesAsync(consumerId, operationId);

                resetEvent.Wait(REMOTE_REPLY_TIMEOUT);

                if (resetEvent?.Result != null)
                {
                    logger.Trace($"Factory material libraries received with guid '{operationId.ToString()}'.");
                    return (MaterialLibrary[])resetEvent.Result;
                }
                logger.Error($"No factory material libraries received with guid '{operationId.ToString()}'.");
                return new MaterialLibrary[0];
            });
        }


        /// <summary>
        /// Returns null when the request could not be registered or no library arrived;
        /// DeleteFactoryMaterialLibrary depends on that null.
        /// </summary>
        public Task<MaterialLibrary> GetFactoryMaterialLibrary(string materialLibraryName)
        {
            return TaskExtentions.StartAndReturnTask(() =>
            {
                var operationId = Guid.NewGuid();
                var resetEvent = new ManualResetResultEventSlim();

                if (!databaseTaskResetEvents.TryAdd(operationId, resetEvent))
                {
                    logger.Error($"Unable to add database task event to get factory material library with guid '{operationId.ToString()}'.");
                    return null;
                }

                wcfServiceClient.RequestFactoryMaterialLibraryAsync(consumerId, operationId, materialLibraryName);

                resetEvent.Wait(REMOTE_REPLY_TIMEOUT);

                if (resetEvent?.Result != null)
                {
                    logger.Trace($"Factory material library received with guid '{operationId.ToString()}'.");
                    return (MaterialLibrary)resetEvent.Result;
                }
                logger.Error($"No factory material library received with guid '{operationId.ToString()}'.");
                return null;
            });
        }

        /// <summary>
        /// Returns the version the remote reports for the named library, or null on failure or
        /// timeout.
        /// </summary>
        public Task<Version> GetFactoryMaterialLibraryVersion(string materialLibraryName)
        {
            return TaskExtentions.StartAndReturnTask(() =>
            {
                var operationId = Guid.NewGuid();
                var resetEvent = new ManualResetResultEventSlim();

                if (!databaseTaskResetEvents.TryAdd(operationId, resetEvent))
                {
                    logger.Error($"Unable to add database task event to get factory material library version with guid '{operationId.ToString()}'.");
                    return null;
                }

                wcfServiceClient.RequestFactoryMaterialLibraryVersionAsync(consumerId, operationId, materialLibraryName);

                resetEvent.Wait(REMOTE_REPLY_TIMEOUT);

                if (resetEvent?.Result != null)
                {
                    logger.Trace($"Factory material library version received with guid '{operationId.ToString()}'.");
                    return (Version)resetEvent.Result;
                }
                logger.Error($"No factory material library version received with guid '{operationId.ToString()}'.");
                return null;
            });
        }

        /// <summary>
        /// The caller supplies the id, used both as the dictionary key and as the request id;
        /// onProgressiveReadingsReceived matches on it. Reusing an id that is still pending makes
        /// TryAdd fail and yields an empty loader created with 0.
        /// </summary>
        public Task<ProgressiveLoader<Reading>> GetProgressive(Generalized.Condition.Readings condition, Guid id)
        {
            return TaskExtentions.StartAndReturnTask(() =>
            {
                var resetEvent = new ManualResetResultEventSlim();

                if (!databaseTaskResetEvents.TryAdd(id, resetEvent))
                {
                    logger.Error($"Unable to add database task event to get readings progressivly with guid '{id.ToString()}'.");
                    return new ProgressiveLoader<Reading>(0);
                }

                wcfServiceClient.RequestReadingsProgressiveAsync(consumerId, id, condition);

                resetEvent.Wait(REMOTE_REPLY_TIMEOUT);

                if (resetEvent?.Result != null)
                {
                    logger.Trace($"Progressive readings loader received with guid '{id.ToString()}'.");
                    return (ProgressiveLoader<Reading>)resetEvent.Result;
                }
                logger.Error($"No progressive readings loader received with guid '{id.ToString()}'.");
                return new ProgressiveLoader<Reading>(0);
            });
        }

        /// <summary>
        /// Answered through onReadingReceived when the callback carries this operation id; null on
        /// failure or timeout.
        /// </summary>
        public Task<Reading> GetReading(long storageId)
        {
            return TaskExtentions.StartAndReturnTask(() =>
            {
                logger.Trace($"Sending getReading(storageId) '{storageId.ToString()}' request with consumerId '{consumerId}'.");
                var operationId = Guid.NewGuid();
                var resetEvent = new ManualResetResultEventSlim();

                if (!databaseTaskResetEvents.TryAdd(operationId, resetEvent))
                {
                    logger.Error($"Unable to add database task event to get reading with guid '{operationId.ToString()}'.");
                    return null;
                }

                wcfServiceClient.RequestReadingAsync(consumerId, operationId, storageId);

                resetEvent.Wait(REMOTE_REPLY_TIMEOUT);

                if (resetEvent?.Result != null)
                {
                    logger.Trace($"GetReading received with guid '{operationId.ToString()}'.");
                    return (Reading)resetEvent.Result;
                }
                logger.Error($"No reading received with guid '{operationId.ToString()}'.");
                return null;
            });
        }

        /// <summary>
        /// Filled by onSettingsReceived; an empty array stands for failure or timeout.
        /// </summary>
        public Task<NamedStorableHolder[]> GetUserSettings()
        {
            return TaskExtentions.StartAndReturnTask(() =>
            {
                var operationId = Guid.NewGuid();
                var resetEvent = new ManualResetResultEventSlim();

                if (!databaseTaskResetEvents.TryAdd(operationId, resetEvent))
                {
                    logger.Error($"Unable to add database task event to get user settings with guid '{operationId.ToString()}'.");
                    return new NamedStorableHolder[0];
                }

                wcfServiceClient.RequestSettingsAsync(consumerId, operationId);

                resetEvent.Wait(REMOTE_REPLY_TIMEOUT);

                if (resetEvent?.Result != null)
                {
                    logger.Trace($"Settings received with guid '{operationId.ToString()}'.");
                    return (NamedStorableHolder[])resetEvent.Result;
                }
                logger.Error($"No settings received with guid '{operationId.ToString()}'.");
                return new NamedStorableHolder[0];
            });
        }

        /// <summary>
        /// Expects the remote to answer with a Device[] and copies the storage id of its first
        /// element into the caller's device, so the argument is changed on success. Returns true
        /// only when the reply was a Device[] whose first device passes GetStorage.
        /// </summary>
        public Task<bool> Store(Device device)
        {
            return TaskExtentions.StartAndReturnTask(() =>
            {
                var operationId = Guid.NewGuid();
                var resetEvent = new ManualResetResultEventSlim();

                if (!databaseTaskResetEvents.TryAdd(operationId, resetEvent))
                {
                    logger.Error($"Unable to add database task event to store device with guid '{operationId.ToString()}'.");
                    return false;
                }

                wcfServiceClient.SendStoreDeviceAsync(consumerId, operationId, device);

                resetEvent.Wait(REMOTE_REPLY_TIMEOUT);

                if (resetEvent?.Result != null)
                {
                    if(resetEvent.Result is Device[] array)
                    {
                        Device resultDevice = (array)?[0];
                        if (!resultDevice.GetStorage())
                        {
                            logger.Error($"Did not receive Device StorageId by remote.");
                            return false;
                        }
                        // The caller's device receives the remote storage id so later updates and
                        // deletes refer to the stored record.
                        device.SetStorage(resultDevice.StorageId.Value);
                        logger.Trace($"Success store(device) indicator received with guid '{operationId.ToString()}' and StorageId '{resultDevice.StorageId}'.");
                    }
                    else
                    {
                        logger.Warn($"Store(device) received with guid '{operationId.ToString()}' but it is no Device.");
                    }
                    // A reply of any other type was only logged above and makes this false.
                    return resetEvent.Result is Device[];
                }
                logger.Error($"Store(device): No success indicator received with guid '{operationId.ToString()}'.");
                return false;
            });
        }

        /// <summary>
        /// Same as Store(Device) except that the reply is expected to be a single Reading, whose
        /// storage id is copied into the caller's reading.
        /// </summary>
        public Task<bool> Store(Reading reading)
        {
            return TaskExtentions.StartAndReturnTask(() =>
            {
                var operationId = Guid.NewGuid();
                logger.Trace($"Sending store(reading) with operationId '{operationId.ToString()}' and storageID '{reading.StorageId}'.");

                var resetEvent = new ManualResetResultEventSlim();

                if (!databaseTaskResetEvents.TryAdd(operationId, resetEvent))
                {
                    logger.Error($"Unable to add database task event to store reading with guid '{operationId.ToString()}'.");
                    return false;
                }

                wcfServiceClient.SendStoreReadingAsync(consumerId, operationId, reading);

                resetEvent.Wait(REMOTE_REPLY_TIMEOUT);

                if (resetEvent?.Result != null)
                {
                    if(resetEvent.Result is Reading resultReading)
                    {
                        if (!resultReading.GetStorage())
                        {
                            logger.Error($"Did not receive StorageId by remote.");
                            return false;
                        }
                        reading.SetStorage(resultReading.StorageId.Value);
                        logger.Trace($"Success store(reading) indicator received with guid '{operationId.ToString()}' and StorageId '{resultReading.StorageId}'.");
                    }
                    else
                    {
                        logger.Warn($"Store(reading) received with guid '{operationId.ToString()}' but it is no Reading.");
                    }
                    return (resetEvent.Result is Reading);
                }
                logger.Error($"Store(reading): No reading received with guid '{operationId.ToString()}'.");
                return false;
            });
        }

        /// <summary>
        /// Uses the same remote call as Update(NamedStorableHolder) but also copies the returned
        /// storage id into the caller's holder; true only when the reply is a NamedStorableHolder
        /// that passes GetStorage.
        /// </summary>
        public Task<bool> Store(NamedStorableHolder namedStorableHolder)
        {
            return TaskExtentions.StartAndReturnTask(() =>
            {
                var operationId = Guid.NewGuid();
                var resetEvent = new ManualResetResultEventSlim();

                if (!databaseTaskResetEvents.TryAdd(operationId, resetEvent))
                {
                    logger.Error($"Unable to add database task event to store setting with guid '{operationId.ToString()}'.");
                    return false;
                }

                wcfServiceClient.AddOrUpdateSettingsAsync(consumerId, operationId, namedStorableHolder);

                resetEvent.Wait(REMOTE_REPLY_TIMEOUT);

                if (resetEvent?.Result != null)
                {
                    if(resetEvent.Result is NamedStorableHolder resultHolder)
                    {
                        if (!resultHolder.GetStorage())
                        {
                            logger.Error($"Did not receive NSH StorageId by remote.");
                            return false;
                        }
                        namedStorableHolder.SetStorage(resultHolder.StorageId.Value);
                        logger.Trace($"Success store (nsh) indicator received with guid '{operationId.ToString()}' and StorageId '{resultHolder.StorageId}'.");
                    }
                    else
                    {
                        logger.Warn($"Store (nsh) received with guid '{operationId.ToString()}' but it is no Reading.");
                    }
                    return resetEvent.Result is NamedStorableHolder;
                }
                logger.Error($"Store(nsh): No success indicator received with guid '{operationId.ToString()}'.");
                return false;
            });
        }

        /// <summary>
        /// Uses the same remote call as Update(MaterialLibrary), but here the reply is cast
        /// directly and must be a boolean.
        /// </summary>
        public Task<bool> Store(MaterialLibrary materialLibrary)
        {
            return TaskExtentions.StartAndReturnTask(() =>
            {
                var operationId = Guid.NewGuid();
                var resetEvent = new ManualResetResultEventSlim();

                if (!databaseTaskResetEvents.TryAdd(operationId, resetEvent))
                {
                    logger.Error($"Unable to add database task event to store factory material library with guid '{operationId.ToString()}'.");
                    return false;
                }

                wcfServiceClient.AddOrUpdateFactoryMaterialLibraryAsync(consumerId, operationId, materialLibrary);

                resetEvent.Wait(REMOTE_REPLY_TIMEOUT);

                if (resetEvent?.Result != null)
                {
                    logger.Trace($"Success indicator received with guid '{operationId.ToString()}'.");
                    return (bool)resetEvent.Result;
                }
                logger.Error($"Store(materialLibrary): No success indicator received with guid '{operationId.ToString()}'.");
                return false;
            });
        }

        /// <summary>
        /// Sends only the generalized device info, not the device object; onReturnUpdateDevice
        /// supplies the boolean reply. Any exception, including one from the send, is logged and
        /// turned into false.
        /// </summary>
        public Task<bool> Update(Device device)
        {
            return TaskExtentions.StartAndReturnTask(() =>
            {

                try
                {
                    var operationId = Guid.NewGuid();
                    logger.Trace($"Sending request to update device '{device.SerialNumber}' on remote server with operationId '{operationId}'.");

                    ManualResetResultEventSlim resetEvent = new ManualResetResultEventSlim();

                    if (!databaseTaskResetEvents.TryAdd(operationId, resetEvent))
                    {
                        logger.Error($"Unable to add database task event to get update device with guid '{operationId.ToString()}'.");
                        return false;
                    }

                    wcfServiceClient.SendUpdateDeviceAsync(consumerId, operationId, device.GetGeneralizedDeviceInfo());

                    resetEvent.Wait(REMOTE_REPLY_TIMEOUT);

                    if (resetEvent?.Result != null)
                    {
                        logger.Trace($"Update device reply with guid '{operationId.ToString()}'.");
                        return (bool)resetEvent.Result;
                    }
                    logger.Error($"No update device reply received with guid '{operationId.ToString()}'.");
                    return false;
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "Unable to update device to remote service.");
                    return false;
                }
            });
        }

        /// <summary>
        /// Success means the reply is a Reading; any other non-null reply counts as failure. The
        /// false passed with the reading is forwarded unchanged to the remote call.
        /// </summary>
        public Task<bool> Update(Reading reading)
        {
            return TaskExtentions.StartAndReturnTask(() =>
            {
                try
                {
                    logger.Trace($"Got request with reading '{reading.StorageId}' from consumer with id '{consumerId}' to update readings.");
                    var operationId = Guid.NewGuid();
                    var resetEvent = new ManualResetResultEventSlim();

                    if (!databaseTaskResetEvents.TryAdd(operationId, resetEvent))
                    {
                        logger.Error($"Unable to add database task event to update reading with guid '{operationId.ToString()}'.");
                        return false;
                    }

                    wcfServiceClient.SendUpdateReadingAsync(consumerId, operationId, reading, false);

                    resetEvent.Wait(REMOTE_REPLY_TIMEOUT);

                    if (resetEvent?.Result != null)
                    {
                        logger.Trace($"Reading update reply received with guid '{operationId.ToString()}'.");
                        return (resetEvent.Result is Reading);
                    }
                    logger.Error($"No reading update reply received with guid '{operationId.ToString()}'.");
                    return false;
                }
                catch (Exception e)
                {
                    logger.Error(e, "Unable to update reading to remote service.");
                    return false;
                }
            });
        }

        /// <summary>
        /// Unlike Store(NamedStorableHolder), this does not copy a storage id back; success means
        /// the reply is a NamedStorableHolder.
        /// </summary>
        public Task<bool> Update(NamedStorableHolder namedStorableHolder)
        {
            return TaskExtentions.StartAndReturnTask(() =>
            {
                try
                {
                    logger.Trace($"Got request with Holder '{namedStorableHolder.ToString()}' from consumer with id '{consumerId}' to update.");

                    Guid operationId = Guid.NewGuid();
                    ManualResetResultEventSlim resetEvent = new ManualResetResultEventSlim();

                    if (!databaseTaskResetEvents.TryAdd(operationId, resetEvent))
                    {
                        logger.Error($"Unable to add database task event to get update namedStorableHolder with guid '{operationId.ToString()}'.");
                        return false;
                    }

                    logger.Trace($"Sending update(namedStorableHolder) with guid '{operationId.ToString()}'.");

                    wcfServiceClient.AddOrUpdateSettingsAsync(consumerId, operationId, namedStorableHolder);

                    resetEvent.Wait(REMOTE_REPLY_TIMEOUT);

                    if (resetEvent?.Result != null)
                    {
                        logger.Trace($"Setting add or update reply received with guid '{operationId.ToString()}'.");
                        return (resetEvent.Result is NamedStorableHolder);
                    }
                    logger.Error($"No setting update reply received with guid '{operationId.ToString()}'.");
                    return false;
                }
                catch (Exception e)
                {
                    logger.Error(e, "Unable to update setting to remote service.");
                    return false;
                }
            });
        }

        /// <summary>
        /// The pattern match turns a non-boolean reply into false instead of throwing, unlike
        /// Store(MaterialLibrary).
        /// </summary>
        public Task<bool> Update(MaterialLibrary materialLibrary)
        {
            return TaskExtentions.StartAndReturnTask(() =>
            {
                try
                {
                    logger.Trace($"Got request with materialLibrary '{materialLibrary.ToString()}' from consumer with id '{consumerId}' to update.");

                    var operationId = Guid.NewGuid();
                    var resetEvent = new ManualResetResultEventSlim();

                    if (!databaseTaskResetEvents.TryAdd(operationId, resetEvent))
                    {
                        logger.Error($"Unable to add database task event to update factory material library with guid '{operationId.ToString()}'.");
                        return false;
                    }

                    wcfServiceClient.AddOrUpdateFactoryMaterialLibraryAsync(consumerId, operationId, materialLibrary);

                    resetEvent.Wait(REMOTE_REPLY_TIMEOUT);

                    if (resetEvent?.Result != null)
                    {
                        logger.Trace($"Setting add or update reply received with guid '{operationId.ToString()}'.");
                        return (resetEvent.Result is bool updated && updated);
                    }
                    logger.Error($"No setting add or update reply received with guid '{operationId.ToString()}'.");
                    return false;
                }
                catch (Exception e)
                {
                    logger.Error(e, "Unable to update setting to remote service.");
                    return false;
                }
            });
        }

        /// <summary>
        /// Any non-null reply counts as success, even a false value from onReturnUpdateDeviceSync;
        /// only a missing reply or an exception gives false.
        /// </summary>
        public Task<bool> UpdateSync(Device device)
        {
            return TaskExtentions.StartAndReturnTask(() =>
            {
                try
                {
                    var operationId = Guid.NewGuid();
                    logger.Trace($"Sending request to update device sync '{device.SerialNumber}' on remote server with operationId '{operationId}'.");
                    ManualResetResultEventSlim resetEvent = new ManualResetResultEventSlim();

                    if (!databaseTaskResetEvents.TryAdd(operationId, resetEvent))
                    {
                        logger.Error($"Unable to add database task event to get update device with guid '{operationId.ToString()}'.");
                        return false;
                    }

                    wcfServiceClient.SendUpdateDeviceSyncAsync(consumerId, operationId, device.GetGeneralizedDeviceInfo());

                    resetEvent.Wait(REMOTE_REPLY_TIMEOUT);

                    if (resetEvent?.Result != null)
                    {
                        logger.Trace($"Received update device sync reply with guid '{operationId.ToString()}'.");
                        return true;
                    }
                    else
                    {
                        logger.Error($"No update device sync reply received with guid '{operationId.ToString()}'.");
                        return false;
                    }
                }
                catch (Exception e)
                {
                    logger.Error(e, "Unable to update device sync to remote service.");
                    return false;
                }
            });
        }

        /// <summary>
        /// Runs on a thread-pool thread started by Connect: connects until CONNECTED, then hands
        /// over to stayAlive, and repeats while keepRunning holds and this loop is still the
        /// current one.
        /// </summary>
        protected void connectAndKeepAlive()
        {
            try
            {
                try
                {
                    // The check-and-set of keepRunning is done under the write lock so that two
                    // concurrent Connect calls do not both pass and start two loops.
                    keepRunningLock.TryEnterWriteLock(1000);
                    if (keepRunning)
                    {
                        return;
                    }
                    else
                    {
                        keepRunning = true;
                    }
                }
                finally
                {
                    keepRunningLock.ExitWriteLock();
                }

                // Example: a loop holding counter 1 is sleeping when Disconnect and a later
                // Connect start a new loop, which raises the counter to 2; when the first loop
                // wakes, its condition 1 == 2 fails and it exits.
                int localLoopCounter = ++globalLoopCounter;
                logger.Trace($"Opening keepAlive loop (local:{localLoopCounter}, global:{globalLoopCounter})");

                while (keepRunning && localLoopCounter == globalLoopCounter)
                {
                    try
                    {
                        // Retries until connect reports CONNECTED; stayAlive puts the status back
                        // to CONNECTING when it ends, which brings the outer loop back into this
                        // retry loop.
                        while (ServiceConnectionStatus != ServiceConnectionStatus.CONNECTED)
                        {
                            if (keepRunning)
                            {
                                connect();
                            }
                            else
                            {
                                // This return is inside the try, so the finally below still runs
                                // stayAlive; that ends at once because keepRunning is false.
                                return;
                            }
                            if (ServiceConnectionStatus != ServiceConnectionStatus.CONNECTED)
                            {
                                // Sleeps only after a failed attempt, so a successful connect goes
                                // straight to the stay-alive phase.
                                Thread.Sleep(RECONNECT_DELAY);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        logger.Error(e, "Error in connect loop.");
                    }
                    finally
                    {
                        // stayAlive runs in the finally so the heartbeat phase follows even when
                        // the connect loop threw; it returns when the connection is judged lost.
                        stayAlive(localLoopCounter);
                    }

                    logger.Trace($"Closed stayAlive loop (local:{localLoopCounter}, global:{globalLoopCounter})");
                }

                logger.Trace($"Closed keepAlive loop (local:{localLoopCounter}, global:{globalLoopCounter})");
            }
            catch (Exception e)
            {
                logger.Error(e, "Error in connect and keep alive.");
            }
        }

        /// <summary>
        /// Builds a new callback and a new client on every call, replacing the fields, and
        /// registers as a consumer. The status goes to CONNECTING and then to CONNECTED or
        /// NOT_CONNECTED, each change raising ConnectionStatusChanged.
        /// </summary>
        protected void connect()
        {
            try
            {
                ServiceConnectionStatus = ServiceConnectionStatus.CONNECTING;

                wcfServiceCallback = new WcfServiceCallback();
                InstanceContext instanceContext = new InstanceContext(wcfServiceCallback);
                // Binding settings come from the configuration section named TcpRemoteBinding;
                // host and port come from the application settings.
                NetTcpBinding netTcpBinding = new NetTcpBinding("TcpRemoteBinding");
                EndpointAddress endpointAddress =
                    new EndpointAddress($"net.tcp://{settings.DatabaseConnection}:{settings.RemoteServerPort}/lanrilio/cobra/");
                wcfServiceClient = new WcfServiceClient.WcfServiceClient(instanceContext, netTcpBinding, endpointAddress);

                // Handlers are attached before registering so that callbacks arriving during or
                // right after registration are already handled.
                setupEvents(wcfServiceCallback);

                consumerId = wcfServiceClient.RegisterConsumer();

                // An empty Guid from RegisterConsumer counts as a refused registration.
                if (consumerId != Guid.Empty)
                {
                    // These two handlers are attached only after a successful registration; both
                    // end up in serviceCommunicationError.
                    wcfServiceClient.ServiceCommunicationError += serviceCommunicationError;
                    wcfServiceCallback.UnregisteringConsumer += callBack_UnregisterConsumer;
                    ServiceConnectionStatus = ServiceConnectionStatus.CONNECTED;
                    logger.Trace($"Registration on the service successful. Id is '{consumerId}'.");
                }
                else
                {
                    disconnectEvents(wcfServiceCallback);
                    ServiceConnectionStatus = ServiceConnectionStatus.NOT_CONNECTED;
                    logger.Trace($"Registration on the service failed.");
                }
            }
            catch (Exception e)
            {
                // Any exception while building the client or registering leaves the status
                // NOT_CONNECTED, so connectAndKeepAlive retries after RECONNECT_DELAY.
                disconnectEvents(wcfServiceCallback);
                ServiceConnectionStatus = ServiceConnectionStatus.NOT_CONNECTED;
                logger.Error(e, "Unable to register on the service.");
            }
        }

        /// <summary>
        /// Acts only when reconnectGuard is true and Disconnect is not in progress. Connect starts
        /// a new loop only while keepRunning is false, for example after Disconnect; otherwise the
        /// running loop stays and the interrupted flag lets it survive one missed pong.
        /// </summary>
        public void Reconnect()
        {
            logger.Trace($"ReconnectGuard = {reconnectGuard}, disconnectGuard = {disconnectGuard}.");
            if (reconnectGuard && disconnectGuard)
            {
                logger.Trace($"Trying to reconnect");
                keepRunningWasInterrupted = true;
                reconnectGuard = false;
                Connect();
            }
        }

        /// <summary>
        /// Heartbeat: each round clears pongWasReceived, pings, sleeps KEEP_ALIVE_DELAY and checks
        /// whether pongReceived fired. It runs while keepRunning holds, the status is CONNECTED and
        /// this loop is current.
        /// </summary>
        protected void stayAlive(int localLoopCounter)
        {
            try
            {
                logger.Trace($"Opening stayAlive loop (local:{localLoopCounter}, global:{globalLoopCounter})");
                while (keepRunning && (ServiceConnectionStatus == ServiceConnectionStatus.CONNECTED) && (localLoopCounter == globalLoopCounter))
                {
                    logger.Trace($"Local:{localLoopCounter}, global:{globalLoopCounter}. PING");
                    pongWasReceived = false;
                    wcfServiceClient.SendPing(consumerId);
                    Thread.Sleep(KEEP_ALIVE_DELAY);
                    if (!pongWasReceived)
                    {
                        logger.Warn("No pong received. We assume that we got disconnected.");
                        // A pending interruption from Reconnect is used once: the first missed
                        // pong after it is ignored and the loop goes on pinging.
                        if (keepRunningWasInterrupted)
                        {
                            keepRunningWasInterrupted = false;
                            continue;
                        }
                        break;
                    }
                }
                logger.Trace($"Closing stayAlive loop (local:{localLoopCounter}, global:{globalLoopCounter})");
                // Only the current loop closes the client, since an outdated loop would otherwise
                // close the connection a newer loop had just built.
                if (localLoopCounter == globalLoopCounter)
                {
                    wcfServiceClient.Close();
                }
                return;
            }
            catch (Exception e)
            {
                logger.Error(e, "Error sending heartbeat. We assume that we got disconnected.");
                // Abort rather than Close, because the channel may already be faulted after a
                // failed ping.
                wcfServiceClient?.Abort();
                return;
            }
            finally
            {
                // For the current loop only, the status is set to CONNECTING and a short pause
                // follows, which makes connectAndKeepAlive call connect again on its next round.
                if (localLoopCounter == globalLoopCounter)
                {
                    ServiceConnectionStatus = ServiceConnectionStatus.CONNECTING;
                    Thread.Sleep(KEEP_ALIVE_DELAY);
                }
            }
        }

        /// <summary>
        /// Routes each callback event either to trySetResult, to answer a pending request, or to a
        /// public event of this class; a null callback is logged and left without handlers.
        /// </summary>
        private void setupEvents(WcfServiceCallback connectionCallback)
        {
            if (connectionCallback == null)
            {
                logger.Error("Cannot setup events for the wcf service callback as it is NULL.");
                return;
            }

            connectionCallback.PongReceived += pongReceived;
            connectionCallback.OperationSuccessReceived += onOperationSuccessReceived;

            connectionCallback.DevicesStatusUpdated += onDevicesStatusUpdated;
            connectionCallback.DevicesReceived += onDevicesReceived;

            connectionCallback.ReadingReceived += onReadingReceived;
            connectionCallback.ReadingsReceived += onReadingsReceived;

            connectionCallback.ProgressiveReadingsReceived += onProgressiveReadingsReceived;

            connectionCallback.SynchronisationStatusUpdated += onSynchronisationStatusUpdated;
            connectionCallback.AutomationRuleActiveChanged += onAutomationRuleActiveChanged;

            connectionCallback.DeviceRemoved += onDeviceRemoved;

            connectionCallback.MaterialLibrariesReceived += onFactoryMaterialLibrariesReceived;
            connectionCallback.MaterialLibraryReceived += onFactoryMaterialLibraryReceived;
            connectionCallback.MaterialLibraryDeleted += onFactoryMaterialLibraryDeleted;

            connectionCallback.UserDataIdsChanged += onUserDataIdsReceived;

            connectionCallback.ManualConnectionsChanged += onManualConnectionsReceived;

            connectionCallback.LicenseChanged += onLicenseChanged;
            connectionCallback.FirstTimeSetupResultSent += onFirstTimeSetupResultSent;

            connectionCallback.SettingsSent += onSettingsReceived;
            connectionCallback.SettingsChangedUpdate += onSettingsChangedUpdate;
            connectionCallback.SettingsChangedDelete += onSettingsChangedDelete;
            connectionCallback.NdtRunningChanged += onNdtRunningChanged;
            connectionCallback.DetailedLoggingChanged += onDetailedLoggingChanged;
            connectionCallback.WifiSyncActiveChanged += onWifiSyncActiveChanged;
            connectionCallback.SmtpInfoSent += onSmtpInfoReceived;
            connectionCallback.ServiceLogSent += onServiceLogReceived;

            connectionCallback.ManualTriggerExecutionResultSent += onManualTriggerExecutionResult;

            connectionCallback.ReturningUpdateDevice += onReturnUpdateDevice;
            connectionCallback.ReturningUpdateDeviceSync += onReturnUpdateDeviceSync;
            connectionCallback.DeviceChanged += onDeviceChanged;
        }

        /// <summary>
        /// Each removal has its own try so that one failing removal does not keep the remaining
        /// handlers attached; a null callback does nothing.
        /// </summary>
        private void disconnectEvents(WcfServiceCallback connectionCallback)
        {
            if (connectionCallback == null)
            {
                return;
            }

            logger.Trace("Disconnected Events. Doesn't hear on any message now.");

            try
            {
                connectionCallback.PongReceived -= pongReceived;
            }
            catch { }
            try
            {
                connectionCallback.OperationSuccessReceived -= onOperationSuccessReceived;
            }
            catch { }

            try
            {
                connectionCallback.DevicesStatusUpdated -= onDevicesStatusUpdated;
            }
            catch { }

            try
            {
                connectionCallback.ReadingReceived -= onReadingReceived;
            }
            catch { }
            try
            {
                connectionCallback.ReadingsReceived -= onReadingsReceived;
            }
            catch { }
            try
            {
                connectionCallback.ProgressiveReadingsReceived -= onProgressiveReadingsReceived;
            }
            catch { }

            try
            {
                connectionCallback.SynchronisationStatusUpdated -= onSynchronisationStatusUpdated;
            }
            catch { }

            try
            {
                connectionCallback.MaterialLibrariesReceived -= onFactoryMaterialLibrariesReceived;
            }
            catch { }
            try
            {
                connectionCallback.MaterialLibraryReceived -= onFactoryMaterialLibraryReceived;
            }
            catch { }
            try
            {
                connectionCallback.MaterialLibraryDeleted -= onFactoryMaterialLibraryDeleted;
            }
            catch { }

            try
            {
                connectionCallback.UserDataIdsChanged -= onUserDataIdsReceived;
            }
            catch { }

            try
            {
                connectionCallback.ManualConnectionsChanged -= onManualConnectionsReceived;
            }
            catch { }

            try
            {
                connectionCallback.LicenseChanged -= onLicenseChanged;
            }
            catch { }
            try
            {
                connectionCallback.FirstTimeSetupResultSent -= onFirstTimeSetupResultSent;
            }
            catch { }

            try
            {
                connectionCallback.SettingsChangedDelete -= onSettingsChangedDelete;
            }
            catch { }
            try
            {
                connectionCallback.AutomationRuleActiveChanged -= onAutomationRuleActiveChanged;
            }
            catch { }
            try
            {
                connectionCallback.SettingsChangedUpdate -= onSettingsChangedUpdate;
            }
            catch { }
            try
            {
                connectionCallback.NdtRunningChanged -= onNdtRunningChanged;
            }
            catch { }
            try
            {
                connectionCallback.DetailedLoggingChanged -= onDetailedLoggingChanged;
            }
            catch { }
            try
            {
                connectionCallback.WifiSyncActiveChanged -= onWifiSyncActiveChanged;
            }
            catch { }
            try
            {
                connectionCallback.SmtpInfoSent -= onSmtpInfoReceived;
            }
            catch { }
            try
            {
                connectionCallback.AutomationRuleActiveChanged -= onAutomationRuleActiveChanged;
            }
            catch { }

            try
            {
                connectionCallback.ReturningUpdateDevice -= onReturnUpdateDevice;
            }
            catch { }
            try
            {
                connectionCallback.ReturningUpdateDeviceSync -= onReturnUpdateDeviceSync;
            }
            catch { }
        }

        /// <summary>
        /// One-shot hand-off: TryRemove lets only the first reply for an id reach the waiter, and a
        /// later duplicate or an unknown id, such as a Guid.Empty broadcast, returns false with a
        /// warning. The result is stored before Set so the woken waiter reads it.
        /// </summary>
        private bool trySetResult<T>(Guid operationId, T result)
        {
            if (databaseTaskResetEvents.TryRemove(operationId, out var resetEvent))
            {
                logger.Info($"Event '{operationId}' removed from store, setting now.");
                resetEvent.Result = result;
                resetEvent.Set();
                return true;
            }

            logger.Warn($"Unable to remove reset event '{operationId}' from store and set result.");
            return false;
        }

        /// <summary>
        /// Detaches the callback handlers and marks the connection NOT_CONNECTED; stayAlive then
        /// leaves its loop because the status is no longer CONNECTED, and connectAndKeepAlive
        /// reconnects while keepRunning is still true.
        /// </summary>
        private void serviceCommunicationError(object sender, EventArgs e)
        {
            disconnectEvents(wcfServiceCallback);
            ServiceConnectionStatus = ServiceConnectionStatus.NOT_CONNECTED;

            logger.Error("Service communication error.");
        }

        /// <summary>
        /// A false value is only logged as a server shutdown; in every case the consumer is treated
        /// as disconnected.
        /// </summary>
        protected void callBack_UnregisterConsumer(object sender, BooleanOperationEventArgs e)
        {
            if (!e.Value)
            {
                logger.Trace("Remote Server has been shut down.");
            }
            serviceCommunicationError(sender, new EventArgs());
        }

        /// <summary>
        /// Read by stayAlive after KEEP_ALIVE_DELAY; a pong arriving after that check counts for
        /// the next round only if it lands after that round's reset.
        /// </summary>
        protected void pongReceived(object sender, EventArgs e)
        {
            pongWasReceived = true;
        }

        /// <summary>
        /// Hands the nullable boolean to the waiter for this operation id; a null value leaves
        /// Result null, which the waiting method treats like a timeout.
        /// </summary>
        protected void onOperationSuccessReceived(object sender, NullableBooleanOperationEventArgs e)
        {
            logger.Trace("Received event OperationSuccessReceived. Now calling trySetResult.");
            trySetResult(e.OperationId, e.Value);
        }

        /// <summary>
        /// Answers a pending request with the devices' synchronisation status from the callback.
        /// </summary>
        private void onDevicesStatusUpdated(object sender, DevicesSynchronisationStatusUpdateEventArgs e)
        {
            trySetResult(e.OperationId, e.DevicesSynchronisationStatus);
        }

        /// <summary>
        /// Stores the devices array that Get(Devices) casts to Device[].
        /// </summary>
        private void onDevicesReceived(object sender, DevicesOperationEventArgs e)
        {
            trySetResult(e.OperationId, e.Devices);
        }

        /// <summary>
        /// Not tied to a request: forwarded to DeviceSyncStatusReceived through BeginInvoke so
        /// subscribers do not run on the callback thread.
        /// </summary>
        private void onSynchronisationStatusUpdated(object sender, DeviceSynchronisationStatusUpdateEventArgs e)
        {
            logger.Trace($"Received Synchronisation Status '{e.DeviceSynchronisationStatus.Status}' from remote on device '{e.DeviceSynchronisationStatus.Device.SerialNumber}'.");

            DeviceSyncStatusReceived?.InvokeAsync(this, e, d => d.BeginInvoke(this, e, null, null));
        }

        /// <summary>
        /// Only a RUNNING status releases a waiter; any other status is ignored, so
        /// WaitForServerReady keeps waiting until its timeout.
        /// </summary>
        private void onServiceStatusChanged(object sender, ServiceStatusChangedEventArgs e)
        {
            logger.Trace($"Received Service Status '{e.ServiceStatus}' from remote.");
            if (e.ServiceStatus == ServiceStatus.RUNNING)
            {
                if (!trySetResult(e.OperationId,  e.ServiceStatus))
                {
                    logger.Trace("Calling trySetResult didn't work in ServiceStatusChanged.");
                    return;
                }
            }
        }

        /// <summary>
        /// Supplies the boolean reply that Update(Device) waits for.
        /// </summary>
        private void onReturnUpdateDevice(object sender, BooleanOperationEventArgs e)
        {
            logger.Trace($"Received updated device result '{e.Value}'.");
            if (!trySetResult(e.OperationId, e.Value))
            {
                logger.Trace("Calling trySetResult didn't work in ReturnUpdateDevice.");
                return;
            }
        }

        /// <summary>
        /// Supplies the reply for UpdateSync, which counts any value, even false, as success.
        /// </summary>
        private void onReturnUpdateDeviceSync(object sender, BooleanOperationEventArgs e)
        {
            logger.Trace($"Received updated device sync result '{e.Value}'.");
            if (!trySetResult(e.OperationId, e.Value))
            {
                logger.Trace("Calling trySetResult didn't work in ReturnUpdateDeviceSync.");
                return;
            }
        }

        /// <summary>
        /// Raised synchronously with the original sender, unlike the other public events, which
        /// pass this and are invoked asynchronously.
        /// </summary>
        protected void onDeviceChanged(object sender, DeviceChangedEventArgs e)
        {
            logger.Trace("Received a device change.");
            DeviceChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// An empty operation id marks a reading pushed by the server and raises ReadingReceived;
        /// any other id answers a pending request such as GetReading.
        /// </summary>
        private void onReadingReceived(object sender, ReadingReceivedEventArgs e)
        {
            logger.Trace($"Reading received with sender '{sender.ToString()}' from consumer with id '{consumerId}'.");
            if (e.OperationId.Equals(Guid.Empty))
            {
                ReadingReceived?.InvokeAsync(this, e, d => d.BeginInvoke(this, e, null, null));
                return;
            }
            trySetResult(e.OperationId, e.Reading);
        }

        /// <summary>
        /// Stores the readings array that Get(Readings) casts to Reading[].
        /// </summary>
        private void onReadingsReceived(object sender, ReadingsReceivedEventArgs e)
        {
            trySetResult(e.OperationId, e.Readings);
        }

        /// <summary>
        /// Keyed on the loader's Id, the id the caller handed to GetProgressive.
        /// </summary>
        private void onProgressiveReadingsReceived(object sender, ProgressiveLoaderEventArgs<Reading> e)
        {
            trySetResult(e.Id, e.ProgressiveLoader);
        }

        /// <summary>
        /// Answers a pending request with the device the callback carries.
        /// </summary>
        private void onDeviceRemoved(object sender, DeviceReceivedEventArgs e)
        {
            trySetResult(e.OperationId, e.Device);
        }

        /// <summary>
        /// With no arguments or no libraries nothing is signalled, so the waiting request runs into
        /// its timeout.
        /// </summary>
        private void onFactoryMaterialLibrariesReceived(object sender, MaterialLibrariesEventArgs e)
        {
            if (e?.MaterialLibraries == null)
            {
                return;
            }
            foreach (var matLibrary in e.MaterialLibraries)
            {
                // Every material gets its parent library set before the libraries reach the
                // caller.
                matLibrary.AssignParentLibraryToMaterials();
            }
            trySetResult(e.OperationId, e.MaterialLibraries);
        }

        /// <summary>
        /// Same parent linking as for the library list, for a single library, before handing it to
        /// GetFactoryMaterialLibrary.
        /// </summary>
        private void onFactoryMaterialLibraryReceived(object sender, MaterialLibraryEventArgs e)
        {
            e.MaterialLibrary.AssignParentLibraryToMaterials();
            trySetResult(e.OperationId, e.MaterialLibrary);
        }

        /// <summary>
        /// Answers a pending request with the library the callback carries.
        /// </summary>
        private void onFactoryMaterialLibraryDeleted(object sender, MaterialLibraryEventArgs e)
        {
            trySetResult(e.OperationId, e.MaterialLibrary);
        }

        /// <summary>
        /// Same split as onReadingReceived: Guid.Empty raises UserDataIdsReceived, any other id
        /// answers GetAllUserDataIds.
        /// </summary>
        private void onUserDataIdsReceived(object sender, StringArrayOperationEventArgs e)
        {
            logger.Trace("Received UserDataIds.");
            if (e.OperationId.Equals(Guid.Empty))
            {
                UserDataIdsReceived?.InvokeAsync(this, e, d => d.BeginInvoke(this, e, null, null));
                return;
            }
            trySetResult(e.OperationId, e.StringArray);
        }

        /// <summary>
        /// Answers a pending request with the manual connections from the callback.
        /// </summary>
        private void onManualConnectionsReceived(object sender, ManualConnectionsEventArgs e)
        {
            logger.Trace($"ManualConnections received with sender '{sender.ToString()}' from consumer with id '{consumerId}'.");

            trySetResult(e.OperationId, e.Connections);
        }

        /// <summary>
        /// Answers a pending request with the license and its update status.
        /// </summary>
        private void onLicenseChanged(object sender, LicenseUpdatedEventArgs e)
        {
            logger.Trace($"License changed received with sender '{sender.ToString()}' from consumer with id '{consumerId}'.");

            trySetResult(e.OperationId, e.LicenseWithUpdateStatus);
        }

        /// <summary>
        /// Answers GetUserSettings with the array of settings holders.
        /// </summary>
        private void onSettingsReceived(object sender, NamedStorableHoldersEventArgs e)
        {
            trySetResult(e.OperationId, e.NamedStorableHolders);
        }

        /// <summary>
        /// One callback serves two purposes: it completes a pending request whose id matches, and
        /// otherwise trySetResult only logs a warning. It then always raises SettingsChangedUpdate
        /// asynchronously.
        /// </summary>
        private void onSettingsChangedUpdate(object sender, SettingsUpdatedEventArgs e)
        {
            trySetResult(e.OperationId, e.NamedStorableHolder);
            SettingsChangedUpdate?.InvokeAsync(this, e, d => d.BeginInvoke(this, e, null, null));
        }

        /// <summary>
        /// Only raises the public event; no request waits on a settings deletion here.
        /// </summary>
        private void onSettingsChangedDelete(object sender, SettingsUpdatedEventArgs e)
        {
            SettingsChangedDelete?.InvokeAsync(this, e, d => d.BeginInvoke(this, e, null, null));
        }

        /// <summary>
        /// Forwarded asynchronously; no request waits on this callback.
        /// </summary>
        protected void onAutomationRuleActiveChanged(object sender, AutomationRuleActiveChangedEventArgs e)
        {
            AutomationRuleActiveReceived?.InvokeAsync(this, e, d => d.BeginInvoke(this, e, null, null));
        }

        /// <summary>
        /// Forwarded asynchronously to NdtRunningChanged subscribers.
        /// </summary>
        private void onNdtRunningChanged(object sender, BooleanOperationEventArgs e)
        {
            NdtRunningChanged?.InvokeAsync(this, e, d => d.BeginInvoke(this, e, null, null));
        }

        /// <summary>
        /// The result of a trigger started by SendManuallyExecuteTriggersToRemote arrives here and
        /// is forwarded asynchronously.
        /// </summary>
        private void onManualTriggerExecutionResult(object sender, ManualTriggerExecutionResultEventArgs e)
        {
            ManualTriggerExecutionResult?.InvokeAsync(this, e, d => d.BeginInvoke(this, e, null, null));
        }

        /// <summary>
        /// Answers a pending request with the validation result of the first-time setup.
        /// </summary>
        private void onFirstTimeSetupResultSent(object sender, ValidationResultEventArgs e)
        {
            trySetResult(e.OperationId, e.ValidationResult);
        }

        /// <summary>
        /// Answers a pending request with the detailed-logging flag.
        /// </summary>
        private void onDetailedLoggingChanged(object sender, BooleanOperationEventArgs e)
        {
            trySetResult(e.OperationId, e.Value);
        }

        /// <summary>
        /// Answers a pending request with the Wi-Fi sync flag.
        /// </summary>
        private void onWifiSyncActiveChanged(object sender, BooleanOperationEventArgs e)
        {
            trySetResult(e.OperationId, e.Value);
        }

        /// <summary>
        /// Answers a pending request with the SMTP information.
        /// </summary>
        private void onSmtpInfoReceived(object sender, SmtpInfoEventArgs e)
        {
            trySetResult(e.OperationId, e.SMTPInfo);
        }

        /// <summary>
        /// Answers a pending request with the raw service log bytes.
        /// </summary>
        private void onServiceLogReceived(object sender, ByteDataEventArgs e)
        {
            trySetResult(e.OperationId, e.Data);
        }
    }
}
