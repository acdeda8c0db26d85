/*
 * Implements IServiceCommunicator as an endpoint that always reports CONNECTED and answers no
 * request. Every Request, Update, Set and Delete call returns immediately, and none of the
 * declared events is ever raised, so no data, status or operation result arrives through them. The
 * few methods with return values give fixed answers, and disposal only flips a flag.
 */
using System;
using Lanrilio.Elemental.Cobra.Automation;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Condition;
using Lanrilio.Elemental.Materials;
using Lanrilio.Licensing;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Design
{
#pragma warning disable CS0067

    /// <summary>
    /// CS0067 is suppressed around the class because its events exist only to meet the interface
    /// and nothing raises them.
    /// </summary>
    public class ServiceCommunicatorDesign : IServiceCommunicator, IDisposable
    {
        #region Fields

        /// <summary>
        /// Set by the first Dispose call. No member checks it, so the object still answers calls
        /// afterwards.
        /// </summary>
        private bool disposedValue;

        #endregion Fields
        #region Properties

        /// <summary>
        /// Fixed at CONNECTED; ConnectionStatusChanged never fires, so listeners see no
        /// transitions.
        /// </summary>
        public ServiceConnectionStatus ServiceConnectionStatus => ServiceConnectionStatus.CONNECTED;

        public event ServiceConnectionStatusChangedHandler ConnectionStatusChanged;

        public event MaterialLibrariesHandler FactoryMaterialLibrariesReceived;

        public event MaterialLibraryHandler FactoryMaterialLibraryDeleted;

        public event MaterialLibraryHandler FactoryMaterialLibraryReceived;

        public event LicenseUpdatedEventHandler LicenseChanged;

        public event SettingsUpdatedEventHandler SettingsChangedUpdate;

        public event SettingsUpdatedEventHandler SettingsChangedDelete;

        public event AutomationRuleActiveChangedHandler AutomationRuleActiveUpdate;

        public event ManualConnectionsHandler ManualConnectionsReceived;

        public event ProgressiveLoaderHandler<Reading> ProgressiveReadingsReceived;

        public event ReadingReceivedHandler ReadingReceived;

        public event ReadingsReceivedHandler ReadingsReceived;

        public event DeviceSynchronisationStatusUpdateHandler SynchronisationStatusUpdated;

        public event ServiceStatusChangedHandler ServiceStatusChanged;

        public event RemoteSettingsHandler RemoteSettingsReceived;

        public event DevicesSynchronisationStatusUpdateHandler DevicesUpdated;

        public event DeviceReceivedHandler DeviceRemoved;

        public event StringArrayOperationHandler UserDataIdsChanged;

        public event NullableBooleanOperationHandler OperationResultReceived;

        public event BooleanOperationHandler UnregisterConsumerReceived;

        public event BooleanOperationHandler DetailedLoggingChanged;

        public event BooleanOperationHandler WifiSyncActiveChanged;

        public event BooleanOperationHandler NdtRunningChanged;

        public event NamedStorableHoldersHandler SettingsReceived;

        public event SmtpInfoUpdateHandler SmtpInfoReceived;

        public event ByteDataHandler ServiceLogReceived;

        public event ValidationResultHandler FirstTimeSetupResultReceived;

        public event ManualTriggerExecutionResultHandler ManualTriggerExecutionResult;

        public event DeviceChangedEventHandler DeviceChanged;

        /// <summary>
        /// False even though the status reads CONNECTED.
        /// </summary>
        public bool WasConnectedBefore => false;

        #endregion Properties

        #region Methods

        /// <summary>
        /// Neither Connect nor Disconnect changes the reported status.
        /// </summary>
        public void Connect()
        {
        }

        public void DeleteLicense(Guid operationId)
        {
        }

        public void ChangeAutomationRuleActive(long id, bool active, Guid operationId)
        {
        }

        public void Disconnect()
        {
        }

        /// <summary>
        /// The operation ids passed to these methods are never echoed back, since
        /// OperationResultReceived is never raised.
        /// </summary>
        public void RequestDevices(Guid operationId)
        {
        }

        public void RequestLicense(Guid operationId)
        {
        }

        /// <summary>
        /// Returns a new empty array whatever the operation id, and no ServiceLogReceived follows.
        /// </summary>
        public byte[] GetServiceLog(Guid operationId)
        {
            return new byte[0];
        }

        public void RequestSettings(Guid operationId)
        {
        }

        public void RequestSmtpInfo(Guid operationId)
        {
        }

        public void RequestUserDataEntryIds(Guid operationId)
        {
        }

        /// <summary>
        /// Detailed logging and WiFi sync both report as active, and SetDetailedLogging and
        /// SetWiFiActive do not change that.
        /// </summary>
        public bool IsDetailedLogging()
        {
            return true;
        }

        public bool IsWiFiActive()
        {
            return true;
        }

        public void DeleteSettings(NamedStorableHolder holder, Guid operationId)
        {
        }

        public void RequestAllFactoryMaterialLibraries(Guid operationId)
        {
        }

        public void RequestManualConnections(Guid operationId)
        {
        }

        /// <summary>
        /// Neither reading request delivers readings, because ReadingsReceived and
        /// ProgressiveReadingsReceived are never raised.
        /// </summary>
        public void RequestReadings(Readings readings)
        {
        }

        /// <summary>
        /// Creates a new random Guid per call, so each request gets its own id, but no progressive
        /// results are ever tied to it.
        /// </summary>
        public Guid RequestReadingsProgressive(Readings readings)
        {
            return Guid.NewGuid();
        }

        public void SetDetailedLogging(bool detailedLogging, Guid operationId)
        {
        }

        public void SetWiFiActive(bool isWiFiActive, Guid operationId)
        {
        }

        /// <summary>
        /// Reports success without using the SMTP details.
        /// </summary>
        public bool TryConnectAndApplySMTPAccount(SMTPInfo smtpInfo)
        {
            return true;
        }

        public void UpdateLicense(License license, Guid operationId)
        {
        }

        public void UpdateManualConnections(string[] connections, Guid operationId)
        {
        }

        public void UpdateReading(Reading reading, Guid operationId)
        {
        }

        public void UpdateDevice(Device device, Guid operationId)
        {
        }

        public void UpdateSettings(NamedStorableHolder holder, Guid operationId)
        {
        }

        public void RequestNdtStatus(Guid operationId)
        {
        }

        /// <summary>
        /// Delegates to Dispose(true). A second call finds disposedValue already set and does
        /// nothing.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        #endregion Methods

        /// <summary>
        /// Overridable by subclasses. Here it only records that disposal happened, whatever the
        /// value of disposing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void RequestServiceLog(Guid operationId)
        {
        }

        public void RequestDetailedLogging(Guid operationId) { }

        public void RequestWiFiSyncActive(Guid operationId) { }

        public void SetSmtpInfo(SMTPInfo smtpInfo, Guid operationId) { }

        public void SendTestMail(string recepient, Guid operationId) { }

        public void SubmitFirstTimeSetupData(FirstTimeSetupData setting, Guid operationId) { }

        public void RequestServiceStatus(Guid operationId) { }

        /// <summary>
        /// Takes a result identifier but never raises ManualTriggerExecutionResult with it.
        /// </summary>
        public void ManuallyExecuteTrigger(Guid resultIdentifyer, long triggerId, long[] readingIds) { }

        public void RequestRemoteSettings(Guid operationId) { }

        /// <summary>
        /// All the remote settings arguments are ignored, and RemoteSettingsReceived never fires.
        /// </summary>
        public void ApplyRemoteSettings(Guid operationId, bool reload, bool isRemoteServer, int remoteServerPort) { }
    }
#pragma warning restore CS0067

}
