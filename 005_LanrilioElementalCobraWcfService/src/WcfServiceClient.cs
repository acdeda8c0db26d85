/*
 * Wraps a duplex WCF proxy for the IWcfService contract so that every contract operation, in both
 * its blocking and its Task-returning form, is forwarded to the channel through one of four
 * executeOnChannel helpers. Each helper runs the forwarded call under Trial.Try. When Catch hands
 * it a set of exceptions, the helper raises ServiceCommunicationError and then writes each
 * exception to the one logger shared by the class. The shape of the call decides which helper is
 * used: void calls go through the Action overload, Task calls through Func<Task>, and the two
 * operations that yield a value use the generic overloads. Disposing the client disposes its inner
 * channel.
 */
using Lanrilio.Elemental.Cobra.Automation;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.Common.Settings.Devices;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Condition;
using Lanrilio.Licensing;
using Lanrilio.Elemental.Materials;
using NLog;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ServiceModel;
using System.Threading.Tasks;
using Device = Lanrilio.Elemental.Generalized.Device;

namespace Lanrilio.Elemental.Cobra.WcfServiceClient {
    /// <summary>
    /// Derives from DuplexClientBase&lt;IWcfService&gt;, which owns the channel and the callback
    /// context, and also implements IWcfService itself so the client can stand wherever the
    /// contract is expected. Listing IDisposable again re-implements that interface, so
    /// IDisposable.Dispose on this type, including the call made at the end of a using block, maps
    /// to the public Dispose below rather than to the base class's own implementation.
    /// </summary>
    public class WcfServiceClient : DuplexClientBase<IWcfService>, IWcfService, IDisposable {
        #region Fields

        /// <summary>
        /// One NLog logger, named after this class by GetCurrentClassLogger. Being static, it is
        /// shared by every instance and by all four executeOnChannel helpers.
        /// </summary>
        static Logger logger = LogManager.GetCurrentClassLogger();

        #endregion

        #region Events

        /// <summary>
        /// Raised by an executeOnChannel helper each time its Catch handler runs: once per failed
        /// call, however many exceptions were collected. The sender is this client and the
        /// EventArgs is empty, so the exceptions themselves reach only the logger. With no
        /// subscriber, the null-conditional invoke does nothing and the failure is only logged.
        /// </summary>
        public event EventHandler ServiceCommunicationError;

        #endregion

        #region Constructors

        /// <summary>
        /// The callback instance context wraps the object that receives calls sent back from the
        /// service over the duplex channel. With no other argument, the base class takes the
        /// endpoint from the application's configuration.
        /// </summary>
        public WcfServiceClient(InstanceContext callbackInstance)
            : base(callbackInstance) { }

        /// <summary>
        /// Selects a named client endpoint from the application's configuration.
        /// </summary>
        public WcfServiceClient(InstanceContext callbackInstance, string endpointConfigurationName)
            : base(callbackInstance, endpointConfigurationName) { }

        /// <summary>
        /// Uses the named configured endpoint but replaces its address with the given string.
        /// </summary>
        public WcfServiceClient(InstanceContext callbackInstance, string endpointConfigurationName, string remoteAddress)
            : base(callbackInstance, endpointConfigurationName, remoteAddress) { }

        /// <summary>
        /// Same as the string form, but the address arrives already built as an EndpointAddress.
        /// </summary>
        public WcfServiceClient(InstanceContext callbackInstance, string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(callbackInstance, endpointConfigurationName, remoteAddress) { }

        /// <summary>
        /// Builds the channel from code alone: binding and address are supplied, and no configured
        /// endpoint is read.
        /// </summary>
        public WcfServiceClient(InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
            : base(callbackInstance, binding, remoteAddress) { }

        #endregion

        #region Implementations of IWcfService

        /// <summary>
        /// Passes the method group Channel.RegisterConsumer, so Channel is read while the argument
        /// is formed, before the helper calls Trial.Try; the lambda forms used elsewhere read
        /// Channel only inside the helper. The explicit &lt;Guid&gt; together with the second
        /// argument selects the Func&lt;T&gt; overload, with Guid.Empty given as errorValue.
        /// </summary>
        public Guid RegisterConsumer() {
            return executeOnChannel<Guid>(Channel.RegisterConsumer, Guid.Empty);
        }

        /// <summary>
        /// The method group converts to Func&lt;Task&lt;Guid&gt;&gt;, which selects the generic
        /// Task overload. That overload takes no error value and returns whatever Trial's Value
        /// yields.
        /// </summary>
        public Task<Guid> RegisterConsumerAsync() {
            return executeOnChannel<Guid>(Channel.RegisterConsumerAsync);
        }

        /// <summary>
        /// Takes only the consumer id, whereas most operations also carry an operation id. The
        /// lambda body is a void call, so it converts only to Action and goes through the Action
        /// helper, which returns nothing.
        /// </summary>
        public void UnregisterConsumer(Guid consumerId) {
            executeOnChannel(() => Channel.UnregisterConsumer(consumerId));
        }

        /// <summary>
        /// Same lambda shape as the blocking form, but the body now yields a Task. C# prefers the
        /// Func&lt;Task&gt; conversion over Action when a lambda produces a value, so this goes
        /// through the Func&lt;Task&gt; helper and the Task is handed back to the caller to await.
        /// </summary>
        public Task UnregisterConsumerAsync(Guid consumerId) {
            return executeOnChannel(() => Channel.UnregisterConsumerAsync(consumerId));
        }

        /// <summary>
        /// Carries only the consumer id, like UnregisterConsumer, and is forwarded the same way.
        /// </summary>
        public void SendPing(Guid consumerId) {
            executeOnChannel(() => Channel.SendPing(consumerId));
        }

        public Task SendPingAsync(Guid consumerId) {
            return executeOnChannel(() => Channel.SendPingAsync(consumerId));
        }

        /// <summary>
        /// One of the few operations with no consumer id; the operation id, both flags and the port
        /// are passed through unchanged, and the port is not range-checked here.
        /// </summary>
        public void ApplyRemoteSettings(Guid operationId, bool reload, bool isRemoteServer, int remoteServerPort) {
            executeOnChannel(() => Channel.ApplyRemoteSettings(operationId, reload, isRemoteServer, remoteServerPort));
        }

        public Task ApplyRemoteSettingsAsync(Guid operationId, bool reload, bool isRemoteServer, int remoteServerPort) {
            return executeOnChannel(() => Channel.ApplyRemoteSettingsAsync(operationId, reload, isRemoteServer, remoteServerPort));
        }

        /// <summary>
        /// Returns void, so whatever the service finds cannot come back through this method's
        /// return value; any reply has to arrive by another route. consumerId, operationId and
        /// storageId travel with the request unchanged.
        /// </summary>
        public void RequestReading(Guid consumerId, Guid operationId, long storageId) {
            executeOnChannel(() => Channel.RequestReading(consumerId, operationId, storageId));
        }

        public Task RequestReadingAsync(Guid consumerId, Guid operationId, long storageId) {
            return executeOnChannel(() => Channel.RequestReadingAsync(consumerId, operationId, storageId));
        }

        /// <summary>
        /// The Readings query object is handed to the channel as given. Nothing in this class
        /// checks or copies the arguments, so any validation, including of a null query, lies
        /// beyond this class.
        /// </summary>
        public void RequestReadings(Guid consumerId, Guid operationId, Readings query) {
            executeOnChannel(() => Channel.RequestReadings(consumerId, operationId, query));
        }

        public Task RequestReadingsAsync(Guid consumerId, Guid operationId, Readings query) {
            return executeOnChannel(() => Channel.RequestReadingsAsync(consumerId, operationId, query));
        }

        /// <summary>
        /// Takes the same arguments as RequestReadings and is forwarded the same way; only the
        /// contract operation it calls differs.
        /// </summary>
        public void RequestReadingsProgressive(Guid consumerId, Guid operationId, Readings query) {
            executeOnChannel(() => Channel.RequestReadingsProgressive(consumerId, operationId, query));
        }

        public Task RequestReadingsProgressiveAsync(Guid consumerId, Guid operationId, Readings query) {
            return executeOnChannel(() => Channel.RequestReadingsProgressiveAsync(consumerId, operationId, query));
        }

        /// <summary>
        /// One of two blocking operations that yield a result. The lambda returns bool, so T is
        /// inferred as bool, with false given as errorValue. Only the operation id is sent, with no
        /// consumer id.
        /// </summary>
        public bool CancelReadingsProgressive(Guid operationId) {
            return executeOnChannel(() => Channel.CancelReadingsProgressive(operationId), false);
        }

        /// <summary>
        /// The explicit &lt;bool&gt; selects the Func&lt;Task&lt;T&gt;&gt; helper, so the result
        /// keeps its Task&lt;bool&gt; type for the caller.
        /// </summary>
        public Task<bool> CancelReadingsProgressiveAsync(Guid operationId) {
            return executeOnChannel<bool>(() => Channel.CancelReadingsProgressiveAsync(operationId));
        }

        /// <summary>
        /// The two exists checks take either a QueryReading or a whole Reading. Both return void
        /// here, so the answer cannot come back through this class.
        /// </summary>
        public void RequestExistsQueryReading(Guid consumerId, Guid operationId, QueryReading queryReading) {
            executeOnChannel(() => Channel.RequestExistsQueryReading(consumerId, operationId, queryReading));
        }

        public Task RequestExistsQueryReadingAsync(Guid consumerId, Guid operationId, QueryReading queryReading) {
            return executeOnChannel(() => Channel.RequestExistsQueryReadingAsync(consumerId, operationId, queryReading));
        }

        public void RequestExistsReading(Guid consumerId, Guid operationId, Reading reading) {
            executeOnChannel(() => Channel.RequestExistsReading(consumerId, operationId, reading));
        }

        public Task RequestExistsReadingAsync(Guid consumerId, Guid operationId, Reading reading) {
            return executeOnChannel(() => Channel.RequestExistsReadingAsync(consumerId, operationId, reading));
        }

        /// <summary>
        /// Store, update and delete for readings share one pattern: the Reading is sent as given
        /// and the method returns nothing.
        /// </summary>
        public void SendStoreReading(Guid consumerId, Guid operationId, Reading reading) {
            executeOnChannel(() => Channel.SendStoreReading(consumerId, operationId, reading));
        }

        public Task SendStoreReadingAsync(Guid consumerId, Guid operationId, Reading reading) {
            return executeOnChannel(() => Channel.SendStoreReadingAsync(consumerId, operationId, reading));
        }

        /// <summary>
        /// isNew is passed through to the service without being read by this class.
        /// </summary>
        public void SendUpdateReading(Guid consumerId, Guid operationId, Reading reading, bool isNew) {
            executeOnChannel(() => Channel.SendUpdateReading(consumerId, operationId, reading, isNew));
        }

        public Task SendUpdateReadingAsync(Guid consumerId, Guid operationId, Reading reading, bool isNew) {
            return executeOnChannel(() => Channel.SendUpdateReadingAsync(consumerId, operationId, reading, isNew));
        }

        public void DeleteReading(Guid consumerId, Guid operationId, Reading reading) {
            executeOnChannel(() => Channel.DeleteReading(consumerId, operationId, reading));
        }

        public Task DeleteReadingAsync(Guid consumerId, Guid operationId, Reading reading) {
            return executeOnChannel(() => Channel.DeleteReadingAsync(consumerId, operationId, reading));
        }

        /// <summary>
        /// The settings operations, from here through DeleteSettingsAsync, differ only in the
        /// contract operation and payload.
        /// </summary>
        public void RequestSettings(Guid consumerId, Guid operationId) {
            executeOnChannel(() => Channel.RequestSettings(consumerId, operationId));
        }

        public Task RequestSettingsAsync(Guid consumerId, Guid operationId) {
            return executeOnChannel(() => Channel.RequestSettingsAsync(consumerId, operationId));
        }

        public void RequestRemoteSettings(Guid consumerId, Guid operationId) {
            executeOnChannel(() => Channel.RequestRemoteSettings(consumerId, operationId));
        }

        public Task RequestRemoteSettingsAsync(Guid consumerId, Guid operationId) {
            return executeOnChannel(() => Channel.RequestRemoteSettingsAsync(consumerId, operationId));
        }

        /// <summary>
        /// The NamedStorableHolder is forwarded unchanged for both add-or-update and delete.
        /// </summary>
        public void AddOrUpdateSettings(Guid consumerId, Guid operationId, NamedStorableHolder holder) {
            executeOnChannel(() => Channel.AddOrUpdateSettings(consumerId, operationId, holder));
        }

        public Task AddOrUpdateSettingsAsync(Guid consumerId, Guid operationId, NamedStorableHolder holder) {
            return executeOnChannel(() => Channel.AddOrUpdateSettingsAsync(consumerId, operationId, holder));
        }

        public void DeleteSettings(Guid consumerId, Guid operationId, NamedStorableHolder holder) {
            executeOnChannel(() => Channel.DeleteSettings(consumerId, operationId, holder));
        }

        public Task DeleteSettingsAsync(Guid consumerId, Guid operationId, NamedStorableHolder holder) {
            return executeOnChannel(() => Channel.DeleteSettingsAsync(consumerId, operationId, holder));
        }

        /// <summary>
        /// License operations follow the same forwarding pattern. UpdateLicense sends the License
        /// object as given, while the request and delete forms need only the two ids.
        /// </summary>
        public void RequestLicense(Guid consumerId, Guid operationId) {
            executeOnChannel(() => Channel.RequestLicense(consumerId, operationId));
        }

        public Task RequestLicenseAsync(Guid consumerId, Guid operationId) {
            return executeOnChannel(() => Channel.RequestLicenseAsync(consumerId, operationId));
        }

        public void UpdateLicense(Guid consumerId, Guid operationId, License license) {
            executeOnChannel(() => Channel.UpdateLicense(consumerId, operationId, license));
        }

        public Task UpdateLicenseAsync(Guid consumerId, Guid operationId, License license) {
            return executeOnChannel(() => Channel.UpdateLicenseAsync(consumerId, operationId, license));
        }

        public void DeleteLicense(Guid consumerId, Guid operationId) {
            executeOnChannel(() => Channel.DeleteLicense(consumerId, operationId));
        }

        public Task DeleteLicenseAsync(Guid consumerId, Guid operationId) {
            return executeOnChannel(() => Channel.DeleteLicenseAsync(consumerId, operationId));
        }

        /// <summary>
        /// id and active go to the service unchanged; nothing here checks that id names an existing
        /// rule.
        /// </summary>
        public void ChangeAutomationRuleActive(Guid consumerId, Guid operationId, long id, bool active) {
            executeOnChannel(() => Channel.ChangeAutomationRuleActive(consumerId, operationId, id, active));
        }

        public Task ChangeAutomationRuleActiveAsync(Guid consumerId, Guid operationId, long id, bool active) {
            return executeOnChannel(() => Channel.ChangeAutomationRuleActiveAsync(consumerId, operationId, id, active));
        }

        public void RequestUserDataEntryIds(Guid consumerId, Guid operationId) {
            executeOnChannel(() => Channel.RequestUserDataEntryIds(consumerId, operationId));
        }

        public Task RequestUserDataEntryIdsAsync(Guid consumerId, Guid operationId) {
            return executeOnChannel(() => Channel.RequestUserDataEntryIdsAsync(consumerId, operationId));
        }

        public void RequestAllUsers(Guid consumerId, Guid operationId) {
            executeOnChannel(() => Channel.RequestAllUsers(consumerId, operationId));
        }

        public Task RequestAllUsersAsync(Guid consumerId, Guid operationId) {
            return executeOnChannel(() => Channel.RequestAllUsersAsync(consumerId, operationId));
        }

        public void RequestDeviceStatuses(Guid consumerId, Guid operationId) {
            executeOnChannel(() => Channel.RequestDeviceStatuses(consumerId, operationId));
        }

        public Task RequestDeviceStatusesAsync(Guid consumerId, Guid operationId) {
            return executeOnChannel(() => Channel.RequestDeviceStatusesAsync(consumerId, operationId));
        }

        /// <summary>
        /// condition is a Devices query object, forwarded unchanged like the reading query.
        /// </summary>
        public void RequestDevices(Guid consumerId, Guid operationId, Devices condition) {
            executeOnChannel(() => Channel.RequestDevices(consumerId, operationId, condition));
        }

        public Task RequestDevicesAsync(Guid consumerId, Guid operationId, Devices condition) {
            return executeOnChannel(() => Channel.RequestDevicesAsync(consumerId, operationId, condition));
        }

        /// <summary>
        /// Device here is the alias declared among the usings, so it means the Generalized Device
        /// type and not any other Device type the imported namespaces may expose.
        /// </summary>
        public void RequestExistsDevice(Guid consumerId, Guid operationId, Device device) {
            executeOnChannel(() => Channel.RequestExistsDevice(consumerId, operationId, device));
        }

        public Task RequestExistsDeviceAsync(Guid consumerId, Guid operationId, Device device) {
            return executeOnChannel(() => Channel.RequestExistsDeviceAsync(consumerId, operationId, device));
        }

        public void SendStoreDevice(Guid consumerId, Guid operationId, Device device) {
            executeOnChannel(() => Channel.SendStoreDevice(consumerId, operationId, device));
        }

        public Task SendStoreDeviceAsync(Guid consumerId, Guid operationId, Device device) {
            return executeOnChannel(() => Channel.SendStoreDeviceAsync(consumerId, operationId, device));
        }

        public void SendUpdateDevice(Guid consumerId, Guid operationId, Device device) {
            executeOnChannel(() => Channel.SendUpdateDevice(consumerId, operationId, device));
        }

        public Task SendUpdateDeviceAsync(Guid consumerId, Guid operationId, Device device) {
            return executeOnChannel(() => Channel.SendUpdateDeviceAsync(consumerId, operationId, device));
        }

        /// <summary>
        /// Takes the same arguments as SendUpdateDevice and differs only in the contract operation
        /// it calls. SendUpdateDeviceSyncAsync below is the Task form of this Sync operation, not
        /// of SendUpdateDevice.
        /// </summary>
        public void SendUpdateDeviceSync(Guid consumerId, Guid operationId, Device device) {
            executeOnChannel(() => Channel.SendUpdateDeviceSync(consumerId, operationId, device));
        }

        public Task SendUpdateDeviceSyncAsync(Guid consumerId, Guid operationId, Device device) {
            return executeOnChannel(() => Channel.SendUpdateDeviceSyncAsync(consumerId, operationId, device));
        }

        public void DeleteDevice(Guid consumerId, Guid operationId, Device device) {
            executeOnChannel(() => Channel.DeleteDevice(consumerId, operationId, device));
        }

        public Task DeleteDeviceAsync(Guid consumerId, Guid operationId, Device device) {
            return executeOnChannel(() => Channel.DeleteDeviceAsync(consumerId, operationId, device));
        }

        /// <summary>
        /// The status container is forwarded whole, with no per-device handling in this class.
        /// </summary>
        public void SendDeviceSyncStatusesToRemote(Guid consumerId, Guid operationId, DeviceSynchronisationStatusContainer deviceSyncStatuses) {
            executeOnChannel(() => Channel.SendDeviceSyncStatusesToRemote(consumerId, operationId, deviceSyncStatuses));
        }

        public Task SendDeviceSyncStatusesToRemoteAsync(Guid consumerId, Guid operationId, DeviceSynchronisationStatusContainer deviceSyncStatuses) {
            return executeOnChannel(() => Channel.SendDeviceSyncStatusesToRemoteAsync(consumerId, operationId, deviceSyncStatuses));
        }

        /// <summary>
        /// The same id-and-flag pair as ChangeAutomationRuleActive, sent to a different contract
        /// operation.
        /// </summary>
        public void SendAutomationRuleActiveToRemote(Guid consumerId, Guid operationId, long id, bool active) {
            executeOnChannel(() => Channel.SendAutomationRuleActiveToRemote(consumerId, operationId, id, active));
        }

        public Task SendAutomationRuleActiveToRemoteAsync(Guid consumerId, Guid operationId, long id, bool active) {
            return executeOnChannel(() => Channel.SendAutomationRuleActiveToRemoteAsync(consumerId, operationId, id, active));
        }

        /// <summary>
        /// The long array is forwarded as given; a null or empty array is not checked here.
        /// </summary>
        public void SendTriggersToRemoteOnStopSync(Guid consumerId, Guid operationId, long[] resultsArray) {
            executeOnChannel(() => Channel.SendTriggersToRemoteOnStopSync(consumerId, operationId, resultsArray));
        }

        public Task SendTriggersToRemoteOnStopSyncAsync(Guid consumerId, Guid operationId, long[] resultsArray) {
            return executeOnChannel(() => Channel.SendTriggersToRemoteOnStopSyncAsync(consumerId, operationId, resultsArray));
        }

        public void RequestSmtpInfo(Guid consumerId, Guid operationId) {
            executeOnChannel(() => Channel.RequestSmtpInfo(consumerId, operationId));
        }

        /// <summary>
        /// The second parameter is named operationIdd, but it fills the same position that
        /// operationId fills in the blocking form.
        /// </summary>
        public Task RequestSmtpInfoAsync(Guid consumerId, Guid operationIdd) {
            return executeOnChannel(() => Channel.RequestSmtpInfoAsync(consumerId, operationIdd));
        }

        public void SetSmtpInfo(Guid consumerId, Guid operationId, SMTPInfo smtpInfo) {
            executeOnChannel(() => Channel.SetSmtpInfo(consumerId, operationId, smtpInfo));
        }

        public Task SetSmtpInfoAsync(Guid consumerId, Guid operationId, SMTPInfo smtpInfo) {
            return executeOnChannel(() => Channel.SetSmtpInfoAsync(consumerId, operationId, smtpInfo));
        }

        /// <summary>
        /// recepient is forwarded as given, and its format is not checked here.
        /// </summary>
        public void SendTestMail(Guid consumerId, Guid operationId, string recepient) {
            executeOnChannel(() => Channel.SendTestMail(consumerId, operationId, recepient));
        }

        public Task SendTestMailAsync(Guid consumerId, Guid operationId, string recepient) {
            return executeOnChannel(() => Channel.SendTestMailAsync(consumerId, operationId, recepient));
        }

        public void RequestDetailedLogging(Guid consumerId, Guid operationId) {
            executeOnChannel(() => Channel.RequestDetailedLogging(consumerId, operationId));
        }

        public Task RequestDetailedLoggingAsync(Guid consumerId, Guid operationId) {
            return executeOnChannel(() => Channel.RequestDetailedLoggingAsync(consumerId, operationId));
        }

        /// <summary>
        /// The flag goes to the service unchanged; RequestDetailedLogging above only asks for the
        /// current state and returns nothing here.
        /// </summary>
        public void SetDetailedLogging(Guid consumerId, Guid operationId, bool detailedLogging) {
            executeOnChannel(() => Channel.SetDetailedLogging(consumerId, operationId, detailedLogging));
        }

        public Task SetDetailedLoggingAsync(Guid consumerId, Guid operationId, bool detailedLogging) {
            return executeOnChannel(() => Channel.SetDetailedLoggingAsync(consumerId, operationId, detailedLogging));
        }

        public void RequestWifiSyncActive(Guid consumerId, Guid operationId) {
            executeOnChannel(() => Channel.RequestWifiSyncActive(consumerId, operationId));
        }

        public Task RequestWifiSyncActiveAsync(Guid consumerId, Guid operationId) {
            return executeOnChannel(() => Channel.RequestWifiSyncActiveAsync(consumerId, operationId));
        }

        /// <summary>
        /// Same pattern as the logging flag: the boolean is forwarded, and the matching request
        /// call returns nothing here.
        /// </summary>
        public void SetWiFiSyncActive(Guid consumerId, Guid operationId, bool isWiFiActive) {
            executeOnChannel(() => Channel.SetWiFiSyncActive(consumerId, operationId, isWiFiActive));
        }

        public Task SetWiFiSyncActiveAsync(Guid consumerId, Guid operationId, bool isWiFiActive) {
            return executeOnChannel(() => Channel.SetWiFiSyncActiveAsync(consumerId, operationId, isWiFiActive));
        }

        /// <summary>
        /// Factory material library operations name the library by string for the request, exists
        /// and version calls, and pass the whole MaterialLibrary object for add, update and delete.
        /// </summary>
        public void RequestAllFactoryMaterialLibraries(Guid consumerId, Guid operationId) {
            executeOnChannel(() => Channel.RequestAllFactoryMaterialLibraries(consumerId, operationId));
        }

        public Task RequestAllFactoryMaterialLibrariesAsync(Guid consumerId, Guid operationId) {
            return executeOnChannel(() => Channel.RequestAllFactoryMaterialLibrariesAsync(consumerId, operationId));
        }

        public void RequestExistsFactoryMaterialLibrary(Guid consumerId, Guid operationId, string factoryMaterialLibraryName) {
            executeOnChannel(() => Channel.RequestExistsFactoryMaterialLibrary(consumerId, operationId, factoryMaterialLibraryName));
        }

        public Task RequestExistsFactoryMaterialLibraryAsync(Guid consumerId, Guid operationId, string factoryMaterialLibraryName) {
            return executeOnChannel(() => Channel.RequestExistsFactoryMaterialLibraryAsync(consumerId, operationId, factoryMaterialLibraryName));
        }

        public void RequestFactoryMaterialLibrary(Guid consumerId, Guid operationId, string factoryMaterialLibraryName) {
            executeOnChannel(() => Channel.RequestFactoryMaterialLibrary(consumerId, operationId, factoryMaterialLibraryName));
        }

        public Task RequestFactoryMaterialLibraryAsync(Guid consumerId, Guid operationId, string factoryMaterialLibraryName) {
            return executeOnChannel(() => Channel.RequestFactoryMaterialLibraryAsync(consumerId, operationId, factoryMaterialLibraryName));
        }

        public void RequestFactoryMaterialLibraryVersion(Guid consumerId, Guid operationId, string factoryMaterialLibraryName) {
            executeOnChannel(() => Channel.RequestFactoryMaterialLibraryVersion(consumerId, operationId, factoryMaterialLibraryName));
        }

        public Task RequestFactoryMaterialLibraryVersionAsync(Guid consumerId, Guid operationId, string factoryMaterialLibraryName) {
            return executeOnChannel(() => Channel.RequestFactoryMaterialLibraryVersionAsync(consumerId, operationId, factoryMaterialLibraryName));
        }

        public void AddOrUpdateFactoryMaterialLibrary(Guid consumerId, Guid operationId, MaterialLibrary factoryMaterialLibrary) {
            executeOnChannel(() => Channel.AddOrUpdateFactoryMaterialLibrary(consumerId, operationId, factoryMaterialLibrary));
        }

        public Task AddOrUpdateFactoryMaterialLibraryAsync(Guid consumerId, Guid operationId, MaterialLibrary factoryMaterialLibrary) {
            return executeOnChannel(() => Channel.AddOrUpdateFactoryMaterialLibraryAsync(consumerId, operationId, factoryMaterialLibrary));
        }

        public void DeleteFactoryMaterialLibrary(Guid consumerId, Guid operationId, MaterialLibrary factoryMaterialLibrary) {
            executeOnChannel(() => Channel.DeleteFactoryMaterialLibrary(consumerId, operationId, factoryMaterialLibrary));
        }

        public Task DeleteFactoryMaterialLibraryAsync(Guid consumerId, Guid operationId, MaterialLibrary factoryMaterialLibrary) {
            return executeOnChannel(() => Channel.DeleteFactoryMaterialLibraryAsync(consumerId, operationId, factoryMaterialLibrary));
        }

        public void RequestManualConnections(Guid consumerId, Guid operationId) {
            executeOnChannel(() => Channel.RequestManualConnections(consumerId, operationId));
        }

        public Task RequestManualConnectionsAsync(Guid consumerId, Guid operationId) {
            return executeOnChannel(() => Channel.RequestManualConnectionsAsync(consumerId, operationId));
        }

        /// <summary>
        /// The string array of connections is forwarded as given, with no check on its entries.
        /// </summary>
        public void UpdateManualConnections(Guid consumerId, Guid operationId, string[] connections) {
            executeOnChannel(() => Channel.UpdateManualConnections(consumerId, operationId, connections));
        }

        public Task UpdateManualConnectionsAsync(Guid consumerId, Guid operationId, string[] connections) {
            return executeOnChannel(() => Channel.UpdateManualConnectionsAsync(consumerId, operationId, connections));
        }

        public void RequestServiceLog(Guid consumerId, Guid operationId) {
            executeOnChannel(() => Channel.RequestServiceLog(consumerId, operationId));
        }

        public Task RequestServiceLogAsync(Guid consumerId, Guid operationId) {
            return executeOnChannel(() => Channel.RequestServiceLogAsync(consumerId, operationId));
        }

        public void RequestNdtStatus(Guid consumerId, Guid operationId) {
            executeOnChannel(() => Channel.RequestNdtStatus(consumerId, operationId));
        }

        public Task RequestNdtStatusAsync(Guid consumerId, Guid operationId) {
            return executeOnChannel(() => Channel.RequestNdtStatusAsync(consumerId, operationId));
        }

        public void RequestServiceStatus(Guid consumerId, Guid operationId) {
            executeOnChannel(() => Channel.RequestServiceStatus(consumerId, operationId));
        }

        public Task RequestServiceStatusAsync(Guid consumerId, Guid operationId) {
            return executeOnChannel(() => Channel.RequestServiceStatusAsync(consumerId, operationId));
        }

        /// <summary>
        /// The setup data object is forwarded unchanged.
        /// </summary>
        public void SubmitFirstTimeSetupData(Guid consumerId, Guid operationId, FirstTimeSetupData firstTimeSetupData) {
            executeOnChannel(() => Channel.SubmitFirstTimeSetupData(consumerId, operationId, firstTimeSetupData));
        }

        public Task SubmitFirstTimeSetupDataAsync(Guid consumerId, Guid operationId, FirstTimeSetupData firstTimeSetupData) {
            return executeOnChannel(() => Channel.SubmitFirstTimeSetupDataAsync(consumerId, operationId, firstTimeSetupData));
        }

        /// <summary>
        /// triggerId and readingIds are forwarded unchanged; an empty readingIds array is sent as
        /// it is.
        /// </summary>
        public void ManuallyExecuteTrigger(Guid consumerId, Guid operationId, long triggerId, long[] readingIds) {
            executeOnChannel(() => Channel.ManuallyExecuteTrigger(consumerId, operationId, triggerId, readingIds));
        }

        public Task ManuallyExecuteTriggerAsync(Guid consumerId, Guid operationId, long triggerId, long[] readingIds) {
            return executeOnChannel(() => Channel.ManuallyExecuteTriggerAsync(consumerId, operationId, triggerId, readingIds));
        }

        #endregion

        #region Implementations of IDisposable

        /// <summary>
        /// Follows the usual dispose pattern: the managed path runs with disposing set to true, and
        /// GC.SuppressFinalize tells the runtime that no finalizer run is needed for this object.
        /// </summary>
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes InnerChannel, the channel the base class created, only on the managed path;
        /// nothing is released when disposing is false. A derived class that overrides this should
        /// call the base so the channel is still released.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (disposing) {
                InnerChannel.Dispose();
            }
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Runs a void channel call under Trial.Try. When Trial reports failure, Catch receives the
        /// collected exceptions as exs. The event is raised before the loop, so a subscriber that
        /// throws stops the logging for that call. Nothing is returned: the event and the log are
        /// this helper's only signals of a failure.
        /// </summary>
        protected void executeOnChannel(Action action) {
            Trial.Try(action)
                 .Catch(exs => {
                     // A fresh EventArgs is built on each failure; subscribers that need the cause
                     // have to read the log.
                     ServiceCommunicationError?.Invoke(this, new EventArgs());
                     // Every exception collected for this call is logged at Error level. The
                     // message names this overload, so the log shows which helper saw the failure.
                     foreach (Exception ex in exs)
                         logger.Error(ex, "Exception in WCF service client at executeOnChannel(action).");
                 });
        }

        /// <summary>
        /// Task variant. Trial.Try runs the function, and its Value is returned as the Task the
        /// caller awaits. The handler matches the Action overload apart from its log message. What
        /// Value holds after a failure is decided by Trial, not by this class.
        /// </summary>
        protected Task executeOnChannel(Func<Task> function) {
            return Trial.Try(function)
                        .Catch(exs => {
                            // Raised before logging, as in the other helpers, so subscribers are
                            // told before the exceptions are written.
                            ServiceCommunicationError?.Invoke(this, new EventArgs());
                            foreach (Exception ex in exs)
                                logger.Error(ex, "Exception in WCF service client at executeOnChannel(function).");
                        }).Value;
        }

        /// <summary>
        /// Synchronous value variant, used by RegisterConsumer with Guid.Empty as errorValue and by
        /// CancelReadingsProgressive with false. The function's result is returned through Trial's
        /// Value.
        /// </summary>
        protected T executeOnChannel<T>(Func<T> function, T errorValue) {
            return Trial.Try(function)
                        .Catch(exs => {
                            // Same event-then-log order; the log message mentions errorValue,
                            // which tells this overload apart from the generic Task one.
                            ServiceCommunicationError?.Invoke(this, new EventArgs());
                            foreach (Exception ex in exs)
                                logger.Error(ex, "Exception in WCF service client at executeOnChannel(function, errorValue).");
                        }).Value;
        }

        /// <summary>
        /// Used by RegisterConsumerAsync and CancelReadingsProgressiveAsync. It takes no error
        /// value, and the word "generic" in its log message tells it apart from the non-generic
        /// Func&lt;Task&gt; overload.
        /// </summary>
        protected Task<T> executeOnChannel<T>(Func<Task<T>> function) {
            return Trial.Try(function)
                        .Catch(exs => {
                            // The handler runs only on failure, so successful calls neither raise
                            // the event nor log.
                            ServiceCommunicationError?.Invoke(this, new EventArgs());
                            foreach (Exception ex in exs)
                                logger.Error(ex, "Exception in WCF service client at generic executeOnChannel(function).");
                        }).Value;
        }

        #endregion

        #region Debug methods

        [Conditional("DEBUG")]
        private void debugDumpExceptions(IEnumerable<Exception> exceptions) {
            try {
                foreach (Exception ex in exceptions) {
                }
            } catch {
                //ignore
            }
        }

        #endregion
    }
}
