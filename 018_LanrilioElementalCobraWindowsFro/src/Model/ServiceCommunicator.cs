using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Lanrilio;
using Lanrilio.Elemental.Cobra.Automation;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.Common.Extentions;
using Lanrilio.Elemental.Cobra.WcfServiceClient;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Lanrilio.Elemental.Generalized;
using Condition = Lanrilio.Elemental.Generalized.Condition;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Model
{
    /// <summary>
    /// Provides a method to communicate with Cobra. It will automatically
    /// connect to it and reconnect automatically if it gets disconnected.
    /// Please note that if data is requested it might be subject to a delay due to communication over the network.
    /// All received and write back data is fired in an event therefore.
    /// </summary>
    public class ServiceCommunicator : IDisposable, IServiceCommunicator
    {
        #region private statics
        /// <summary>
        /// Time in milliseconds to wait for a pong after each ping. The same time is also used as
        /// the pause after a dropped link before registering again.
        /// </summary>
        protected const int KEEP_ALIVE_DELAY = 1500;
        /// <summary>
        /// Time in milliseconds to wait after a failed registration before the next attempt.
        /// </summary>
        protected const int RECONNECT_DELAY = 15000;
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        #endregion
        #region privates
        /// <summary>
        /// Stored here but not read anywhere in this class.
        /// </summary>
        protected readonly IUserSettings settings;
        protected WcfServiceClient.WcfServiceClient wcfServiceClient;
        /// <summary>
        /// Written by the connect thread and read from callback threads, hence volatile. A new
        /// callback object replaces it on every connection attempt.
        /// </summary>
        protected volatile WcfServiceCallback wcfServiceCallback;

        private static ReaderWriterLockSlim keepRunningLock = new ReaderWriterLockSlim();
        /// <summary>
        /// Read by the keep-alive loop and written from service callback threads, for example on a
        /// communication error. It is volatile so that the loop sees a change on its next check.
        /// </summary>
        protected volatile ServiceConnectionStatus serviceConnectionStatus;

        protected bool keepRunning; //protected by keepRunningLock
        protected bool wasConnectedBefore;

        /// <summary>
        /// Cleared before each ping and set by the pong callback. A pong that arrives after the
        /// KEEP_ALIVE_DELAY window counts as missing.
        /// </summary>
        protected bool pongWasReceived;

        /// <summary>
        /// Set from the service reply and checked when a new progressive load is requested, to
        /// cancel the previous load if it has not finished.
        /// </summary>
        protected ProgressiveLoader<Reading> currentProgressiveReadingsLoader;

        /// <summary>
        /// The id we received from the registration.
        /// </summary>
        protected Guid consumerId;

        /// <summary>
        /// The id of the get readings progressive we initiated.
        /// After the request is done, it is changed back
        /// to empty Guid.
        /// </summary>
        protected Guid currentGetReadingsProgressiveId;
        #endregion

        #region events 
        public event ReadingReceivedHandler ReadingReceived;
        public event ReadingsReceivedHandler ReadingsReceived;
        public event ProgressiveLoaderHandler<Reading> ProgressiveReadingsReceived;
        public event ServiceConnectionStatusChangedHandler ConnectionStatusChanged;
        public event DeviceSynchronisationStatusUpdateHandler SynchronisationStatusUpdated;
        public event DevicesSynchronisationStatusUpdateHandler DevicesUpdated;
        public event DeviceReceivedHandler DeviceRemoved;
        public event MaterialLibrariesHandler FactoryMaterialLibrariesReceived;
        public event MaterialLibraryHandler FactoryMaterialLibraryReceived;
        public event MaterialLibraryHandler FactoryMaterialLibraryDeleted;
        public event StringArrayOperationHandler UserDataIdsChanged;
        public event ManualConnectionsHandler ManualConnectionsReceived;
        public event LicenseUpdatedEventHandler LicenseChanged;
        public event ServiceStatusChangedHandler ServiceStatusChanged;
        public event RemoteSettingsHandler RemoteSettingsReceived;
        public event NamedStorableHoldersHandler SettingsReceived;
        public event SettingsUpdatedEventHandler SettingsChangedUpdate;
        public event SettingsUpdatedEventHandler SettingsChangedDelete;
        public event AutomationRuleActiveChangedHandler AutomationRuleActiveUpdate;
        public event NullableBooleanOperationHandler OperationResultReceived;
        public event BooleanOperationHandler UnregisterConsumerReceived;
        public event BooleanOperationHandler DetailedLoggingChanged;
        public event BooleanOperationHandler WifiSyncActiveChanged;
        public event BooleanOperationHandler NdtRunningChanged;
        public event SmtpInfoUpdateHandler SmtpInfoReceived;
        public event ByteDataHandler ServiceLogReceived;
        public event ValidationResultHandler FirstTimeSetupResultReceived;
        public event ManualTriggerExecutionResultHandler ManualTriggerExecutionResult;
        public event DeviceChangedEventHandler DeviceChanged;
        #endregion

        #region c'tor d'tor
        public ServiceCommunicator(IUserSettings settings)
        {
            wasConnectedBefore = false;
            this.settings = settings;
            serviceConnectionStatus = ServiceConnectionStatus.NOT_CONNECTED;
            currentProgressiveReadingsLoader = null;
        }
        #endregion

        #region public properties
        /// <summary>
        /// Returns the current connection status.
        /// </summary>
        public ServiceConnectionStatus ServiceConnectionStatus
        {
            get
            {
                return serviceConnectionStatus;
            }
            protected set
            {
                serviceConnectionStatus = value;

                logger.Trace($"Connection status is now '{serviceConnectionStatus}'.");

                // isFirstConnect must be computed before wasConnectedBefore is set below.
                // Otherwise the first Connected status would already count as a reconnect and
                // subscribers would never see a first connect.
                bool isFirstConnect = (serviceConnectionStatus == ServiceConnectionStatus.CONNECTED) && !wasConnectedBefore;
                var args = new ServiceConnectionStatusChangedEventArgs(ServiceConnectionStatus, isFirstConnect);

                ServiceConnectionStatusChangedHandler handler = ConnectionStatusChanged;
                // Subscribers are called asynchronously on the thread pool, so this setter returns
                // before they run. They may observe a status that has changed again in the
                // meantime.
                handler?.InvokeAsync(this, args, d =>
                  d.BeginInvoke(this, args, iar =>
                  {
                      d.EndInvoke(iar);
                  }, null));

                // wasConnectedBefore is set once and never reset, so every later Connected status
                // is reported as a reconnect.
                if (serviceConnectionStatus == ServiceConnectionStatus.CONNECTED)
                    wasConnectedBefore = true;
            }
        }

        /// <summary>
        /// Set to true if we were connected before.
        /// </summary>
        public bool WasConnectedBefore
        {
            get
            {
                return wasConnectedBefore;
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Tries to connect to the service and stays alive. If this object should get destroyed
        /// or this method is called again, connection gets stopped
        /// and a new registration on the server gets initiated.
        /// </summary>
        public void Connect()
        {
            Task.Run(() =>
            {
                connectAndKeepAlive();
            });
        }

        /// <summary>
        /// Stops connection to the service.
        /// </summary>
        public void Disconnect()
        {
            // The status is changed first, so a running keep-alive loop stops at its next check
            // and does not ping over a channel that is being closed.
            ServiceConnectionStatus = ServiceConnectionStatus.NOT_CONNECTED;
            try
            {
                // Clearing keepRunning stops the outer connect loop after its current step.
                // Because the lock is not taken here, the loop only sees the change when it next
                // checks.
                keepRunning = false;

                logger.Trace("Unregistering consumer ...");
                // Unregistering can fail when the link is already broken. The failure is logged
                // and the channel is still closed below.
                wcfServiceClient.UnregisterConsumer(consumerId);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error unregistering consumer.");
            }

            try
            {
                // Close performs an orderly shutdown. If it throws, Abort tears the channel down
                // without waiting.
                wcfServiceClient.Close();
            }
            catch
            {
                wcfServiceClient?.Abort();
            }
        }

        /// <summary>
        /// Requests readings based on the passed readings condition.
        /// The events ReadingReceived and ReadingsReceived belongs to
        /// are invoked soon the readings have been loaded from the
        /// database.
        /// </summary>
        /// <param name="readings"></param>
        public void RequestReadings(Condition.Readings readings)
        {
            // Guid.Empty is passed as the operation id, so results of this request are not tied to
            // any caller's operation.
            wcfServiceClient.RequestReadingsAsync(consumerId, Guid.Empty, readings).Start();
        }

        /// <summary>
        /// This methods returns an object that loads the readings based on the passed readings.
        /// The object will not start loading the readings until it's NextLoad- or Load-method
        /// has been called whereas the NextLoad-method allows loading parts of the readings
        /// in chunks. The chunk size is set in the readings condition.
        /// </summary>
        /// <param name="readings"></param>
        /// <returns></returns>
        public Guid RequestReadingsProgressive(Condition.Readings readings)
        {
            // Only one ProgressivePart may be loaded per ConsumerId
            // if another progressive load is triggered, cancel the previous one
            if (currentProgressiveReadingsLoader != null && !currentProgressiveReadingsLoader.Finished)
            {
                currentProgressiveReadingsLoader.Stop();
                var toCancelId = currentProgressiveReadingsLoader.Id;
                Task.Factory.StartNew(() =>
                {
                    if (wcfServiceClient.CancelReadingsProgressive(toCancelId))
                        logger.Info("Progressive readng loading canceled.");
                    else
                        logger.Warn("Unable to cancel loading readings progressiv.");
                });
            }
            // The loader is cleared so that a stale loader is never reused. The new one is
            // assigned only when the service replies in onProgressiveReadingsReceived.
            currentProgressiveReadingsLoader = null;

            // The new id is stored before the request is sent, so a reply that arrives quickly
            // already matches in onProgressiveReadingsReceived.
            currentGetReadingsProgressiveId = Guid.NewGuid();

            wcfServiceClient.RequestReadingsProgressiveAsync(consumerId,
                currentGetReadingsProgressiveId,
                readings);

            return currentGetReadingsProgressiveId;
        }

        /// <summary>
        /// Applies settings to the running service. If reload is set to true, the service instance will, instead of loading
        /// the settings that were passed, load them from the database before applying.
        /// </summary>
        /// <param name="operationId"></param>
        /// <param name="reload"></param>
        /// <param name="isRemoteServer"></param>
        /// <param name="remoteServerPort"></param>
        public void ApplyRemoteSettings(Guid operationId, bool reload, bool isRemoteServer, int remoteServerPort)
        {
            // This request does not carry consumerId, unlike the other requests in this class.
            wcfServiceClient.ApplyRemoteSettingsAsync(operationId, reload, isRemoteServer, remoteServerPort);
        }

        /// <summary>
        /// Requests settings the server have. The settings are sent out
        /// on the SettingsReceived-event.
        /// </summary>
        /// <param name="operationId"></param>
        public void RequestSettings(Guid operationId)
        {
            wcfServiceClient.RequestSettingsAsync(consumerId, operationId);
        }

        /// <summary>
        /// Requests remote settings the server have. The settings are sent out
        /// on the RemoteSettingsReceivedEvent.
        /// </summary>
        /// <param name="operationId"></param>
        public void RequestRemoteSettings(Guid operationId)
        {
            wcfServiceClient.RequestRemoteSettingsAsync(consumerId, operationId);
        }

        /// <summary>
        /// Updates a reading on the server.
        /// </summary>
        /// <param name="reading"></param>
        /// <param name="operationId"></param>
        public void UpdateReading(Reading reading, Guid operationId)
        {
            wcfServiceClient.SendUpdateReadingAsync(consumerId, operationId, reading, false);
        }

        /// <summary>
        /// Updates a device on the server.
        /// </summary>
        /// <param name="device"></param>
        /// <param name="operationId"></param>
        public void UpdateDevice(Device device, Guid operationId)
        {
            wcfServiceClient.SendUpdateDeviceAsync(consumerId, operationId, device);
        }

        /// <summary>
        /// Updates settings on the service.
        /// </summary>
        /// <param name="holder"></param>
        /// <param name="operationId"></param>
        public void UpdateSettings(NamedStorableHolder holder, Guid operationId)
        {
            logger.Trace("Updating setting '" + (holder?.Name ?? "NULL") + "'.");
            wcfServiceClient.AddOrUpdateSettingsAsync(consumerId, operationId, holder);
        }

        /// <summary>
        /// Deletes settings on the service.
        /// </summary>
        /// <param name="holder"></param>
        /// <param name="operationId"></param>
        public void DeleteSettings(NamedStorableHolder holder, Guid operationId)
        {
            wcfServiceClient.DeleteSettingsAsync(consumerId, operationId, holder);
        }

        /// <summary>
        /// Requests the license.
        /// </summary>
        /// <param name="operationId"></param>
        public void RequestLicense(Guid operationId)
        {
            wcfServiceClient.RequestLicenseAsync(consumerId, operationId);
        }

        /// <summary>
        /// Requests service status.
        /// </summary>
        /// <param name="operationId"></param>
        public void RequestServiceStatus(Guid operationId)
        {
            wcfServiceClient.RequestServiceStatusAsync(consumerId, operationId);
        }

        /// <summary>
        /// Updates a license.
        /// </summary>
        /// <param name="license"></param>
        /// <param name="operationId"></param>
        public void UpdateLicense(Licensing.License license, Guid operationId)
        {
            wcfServiceClient.UpdateLicenseAsync(consumerId, operationId, license);
        }

        /// <summary>
        /// Deletes the license.
        /// </summary>
        /// <param name="operationId"></param>
        public void DeleteLicense(Guid operationId)
        {
            wcfServiceClient.DeleteLicenseAsync(consumerId, operationId);
        }

        /// <summary>
        /// Activates/Deactivates a measurement automation rule.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="active"></param>
        /// <param name="operationId"></param>
        public void ChangeAutomationRuleActive(long id, bool active, Guid operationId)
        {
            wcfServiceClient.ChangeAutomationRuleActiveAsync(consumerId, operationId, id, active);
        }

        /// <summary>
        /// Requests the ids of all user data entries.
        /// </summary>
        /// <param name="operationId"></param>
        public void RequestUserDataEntryIds(Guid operationId)
        {
            wcfServiceClient.RequestUserDataEntryIdsAsync(consumerId, operationId);
        }

        /// <summary>
        /// Requests all devices and their online status.
        /// </summary>
        /// <param name="operationId"></param>
        public void RequestDevices(Guid operationId)
        {
            wcfServiceClient.RequestDeviceStatusesAsync(consumerId, operationId);
        }

        /// <summary>
        /// Requests smtp info.
        /// </summary>
        /// <param name="operationId"></param>
        public void RequestSmtpInfo(Guid operationId)
        {
            wcfServiceClient.RequestSmtpInfoAsync(consumerId, operationId);
        }

        /// <summary>
        /// Sets a new smtp info
        /// </summary>
        /// <param name="smtpInfo"></param>
        /// <param name="operationId"></param>
        public void SetSmtpInfo(SMTPInfo smtpInfo, Guid operationId)
        {
            wcfServiceClient.SetSmtpInfoAsync(consumerId, operationId, smtpInfo);
        }

        /// <summary>
        /// Requests a test mail with the current smtp info to be send.
        /// </summary>
        /// <param name="operationId"></param>
        public void SendTestMail(string recepiant, Guid operationId)
        {
            wcfServiceClient.SendTestMailAsync(consumerId, operationId, recepiant);
        }

        /// <summary>
        /// Turns detailed logging on or off.
        /// </summary>
        /// <param name="detailedLogging"></param>
        /// <param name="operationId"></param>
        public void SetDetailedLogging(bool detailedLogging, Guid operationId)
        {
            wcfServiceClient.SetDetailedLoggingAsync(consumerId, operationId, detailedLogging);
        }

        /// <summary>
        /// Requests whether WiFi sync is active.
        /// </summary>
        /// <param name="operationId"></param>
        public void RequestWiFiSyncActive(Guid operationId)
        {
            wcfServiceClient.RequestWifiSyncActiveAsync(consumerId, operationId);
        }

        /// <summary>
        /// Turns WiFi sync on and off.
        /// </summary>
        /// <param name="isWiFiActive"></param>
        /// <param name="operationId"></param>
        public void SetWiFiActive(bool isWiFiActive, Guid operationId)
        {
            wcfServiceClient.SetWiFiSyncActiveAsync(consumerId, operationId, isWiFiActive);
        }

        /// <summary>
        /// Requests detailed logging settings.
        /// </summary>
        /// <param name="operationId"></param>
        public void RequestDetailedLogging(Guid operationId)
        {
            // This is the only request that tolerates a client that has not been created yet. All
            // other requests use wcfServiceClient directly.
            wcfServiceClient?.RequestDetailedLoggingAsync(consumerId, operationId);
        }

        /// <summary>
        /// Requests all factory material libraries.
        /// </summary>
        /// <param name="operationId"></param>
        public void RequestAllFactoryMaterialLibraries(Guid operationId)
        {
            wcfServiceClient.RequestAllFactoryMaterialLibrariesAsync(consumerId, operationId);
        }

        /// <summary>
        /// Requests all manual connections.
        /// </summary>
        /// <param name="operationId"></param>
        public void RequestManualConnections(Guid operationId)
        {
            wcfServiceClient.RequestManualConnectionsAsync(consumerId, operationId);
        }

        /// <summary>
        /// Updates all manual connections.
        /// </summary>
        /// <param name="operationId"></param>
        public void UpdateManualConnections(string[] connections, Guid operationId)
        {
            wcfServiceClient.UpdateManualConnectionsAsync(consumerId, operationId, connections);
        }

        /// <summary>
        /// Requests the service log.
        /// </summary>
        /// <param name="operationId"></param>
        public void RequestServiceLog(Guid operationId)
        {
            wcfServiceClient.RequestServiceLogAsync(consumerId, operationId);
        }

        /// <summary>
        /// Requests if a non destructive test is currently executed.
        /// </summary>
        /// <param name="operationId"></param>
        public void RequestNdtStatus(Guid operationId)
        {
            wcfServiceClient.RequestNdtStatusAsync(consumerId, operationId);
        }

        /// <summary>
        /// Submits data for first time setup and indicates that the setup is done.
        /// </summary>
        /// <param name="firstTimeSetupData"></param>
        /// <param name="operationId"></param>
        public void SubmitFirstTimeSetupData(FirstTimeSetupData firstTimeSetupData, Guid operationId)
        {
            wcfServiceClient.SubmitFirstTimeSetupDataAsync(consumerId, operationId, firstTimeSetupData);
        }

        /// <summary>
        /// Lets the service manually execute a trigger (paste reading rule trigger or measurement automation rule trigger).
        /// </summary>
        /// <param name="operationId"></param>
        /// <param name="triggerId"></param>
        /// <param name="readingIds"></param>
        public void ManuallyExecuteTrigger(Guid operationId, long triggerId, long[] readingIds)
        {
            wcfServiceClient.ManuallyExecuteTriggerAsync(consumerId, operationId, triggerId, readingIds);
        }

        #region idisposable stuff
        /// <summary>
        /// Implements IDisposable method.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose() calls this method.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clearing keepRunning makes the connect loop end after its current step.
                // Disposing the client will then make any pending ping fail, which the loop treats
                // as a lost link.
                keepRunning = false;

                if (wcfServiceClient != null)
                    wcfServiceClient.Dispose();
            }
        }
        #endregion
        #endregion

        #region private methods
        /// <summary>
        /// Keeps on reconnecting to the server until we are kept running or we
        /// manage to stay connected to the server.
        /// After we connected we stay alive.
        /// </summary>
        protected void connectAndKeepAlive()
        {
            try
            {
                try
                {
                    keepRunningLock.TryEnterWriteLock(1000);

                    if (keepRunning)
                        return;

                    keepRunning = true;
                }
                finally
                {
                    keepRunningLock.ExitWriteLock();
                }

                // The outer loop alternates between registering and keeping the link alive. It
                // ends only when keepRunning turns false, through Disconnect or Dispose.
                while (keepRunning)
                {
                    try
                    {
                        // Registration is retried until it succeeds. Between failed attempts the
                        // thread sleeps for RECONNECT_DELAY, so with 15000 ms a service that stays
                        // down is asked four times a minute.
                        while (ServiceConnectionStatus != ServiceConnectionStatus.CONNECTED)
                        {
                            // keepRunning is checked again before each attempt so that a
                            // Disconnect during the reconnect sleep stops the loop without
                            // registering anew.
                            if (keepRunning)
                                connect();
                            else
                                return;

                            if (ServiceConnectionStatus != ServiceConnectionStatus.CONNECTED)
                                Thread.Sleep(RECONNECT_DELAY);
                        }
                    }
                    catch(Exception ex)
                    {
                        logger.Error(ex, "Error in connect loop.");
                    }
                    finally
                    {
                        // stayAlive runs in finally, so it also runs after an exception in the
                        // connect loop. In that case it sees a status other than Connected, skips
                        // the ping loop, sets the status to Connecting and pauses, which keeps the
                        // outer loop from spinning.
                        stayAlive();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error in connect and keep alive.");
            }
        }

        /// <summary>
        /// Tries to connect to the server.
        /// </summary>
        protected void connect()
        {
            try
            {
                ServiceConnectionStatus = Common.ServiceConnectionStatus.CONNECTING;

                // A new callback and a new client are built on every attempt, because the previous
                // channel has been closed or aborted by stayAlive.
                wcfServiceCallback = new WcfServiceCallback();
                var instanceContext = new System.ServiceModel.InstanceContext(wcfServiceCallback);
                wcfServiceClient = new WcfServiceClient.WcfServiceClient(instanceContext);

                // Forwarding, including the pong handler, is wired before registration, so
                // notifications sent on this channel from the moment of registration already reach
                // this instance.
                setupEvents(wcfServiceCallback);
                // An empty Guid from RegisterConsumer means the service refused the registration.
                // consumerId keeps that value until the next successful attempt.
                consumerId = wcfServiceClient.RegisterConsumer();

                if (consumerId != Guid.Empty) // successfully registered
                {
                    // The error handler is attached only after a successful registration, so a
                    // failed attempt cannot switch a later connection to Disconnected.
                    wcfServiceClient.ServiceCommunicationError += serviceCommunicationError;

                    // now set callback to call
                    wcfServiceCallback.UnregisteringConsumer += callBack_UnregisterConsumer;

                    ServiceConnectionStatus = ServiceConnectionStatus.CONNECTED;
                    logger.Trace($"Registration on the service successful. Id is '{consumerId}'.");
                }
                else
                {
                    // On a failed registration the forwarding is removed again, so the abandoned
                    // callback object no longer raises events on this instance.
                    disconnectEvents(wcfServiceCallback);
                    ServiceConnectionStatus = ServiceConnectionStatus.NOT_CONNECTED;
                    logger.Trace("Registration on the service failed.");
                }
            }
            catch(Exception ex)
            {
                // wcfServiceCallback may still hold the previous attempt's callback if the
                // exception was thrown before the assignment. disconnectEvents ignores null.
                disconnectEvents(wcfServiceCallback);
                ServiceConnectionStatus = ServiceConnectionStatus.NOT_CONNECTED;
                logger.Error(ex, "Unable to register on the service.");
            }
        }

        /// <summary>
        /// Sends ping to the service to check if we are still connected.
        /// If a ping-pong failure is detected, the connection is closed.
        /// </summary>
        protected void stayAlive()
        {
            try
            {
                // The loop ends as soon as the status leaves Connected, for example when
                // serviceCommunicationError or Disconnect change it from another thread.
                while (keepRunning && ServiceConnectionStatus == Common.ServiceConnectionStatus.CONNECTED)
                {
                    // The flag must be cleared before the ping is sent. Otherwise a pong that
                    // arrives quickly could be overwritten and a live link would be treated as
                    // lost.
                    pongWasReceived = false;

                    wcfServiceClient.SendPing(consumerId);

                    Thread.Sleep(KEEP_ALIVE_DELAY);

                    // One missing pong is enough to end the link. With 1500 ms, a reply that takes
                    // 1.6 s triggers a full reconnect.
                    if (!pongWasReceived)
                    {
                        logger.Warn("No pong received. We assume that we got disconnected.");
                        break;
                    }
                }

                // After leaving the loop the channel is closed normally. If closing throws, the
                // catch block aborts it instead.
                wcfServiceClient.Close();
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error sending heartbeat. We assume that we got disconnected.");
                wcfServiceClient?.Abort();
            }
            finally
            {
                // While the outer loop keeps running, the status is set to Connecting, which sends
                // it back into registration. After Disconnect or Dispose no reconnect follows, so
                // the status is left as it is. The following pause delays that reconnect by
                // KEEP_ALIVE_DELAY.
                if (keepRunning)
                    ServiceConnectionStatus = Common.ServiceConnectionStatus.CONNECTING;
                Thread.Sleep(KEEP_ALIVE_DELAY);
            }
        }

        /// <summary>
        /// Sets up event forwarding from the client connection callback to
        /// this instance.
        /// </summary>
        /// <param name="connectionCallback"></param>
        protected void setupEvents(WcfServiceCallback connectionCallback)
        {
            // Without a callback object nothing can be forwarded. The error is logged and
            // registration still goes ahead.
            if (connectionCallback == null)
            {
                logger.Error("Cannot setup events for the wcf service callback as it is NULL.");
                return;
            }

            connectionCallback.PongReceived += pongReceived;
            connectionCallback.OperationSuccessReceived += onOperationSuccessReceived;
            connectionCallback.DevicesStatusUpdated += onDevicesUpdated;
            connectionCallback.DevicesReceived += onDevicesReceived;
            connectionCallback.ReadingReceived += onReadingReceived;
            connectionCallback.ReadingsReceived += onReadingsReceived;
            connectionCallback.ProgressiveReadingsReceived += onProgressiveReadingsReceived;
            connectionCallback.SynchronisationStatusUpdated += onSynchronisationStatusUpdated;
            connectionCallback.DeviceRemoved += onDeviceRemoved;
            connectionCallback.MaterialLibrariesReceived += onFactoryMaterialLibrariesReceived;
            connectionCallback.MaterialLibraryReceived += onFactoryMaterialLibraryReceived;
            connectionCallback.MaterialLibraryDeleted += onFactoryMaterialLibraryDeleted;
            connectionCallback.UserDataIdsChanged += onUserDataIdsChanged;
            connectionCallback.ManualConnectionsChanged += onManualConnectionsReceived;
            connectionCallback.LicenseChanged += onLicenseChanged;
            connectionCallback.ServiceStatusChanged += onServiceStatusChanged;
            connectionCallback.SettingsSent += onSettingsReceived;
            connectionCallback.SettingsChangedUpdate += onSettingsChangedUpdate;
            connectionCallback.SettingsChangedDelete += onSettingsChangedDelete;
            connectionCallback.RemoteSettingsReceived += onRemoteSettingsReceived;
            connectionCallback.AutomationRuleActiveChanged += onAutomationRuleActiveChanged;

            connectionCallback.NdtRunningChanged += onNdtRunningChanged;
            connectionCallback.DetailedLoggingChanged += onDetailedLoggingChanged;
            connectionCallback.WifiSyncActiveChanged += onWifiSyncActiveChanged;
            connectionCallback.SmtpInfoSent += onSmtpInfoReceived;
            connectionCallback.ServiceLogSent += onServiceLogReceived;
            connectionCallback.FirstTimeSetupResultSent += onFirstTimeSetupResultSent;
            connectionCallback.ManualTriggerExecutionResultSent += onManualTriggerExecutionResult;
            connectionCallback.DeviceChanged += onDeviceChanged;
        }

        /// <summary>
        /// Disconnect events from a client connection callback to this instance.
        /// </summary>
        /// <param name="connectionCallback"></param>
        protected void disconnectEvents(WcfServiceCallback connectionCallback)
        {
            // Each handler is removed in its own try block, so a failure removing one does not
            // keep the rest attached.
            if (connectionCallback == null)
                return;

            try
            {
                connectionCallback.PongReceived -= pongReceived;
            }
            catch {  }

            try
            {
                connectionCallback.DevicesStatusUpdated -= onDevicesUpdated;
            }
            catch { }

            try
            {
                connectionCallback.ReadingReceived -= onReadingReceived;
            }
            catch {  }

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
                connectionCallback.UserDataIdsChanged -= onUserDataIdsChanged;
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
                connectionCallback.ServiceStatusChanged -= onServiceStatusChanged;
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
                connectionCallback.RemoteSettingsReceived -= onRemoteSettingsReceived;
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
                connectionCallback.DeviceChanged -= onDeviceChanged;
            }
            catch { }
        }

        /// <summary>
        /// Called when communication with the background service failed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void serviceCommunicationError(object sender, EventArgs e)
        {
            // Forwarding is removed first, so nothing more arrives from the broken channel.
            // Setting Disconnected then ends the keep-alive loop, which starts the reconnect.
            disconnectEvents(wcfServiceCallback);
            ServiceConnectionStatus = ServiceConnectionStatus.NOT_CONNECTED;
            logger.Error($"Service communication error.");
        }

        /// <summary>
        /// Called when the background service client has been told to unregister the consumer.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void callBack_UnregisterConsumer(object sender, BooleanOperationEventArgs e)
        {
            // Subscribers are told about the unregistration before the link is treated as failed.
            // The notification runs asynchronously, so the reconnect below may start before they
            // have handled it.
            BooleanOperationHandler handler = UnregisterConsumerReceived;
            handler?.InvokeAsync(this, e, d =>
              d.BeginInvoke(this, e, iar =>
              {
                  d.EndInvoke(iar);
              }, null));
            // An unregistration requested by the service is handled like a communication error:
            // the connection is dropped and the connect loop registers again.
            serviceCommunicationError(sender, new EventArgs());
        }

        /// <summary>
        /// Pong was received.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void pongReceived(object sender, EventArgs e)
        {
            // Runs on a callback thread. stayAlive reads this flag once the KEEP_ALIVE_DELAY
            // window has passed.
            pongWasReceived = true;
        }

        /// <summary>
        /// An operation success result was received from the background service.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void onOperationSuccessReceived(object sender, NullableBooleanOperationEventArgs e)
        {
            NullableBooleanOperationHandler handler = OperationResultReceived;
            if (handler == null)
                return;

            handler.InvokeAsync(this, e, d =>
              d.BeginInvoke(this, e, iar =>
              {
                  d.EndInvoke(iar);
              }, null));
        }

        /// <summary>
        /// Ids of changed user data.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void onUserDataIdsChanged(object sender, StringArrayOperationEventArgs e)
        {
            StringArrayOperationHandler handler = UserDataIdsChanged;
            if (handler == null)
                return;

            handler.InvokeAsync(this, e, d =>
              d.BeginInvoke(this, e, iar =>
              {
                  d.EndInvoke(iar);
              }, null));
        }

        /// <summary>
        /// Devices synchronisation statuses updated.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void onDevicesUpdated(object sender, DevicesSynchronisationStatusUpdateEventArgs e)
        {
            DevicesSynchronisationStatusUpdateHandler handler = DevicesUpdated;
            if (handler == null)
                return;

            handler.InvokeAsync(this, e, d =>
              d.BeginInvoke(this, e, iar =>
              {
                  d.EndInvoke(iar);
              }, null));
        }

        private void onDeviceChanged(object sender, DeviceChangedEventArgs eventArgs)
        {
            // This event is raised synchronously with the original sender, unlike the other
            // forwarders, which pass this instance and use the thread pool.
            DeviceChanged?.Invoke(sender, eventArgs);
        }

        /// <summary>
        /// Devices sent.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void onDevicesReceived(object sender, DevicesOperationEventArgs e)
        {
        }

        /// <summary>
        /// A single reading was received as an answer to a write back command.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void onReadingReceived(object sender, ReadingReceivedEventArgs e)
        {
            ReadingReceivedHandler handler = ReadingReceived;
            if (handler == null)
                return;

            handler.InvokeAsync(this, e, d =>
              d.BeginInvoke(this, e, iar =>
              {
                  // Here, exceptions thrown by a subscriber and rethrown by EndInvoke are
                  // swallowed. The other forwarders do not do this.
                  try
                  {
                      d?.EndInvoke(iar);
                  }
                  catch (Exception)
                  {
                  }
              }, null));
        }

        /// <summary>
        /// Readings got received.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void onReadingsReceived(object sender, ReadingsReceivedEventArgs e)
        {
            ReadingsReceivedHandler handler = ReadingsReceived;
            if (handler == null)
                return;

            handler.InvokeAsync(this, e, d =>
              d.BeginInvoke(this, e, iar =>
              {
                  d.EndInvoke(iar);
              }, null));
        }

        /// <summary>
        /// Progressive readings got received.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void onProgressiveReadingsReceived(object sender, ProgressiveLoaderEventArgs<Generalized.Reading> e)
        {
            // Only the reply to the most recent request is accepted and forwarded. Replies for any
            // older id are stopped and cancelled on the service.
            if(e.Id == currentGetReadingsProgressiveId)
            {
                currentProgressiveReadingsLoader = e.ProgressiveLoader;
                // Unlike most forwarders, this event is raised synchronously on the callback
                // thread.
                ProgressiveReadingsReceived.Invoke(this, e);
            }
            else // this would indicate a serious malfunction, just send a cancel
            {
                e.ProgressiveLoader.Stop();
                var toCancelId = e.Id;
                // The cancel call runs on a background task so the callback thread is not held up
                // by another service call.
                Task.Factory.StartNew(() =>
                {
                    return wcfServiceClient?.CancelReadingsProgressive(toCancelId);
                });
            }
        }

        /// <summary>
        /// A devices synchronisation status got updated.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void onSynchronisationStatusUpdated(object sender, DeviceSynchronisationStatusUpdateEventArgs e)
        {
            DeviceSynchronisationStatusUpdateHandler handler = SynchronisationStatusUpdated;
            if (handler == null)
                return;

            handler.InvokeAsync(this, e, d =>
              d.BeginInvoke(this, e, iar =>
              {
                  d.EndInvoke(iar);
              }, null));
        }

        /// <summary>
        /// A device got removed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void onDeviceRemoved(object sender, DeviceReceivedEventArgs e)
        {
            DeviceReceivedHandler handler = DeviceRemoved;
            if (handler == null)
                return;

            handler.InvokeAsync(this, e, d =>
              d.BeginInvoke(this, e, iar =>
              {
                  d.EndInvoke(iar);
              }, null));
        }

        /// <summary>
        /// Material libraries received from the factory library.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void onFactoryMaterialLibrariesReceived(object sender, MaterialLibrariesEventArgs e)
        {
            // A reply without a library list is dropped and not forwarded.
            if (e?.MaterialLibraries == null)
                return;

            // Parent links are assigned before forwarding, so subscribers receive materials that
            // already refer to their library.
            foreach (var library in e.MaterialLibraries)
                library.AssignParentLibraryToMaterials();

            FactoryMaterialLibrariesReceived.InvokeAsync(this, e, d =>
              d.BeginInvoke(this, e, iar =>
              {
                  d.EndInvoke(iar);
              }, null));
        }

        /// <summary>
        /// Material library received from the factory library.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void onFactoryMaterialLibraryReceived(object sender, MaterialLibraryEventArgs e)
        {
            // The parent link is set before subscribers see the library, as with the list variant
            // above.
            e.MaterialLibrary.AssignParentLibraryToMaterials();

            FactoryMaterialLibraryReceived.InvokeAsync(this, e, d =>
              d.BeginInvoke(this, e, iar =>
              {
                  d.EndInvoke(iar);
              }, null));
        }

        /// <summary>
        /// Material library deleted from the factory library.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void onFactoryMaterialLibraryDeleted(object sender, MaterialLibraryEventArgs e)
        {
            FactoryMaterialLibraryDeleted.InvokeAsync(this, e, d =>
              d.BeginInvoke(this, e, iar =>
              {
                  d.EndInvoke(iar);
              }, null));
        }

        /// <summary>
        /// Manual connections received.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void onManualConnectionsReceived(object sender, ManualConnectionsEventArgs e)
        {
            ManualConnectionsHandler handler = ManualConnectionsReceived;
            if (handler == null)
                return;

            handler.InvokeAsync(this, e, d =>
              d.BeginInvoke(this, e, iar =>
              {
                  d.EndInvoke(iar);
              }, null));
        }

        /// <summary>
        /// A license was sent as an answer for license request.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void onLicenseChanged(object sender, LicenseUpdatedEventArgs e)
        {
            LicenseUpdatedEventHandler handler = LicenseChanged;
            if (handler == null)
                return;

            handler.InvokeAsync(this, e, d =>
              d.BeginInvoke(this, e, iar =>
              {
                  d.EndInvoke(iar);
              }, null));
        }

        /// <summary>
        /// Service status was changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void onServiceStatusChanged(object sender, ServiceStatusChangedEventArgs e)
        {
            ServiceStatusChangedHandler handler = ServiceStatusChanged;
            if (handler == null)
                return;

            handler.InvokeAsync(this, e, d =>
              d.BeginInvoke(this, e, iar =>
              {
                  d.EndInvoke(iar);
              }, null));
        }

        /// <summary>
        /// Settings were sent as an answer for settings request.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void onSettingsReceived(object sender, NamedStorableHoldersEventArgs e)
        {
            NamedStorableHoldersHandler handler = SettingsReceived;
            if (handler == null)
                return;

            handler.InvokeAsync(this, e, d =>
              d.BeginInvoke(this, e, iar =>
              {
                  d.EndInvoke(iar);
              }, null));
        }

        /// <summary>
        /// Settings were added or updated from another source.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void onSettingsChangedUpdate(object sender, SettingsUpdatedEventArgs e)
        {
            SettingsUpdatedEventHandler handler = SettingsChangedUpdate;
            if (handler == null)
                return;

            handler.InvokeAsync(this, e, d =>
              d.BeginInvoke(this, e, iar =>
              {
                  d.EndInvoke(iar);
              }, null));
        }

        /// <summary>
        /// Settings were deleted from another source.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void onSettingsChangedDelete(object sender, SettingsUpdatedEventArgs e)
        {
            SettingsUpdatedEventHandler handler = SettingsChangedDelete;
            if (handler == null)
                return;

            handler.InvokeAsync(this, e, d =>
              d.BeginInvoke(this, e, iar =>
              {
                  d.EndInvoke(iar);
              }, null));
        }

        /// <summary>
        /// Remote settings were sent as an answer for settings request.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void onRemoteSettingsReceived(object sender, RemoteSettingsEventArgs e)
        {
            RemoteSettingsHandler handler = RemoteSettingsReceived;
            if (handler == null)
                return;

            handler.InvokeAsync(this, e, d =>
              d.BeginInvoke(this, e, iar =>
              {
                  d.EndInvoke(iar);
              }, null));
        }

        /// <summary>
        /// A measurement automation rule was activated or deactivated.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void onAutomationRuleActiveChanged(object sender, AutomationRuleActiveChangedEventArgs e)
        {
            AutomationRuleActiveChangedHandler handler = AutomationRuleActiveUpdate;
            if (handler == null)
                return;

            handler.InvokeAsync(this, e, d =>
              d.BeginInvoke(this, e, iar =>
              {
                  d.EndInvoke(iar);
              }, null));
        }

        /// <summary>
        /// The non destructive test status was changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void onNdtRunningChanged(object sender, BooleanOperationEventArgs e)
        {
            BooleanOperationHandler handler = NdtRunningChanged;
            if (handler == null)
                return;

            handler.InvokeAsync(this, e, d =>
              d.BeginInvoke(this, e, iar =>
              {
                  d.EndInvoke(iar);
              }, null));
        }

        /// <summary>
        /// Detailed logging was turned on or off.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void onDetailedLoggingChanged(object sender, BooleanOperationEventArgs e)
        {
            BooleanOperationHandler handler = DetailedLoggingChanged;
            if (handler == null)
                return;

            handler.InvokeAsync(this, e, d =>
              d.BeginInvoke(this, e, iar =>
              {
                  d.EndInvoke(iar);
              }, null));
        }

        /// <summary>
        /// WifiSync was turned on or off.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void onWifiSyncActiveChanged(object sender, BooleanOperationEventArgs e)
        {
            BooleanOperationHandler handler = WifiSyncActiveChanged;
            if (handler == null)
                return;

            handler.InvokeAsync(this, e, d =>
              d.BeginInvoke(this, e, iar =>
              {
                  d.EndInvoke(iar);
              }, null));
        }

        /// <summary>
        /// SmtpInfo received from the service.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void onSmtpInfoReceived(object sender, SmtpInfoEventArgs e)
        {
            SmtpInfoUpdateHandler handler = SmtpInfoReceived;
            if (handler == null)
                return;

            handler.InvokeAsync(this, e, d =>
              d.BeginInvoke(this, e, iar =>
              {
                  d.EndInvoke(iar);
              }, null));
        }

        /// <summary>
        /// Service log was received from the service.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void onServiceLogReceived(object sender, ByteDataEventArgs e)
        {
            ByteDataHandler handler = ServiceLogReceived;
            if (handler == null)
                return;

            handler.InvokeAsync(this, e, d =>
              d.BeginInvoke(this, e, iar =>
              {
                  d.EndInvoke(iar);
              }, null));
        }

        /// <summary>
        /// First time setup result was received from the service.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void onFirstTimeSetupResultSent(object sender, ValidationResultEventArgs e)
        {
            ValidationResultHandler handler = FirstTimeSetupResultReceived;
            if (handler == null)
                return;

            handler.InvokeAsync(this, e, d =>
              d.BeginInvoke(this, e, iar =>
              {
                  d.EndInvoke(iar);
              }, null));
        }

        /// <summary>
        /// Result of manual automation rule trigger execution was received from the service.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void onManualTriggerExecutionResult(object sender, ManualTriggerExecutionResultEventArgs e)
        {
            ManualTriggerExecutionResultHandler handler = ManualTriggerExecutionResult;
            if (handler == null)
                return;

            handler.InvokeAsync(this, e, d =>
              d.BeginInvoke(this, e, iar =>
              {
                  d.EndInvoke(iar);
              }, null));
        }
        #endregion
    }
}
