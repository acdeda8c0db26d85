/*
 * Defines the frontend's channel to the background service, with explicit Connect and Disconnect
 * and IDisposable for teardown. Most operations take the same form: a void method receives a
 * caller-chosen Guid operationId, and the many events declared here carry the results, since none
 * of those methods returns one. RequestReadingsProgressive is the exception. It takes no id and
 * returns a Guid instead, alongside the ProgressiveReadingsReceived event. RequestReadings,
 * Connect and Disconnect take no id at all.
 */
using Lanrilio.Elemental.Cobra.Automation;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Condition;
using Lanrilio.Licensing;
using System;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces
{
    public interface IServiceCommunicator : IDisposable
    {
        event ServiceConnectionStatusChangedHandler ConnectionStatusChanged;
        event MaterialLibrariesHandler FactoryMaterialLibrariesReceived;
        event MaterialLibraryHandler FactoryMaterialLibraryDeleted;
        event MaterialLibraryHandler FactoryMaterialLibraryReceived;
        event LicenseUpdatedEventHandler LicenseChanged;
        event ServiceStatusChangedHandler ServiceStatusChanged;
        event RemoteSettingsHandler RemoteSettingsReceived;
        event NamedStorableHoldersHandler SettingsReceived;
        /// <summary>
        /// Settings changes arrive as two events of the same handler type, one for deletions and
        /// one for updates, so each kind is subscribed separately.
        /// </summary>
        event SettingsUpdatedEventHandler SettingsChangedDelete;
        event SettingsUpdatedEventHandler SettingsChangedUpdate;
        event AutomationRuleActiveChangedHandler AutomationRuleActiveUpdate;
        event ManualConnectionsHandler ManualConnectionsReceived;
        event ProgressiveLoaderHandler<Reading> ProgressiveReadingsReceived;
        event ReadingReceivedHandler ReadingReceived;
        event ReadingsReceivedHandler ReadingsReceived;
        /// <summary>
        /// Uses the same handler type as IDevicesModel.DeviceSynchronisationStatusUpdated, so a
        /// handler for one can be attached to the other.
        /// </summary>
        event DeviceSynchronisationStatusUpdateHandler SynchronisationStatusUpdated;
        event DevicesSynchronisationStatusUpdateHandler DevicesUpdated;
        event DeviceReceivedHandler DeviceRemoved;
        event StringArrayOperationHandler UserDataIdsChanged;
        event NullableBooleanOperationHandler OperationResultReceived;
        event BooleanOperationHandler UnregisterConsumerReceived;
        event BooleanOperationHandler DetailedLoggingChanged;
        event BooleanOperationHandler WifiSyncActiveChanged;
        /// <summary>
        /// Same name as the event on IDevicesModel, but typed BooleanOperationHandler rather than
        /// BooleanChangedHandler, so the two cannot share a delegate directly.
        /// </summary>
        event BooleanOperationHandler NdtRunningChanged;
        event SmtpInfoUpdateHandler SmtpInfoReceived;
        event ByteDataHandler ServiceLogReceived;
        /// <summary>
        /// Same ValidationResultHandler type as IMainModel.FirstTimeSetupResultReceived, so the
        /// main model can pass it on with the same delegate.
        /// </summary>
        event ValidationResultHandler FirstTimeSetupResultReceived;
        event ManualTriggerExecutionResultHandler ManualTriggerExecutionResult;
        event DeviceChangedEventHandler DeviceChanged;
        /// <summary>
        /// Determines if the uac client was connected to the service before
        /// so it's not the first time trying to connect. 
        /// </summary>
        bool WasConnectedBefore { get; }

        /// <summary>
        /// Gets the service connection status of the uac client
        /// </summary>
        ServiceConnectionStatus ServiceConnectionStatus { get; }

        void Connect();
        void Disconnect();
        void RequestDevices(Guid operationId);
        void SubmitFirstTimeSetupData(FirstTimeSetupData firstTimeSetupData, Guid operationId);
        void RequestLicense(Guid operationId);
        void RequestServiceStatus(Guid operationId);
        void RequestServiceLog(Guid operationId);
        /// <summary>
        /// Sends the remote-server flag and port together with a reload switch;
        /// RequestRemoteSettings and RemoteSettingsReceived are the read side.
        /// </summary>
        void ApplyRemoteSettings(Guid operationId, bool reload, bool isRemoteServer, int remoteServerPort);
        void RequestSettings(Guid operationId);
        void RequestRemoteSettings(Guid operationId);
        void RequestUserDataEntryIds(Guid operationId);
        void RequestDetailedLogging(Guid operationId);
        void RequestWiFiSyncActive(Guid operationId);
        void DeleteSettings(NamedStorableHolder holder, Guid operationId);
        void RequestAllFactoryMaterialLibraries(Guid operationId);
        void RequestManualConnections(Guid operationId);
        /// <summary>
        /// Unlike the request methods around it, takes no operationId, so its replies cannot be
        /// tied to a caller-chosen id.
        /// </summary>
        void RequestReadings(Readings readings);
        Guid RequestReadingsProgressive(Readings readings);
        void SetDetailedLogging(bool detailedLogging, Guid operationId);
        void SetWiFiActive(bool isWiFiActive, Guid operationId);
        void RequestSmtpInfo(Guid operationId);
        void SetSmtpInfo(SMTPInfo smtpInfo, Guid operationId);
        void SendTestMail(string recepient, Guid operationId);
        void UpdateLicense(License license, Guid operationId);
        void DeleteLicense(Guid operationId);
        void ChangeAutomationRuleActive(long id, bool active, Guid operationId);
        void UpdateManualConnections(String[] connections, Guid operationId);
        void UpdateReading(Reading reading, Guid operationId);
        void UpdateDevice(Device device, Guid operationId);
        void UpdateSettings(NamedStorableHolder holder, Guid operationId);
        void RequestNdtStatus(Guid operationId);
        /// <summary>
        /// Like ApplyRemoteSettings, puts operationId first rather than last; triggerId and the
        /// readingIds array are its other inputs.
        /// </summary>
        void ManuallyExecuteTrigger(Guid operationId, long triggerId, long[] readingIds);
    }
}
