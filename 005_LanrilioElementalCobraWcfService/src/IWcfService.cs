/*
 * Declares the duplex WCF contract a client uses to talk to the Cobra service. It covers consumer
 * registration and pings, readings, devices, settings, the license, users, automation rules and
 * triggers, SMTP and logging options, Wi-Fi sync, factory material libraries, manual connections
 * and status queries. Almost every operation is declared twice: once as a blocking method and once
 * as a Task-returning Async twin with the same Action URI, so WCF treats each pair as one
 * operation and a caller may use either. Only RegisterConsumer and CancelReadingsProgressive carry
 * a value in their reply. Most operations take a consumerId and an operationId Guid as their
 * leading parameters.
 */
namespace Lanrilio.Elemental.Cobra.WcfServiceClient
{
    using Lanrilio.Elemental.Cobra.Automation;
    using Lanrilio.Elemental.Cobra.Common;
    using Lanrilio.Elemental.Generalized;
    using Lanrilio.Elemental.Generalized.Condition;
    using Lanrilio.Licensing;
    using Lanrilio.Elemental.Materials;
    using System;
    using System.ServiceModel;
    using System.Threading.Tasks;


    /// <summary>
    /// ConfigurationName is the name a client endpoint's contract setting in configuration must use
    /// to find this contract. Namespace sets the XML namespace of every message, so changing it
    /// breaks wire compatibility with a service built from the old value. CallbackContract makes
    /// the contract duplex: the binding must support two-way channels such as net.tcp, and the
    /// client has to open the channel with an InstanceContext wrapping an IWcfServiceCallback
    /// implementation. WCF rejects a binding without duplex support for this contract.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="WcfServiceClient", CallbackContract=typeof(IWcfServiceCallback), Namespace="http://lanrilio.eu/cobra/")]
    public interface IWcfService
    {

        /// <summary>
        /// Takes no arguments, and its reply carries the only Guid this contract hands out, the
        /// same type as the consumerId most other operations take. Every Action here is spelled out
        /// explicitly, so renaming a C# method does not change the wire name. The Async twin must
        /// still keep the matching RegisterConsumerAsync name and the same Action, or WCF sees two
        /// operations claiming one Action and rejects the contract.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RegisterConsumer", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RegisterConsumerResponse")]
        System.Guid RegisterConsumer();

        /// <summary>
        /// The Task completes with the same Guid the blocking call returns, and awaiting it does
        /// not hold a thread while the reply is pending.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RegisterConsumer", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RegisterConsumerResponse")]
        System.Threading.Tasks.Task<System.Guid> RegisterConsumerAsync();
        
        /// <summary>
        /// Takes only the consumer Guid and no operationId, like SendPing. It is request-reply, so
        /// the blocking form waits until the service answers or the binding's send timeout elapses,
        /// which WCF raises as a TimeoutException.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/UnregisterConsumer", ReplyAction="http://lanrilio.eu/cobra/IWcfService/UnregisterConsumerResponse")]
        void UnregisterConsumer(System.Guid consumerId);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/UnregisterConsumer", ReplyAction="http://lanrilio.eu/cobra/IWcfService/UnregisterConsumerResponse")]
        System.Threading.Tasks.Task UnregisterConsumerAsync(System.Guid consumerId);

        /// <summary>
        /// Carries only the consumer Guid and returns nothing, so all a caller learns is whether
        /// the round trip completed or faulted. A channel that has moved to the Faulted state
        /// accepts no further calls of any operation here and has to be replaced.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/SendPing", ReplyAction="http://lanrilio.eu/cobra/IWcfService/SendPingResponse")]
        void SendPing(System.Guid consumerId);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/SendPing", ReplyAction="http://lanrilio.eu/cobra/IWcfService/SendPingResponse")]
        System.Threading.Tasks.Task SendPingAsync(System.Guid consumerId);

        /// <summary>
        /// Identifies one reading by a long storageId instead of sending a Reading object. The
        /// reply has no body, so this call itself returns nothing about the reading. The
        /// operationId is a value the caller picks for this request.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestReading", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestReadingResponse")]
        void RequestReading(System.Guid consumerId, System.Guid operationId, long storageId);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestReading", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestReadingResponse")]
        System.Threading.Tasks.Task RequestReadingAsync(System.Guid consumerId, System.Guid operationId, long storageId);
        /// <summary>
        /// Unlike its neighbours it takes no consumerId, only an operationId, two flags and a port.
        /// The port is a plain int, and nothing in the contract stops a negative or out-of-range
        /// value from being sent; any bounds check is up to the service that handles it.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/ApplyRemoteSettings", ReplyAction="http://lanrilio.eu/cobra/IWcfService/ApplyRemoteSettingsResponse")]
        void ApplyRemoteSettings(System.Guid operationId, bool reload, bool isRemoteServer, int remoteServerPort);


        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/ApplyRemoteSettings", ReplyAction="http://lanrilio.eu/cobra/IWcfService/ApplyRemoteSettingsResponse")]
        System.Threading.Tasks.Task ApplyRemoteSettingsAsync(System.Guid operationId, bool reload, bool isRemoteServer, int remoteServerPort);

        /// <summary>
        /// Sends a whole Readings condition object as the query. This parameter, like every complex
        /// parameter in this contract, is serialized into the message, so Readings must be known to
        /// the serializer on both sides with the same namespace and member names.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestReadings", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestReadingsResponse")]
        void RequestReadings(System.Guid consumerId, System.Guid operationId, Lanrilio.Elemental.Generalized.Condition.Readings query);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestReadings", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestReadingsResponse")]
        System.Threading.Tasks.Task RequestReadingsAsync(System.Guid consumerId, System.Guid operationId, Lanrilio.Elemental.Generalized.Condition.Readings query);
        
        /// <summary>
        /// Has exactly the same parameters as RequestReadings but its own Action, so the service
        /// dispatches it separately. CancelReadingsProgressive takes nothing but an operationId, so
        /// the operationId chosen here is the only value in this contract that can refer to this
        /// request later.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestReadingsProgressive", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestReadingsProgressiveResponse")]
        void RequestReadingsProgressive(System.Guid consumerId, System.Guid operationId, Lanrilio.Elemental.Generalized.Condition.Readings query);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestReadingsProgressive", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestReadingsProgressiveResponse")]
        System.Threading.Tasks.Task RequestReadingsProgressiveAsync(System.Guid consumerId, System.Guid operationId, Lanrilio.Elemental.Generalized.Condition.Readings query);
        
        /// <summary>
        /// One of only two operations with a result in the reply, here a bool. It takes no
        /// consumerId, so the message body identifies the request only by the operationId Guid.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/CancelReadingsProgressive", ReplyAction="http://lanrilio.eu/cobra/IWcfService/CancelReadingsProgressiveResponse")]
        bool CancelReadingsProgressive(System.Guid operationId);

        /// <summary>
        /// The Task completes with the same bool the blocking call returns.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/CancelReadingsProgressive", ReplyAction="http://lanrilio.eu/cobra/IWcfService/CancelReadingsProgressiveResponse")]
        System.Threading.Tasks.Task<bool> CancelReadingsProgressiveAsync(System.Guid operationId);
        
        /// <summary>
        /// Pairs with RequestExistsReading below: this one sends a QueryReading, while that one
        /// sends a Reading. Each has its own Action, so the two are dispatched separately even
        /// though both are existence checks by name.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestExistsQueryReading", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestExistsQueryReadingResponse")]
        void RequestExistsQueryReading(System.Guid consumerId, System.Guid operationId, Lanrilio.Elemental.Generalized.QueryReading queryReading);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestExistsQueryReading", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestExistsQueryReadingResponse")]
        System.Threading.Tasks.Task RequestExistsQueryReadingAsync(System.Guid consumerId, System.Guid operationId, Lanrilio.Elemental.Generalized.QueryReading queryReading);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestExistsReading", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestExistsReadingResponse")]
        void RequestExistsReading(System.Guid consumerId, System.Guid operationId, Lanrilio.Elemental.Generalized.Reading reading);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestExistsReading", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestExistsReadingResponse")]
        System.Threading.Tasks.Task RequestExistsReadingAsync(System.Guid consumerId, System.Guid operationId, Lanrilio.Elemental.Generalized.Reading reading);
        
        /// <summary>
        /// Sends the full Reading to be stored. SendUpdateReading below has the same three leading
        /// parameters plus an isNew flag, so the Action is what distinguishes a store from an
        /// update on the wire.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/SendStoreReading", ReplyAction="http://lanrilio.eu/cobra/IWcfService/SendStoreReadingResponse")]
        void SendStoreReading(System.Guid consumerId, System.Guid operationId, Lanrilio.Elemental.Generalized.Reading reading);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/SendStoreReading", ReplyAction="http://lanrilio.eu/cobra/IWcfService/SendStoreReadingResponse")]
        System.Threading.Tasks.Task SendStoreReadingAsync(System.Guid consumerId, System.Guid operationId, Lanrilio.Elemental.Generalized.Reading reading);
        
        /// <summary>
        /// The isNew flag travels as a separate bool next to the reading. The contract sends both
        /// exactly as given and does not derive one from the other.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/SendUpdateReading", ReplyAction="http://lanrilio.eu/cobra/IWcfService/SendUpdateReadingResponse")]
        void SendUpdateReading(System.Guid consumerId, System.Guid operationId, Lanrilio.Elemental.Generalized.Reading reading, bool isNew);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/SendUpdateReading", ReplyAction="http://lanrilio.eu/cobra/IWcfService/SendUpdateReadingResponse")]
        System.Threading.Tasks.Task SendUpdateReadingAsync(System.Guid consumerId, System.Guid operationId, Lanrilio.Elemental.Generalized.Reading reading, bool isNew);
        
        /// <summary>
        /// Deletes by sending the whole Reading, not just an id, so the full object is serialized
        /// for the request.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/DeleteReading", ReplyAction="http://lanrilio.eu/cobra/IWcfService/DeleteReadingResponse")]
        void DeleteReading(System.Guid consumerId, System.Guid operationId, Lanrilio.Elemental.Generalized.Reading reading);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/DeleteReading", ReplyAction="http://lanrilio.eu/cobra/IWcfService/DeleteReadingResponse")]
        System.Threading.Tasks.Task DeleteReadingAsync(System.Guid consumerId, System.Guid operationId, Lanrilio.Elemental.Generalized.Reading reading);
        /// <summary>
        /// Takes only the two Guids. RequestRemoteSettings below has the identical signature, and
        /// only the Action tells the service which of the two was called.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestSettings", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestSettingsResponse")]
        void RequestSettings(System.Guid consumerId, System.Guid operationId);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestSettings", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestSettingsResponse")]
        System.Threading.Tasks.Task RequestSettingsAsync(System.Guid consumerId, System.Guid operationId);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestRemoteSettings", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestRemoteSettingsResponse")]
        void RequestRemoteSettings(System.Guid consumerId, System.Guid operationId);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestRemoteSettings", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestRemoteSettingsResponse")]
        System.Threading.Tasks.Task RequestRemoteSettingsAsync(System.Guid consumerId, System.Guid operationId);
        
        /// <summary>
        /// This is one of six operations declared without a ReplyAction; the others are
        /// DeleteSettings, UpdateLicense, DeleteLicense, ChangeAutomationRuleActive and
        /// SetWiFiSyncActive. IsOneWay is not set, so each is still request-reply. WCF derives the
        /// reply action from the namespace, contract name and operation name, which gives the same
        /// Response-suffixed form the other operations spell out.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/AddOrUpdateSettings")]
        void AddOrUpdateSettings(System.Guid consumerId, System.Guid operationId, NamedStorableHolder holder);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/AddOrUpdateSettings")]
        System.Threading.Tasks.Task AddOrUpdateSettingsAsync(System.Guid consumerId, System.Guid operationId, NamedStorableHolder holder);
        
        /// <summary>
        /// Takes the same NamedStorableHolder type that AddOrUpdateSettings sends, under its own
        /// Action. Like that operation, it relies on the default reply action.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/DeleteSettings")]
        void DeleteSettings(System.Guid consumerId, System.Guid operationId, NamedStorableHolder holder);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/DeleteSettings")]
        System.Threading.Tasks.Task DeleteSettingsAsync(System.Guid consumerId, System.Guid operationId, NamedStorableHolder holder);
        /// <summary>
        /// Takes only the two Guids; the license itself is not in the reply, which has no body.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestLicense", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestLicenseResponse")]
        void RequestLicense(System.Guid consumerId, System.Guid operationId);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestLicense", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestLicenseResponse")]
        System.Threading.Tasks.Task RequestLicenseAsync(System.Guid consumerId, System.Guid operationId);
        
        /// <summary>
        /// Sends a License object from the Licensing namespace. DeleteLicense below takes no
        /// license at all, only the two Guids.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/UpdateLicense")]
        void UpdateLicense(System.Guid consumerId, System.Guid operationId, Lanrilio.Licensing.License license);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/UpdateLicense")]
        System.Threading.Tasks.Task UpdateLicenseAsync(System.Guid consumerId, System.Guid operationId, Lanrilio.Licensing.License license);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/DeleteLicense")]
        void DeleteLicense(System.Guid consumerId, System.Guid operationId);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/DeleteLicense")]
        System.Threading.Tasks.Task DeleteLicenseAsync(System.Guid consumerId, System.Guid operationId);


        /// <summary>
        /// Has the same id and active parameters as SendAutomationRuleActiveToRemote further down.
        /// This one uses the default reply action while that one names it, and the two Actions
        /// differ, so the service dispatches them separately. The rule is identified only by a long
        /// id.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/ChangeAutomationRuleActive")]
        void ChangeAutomationRuleActive(System.Guid consumerId, System.Guid operationId, long id, bool active);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/ChangeAutomationRuleActive")]
        System.Threading.Tasks.Task ChangeAutomationRuleActiveAsync(System.Guid consumerId, System.Guid operationId, long id, bool active);
        
        /// <summary>
        /// This operation, RequestAllUsers and RequestDeviceStatuses all take just the two Guids.
        /// They differ only in Action, so a mistyped Action URI would send a request to the wrong
        /// handler without any compile-time error.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestUserDataEntryIds", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestUserDataEntryIdsResponse")]
        void RequestUserDataEntryIds(System.Guid consumerId, System.Guid operationId);


        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestUserDataEntryIds", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestUserDataEntryIdsResponse")]
        System.Threading.Tasks.Task RequestUserDataEntryIdsAsync(System.Guid consumerId, System.Guid operationId);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestAllUsers", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestAllUsersResponse")]
        void RequestAllUsers(System.Guid consumerId, System.Guid operationId);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestAllUsers", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestAllUsersResponse")]
        System.Threading.Tasks.Task RequestAllUsersAsync(System.Guid consumerId, System.Guid operationId);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestDeviceStatuses", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestDeviceStatusesResponse")]
        void RequestDeviceStatuses(System.Guid consumerId, System.Guid operationId);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestDeviceStatuses", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestDeviceStatusesResponse")]
        System.Threading.Tasks.Task RequestDeviceStatusesAsync(System.Guid consumerId, System.Guid operationId);
        
        /// <summary>
        /// Sends a Devices condition object from the Condition namespace as the filter, mirroring
        /// how RequestReadings takes a Readings condition.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestDevices", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestDevicesResponse")]
        void RequestDevices(System.Guid consumerId, System.Guid operationId, Lanrilio.Elemental.Generalized.Condition.Devices condition);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestDevices", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestDevicesResponse")]
        System.Threading.Tasks.Task RequestDevicesAsync(System.Guid consumerId, System.Guid operationId, Lanrilio.Elemental.Generalized.Condition.Devices condition);
        
        /// <summary>
        /// Checks for a device by sending the full Device object, the device counterpart of
        /// RequestExistsReading.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestExistsDevice", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestExistsDeviceResponse")]
        void RequestExistsDevice(System.Guid consumerId, System.Guid operationId, Lanrilio.Elemental.Generalized.Device device);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestExistsDevice", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestExistsDeviceResponse")]
        System.Threading.Tasks.Task RequestExistsDeviceAsync(System.Guid consumerId, System.Guid operationId, Lanrilio.Elemental.Generalized.Device device);
        
        /// <summary>
        /// SendStoreDevice, SendUpdateDevice and SendUpdateDeviceSync all share the same
        /// three-parameter signature. Unlike SendUpdateReading there is no isNew flag, so which of
        /// the three is called, and therefore its Action, is the only thing that separates them.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/SendStoreDevice", ReplyAction="http://lanrilio.eu/cobra/IWcfService/SendStoreDeviceResponse")]
        void SendStoreDevice(System.Guid consumerId, System.Guid operationId, Lanrilio.Elemental.Generalized.Device device);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/SendStoreDevice", ReplyAction="http://lanrilio.eu/cobra/IWcfService/SendStoreDeviceResponse")]
        System.Threading.Tasks.Task SendStoreDeviceAsync(System.Guid consumerId, System.Guid operationId, Lanrilio.Elemental.Generalized.Device device);
        
        /// <summary>
        /// Same parameters as SendStoreDevice; only the Action differs.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/SendUpdateDevice", ReplyAction="http://lanrilio.eu/cobra/IWcfService/SendUpdateDeviceResponse")]
        void SendUpdateDevice(System.Guid consumerId, System.Guid operationId, Lanrilio.Elemental.Generalized.Device device);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/SendUpdateDevice", ReplyAction="http://lanrilio.eu/cobra/IWcfService/SendUpdateDeviceResponse")]
        System.Threading.Tasks.Task SendUpdateDeviceAsync(System.Guid consumerId, System.Guid operationId, Lanrilio.Elemental.Generalized.Device device);
        
        /// <summary>
        /// Same parameters as SendUpdateDevice, under a distinct SendUpdateDeviceSync Action that
        /// the service dispatches separately.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/SendUpdateDeviceSync", ReplyAction="http://lanrilio.eu/cobra/IWcfService/SendUpdateDeviceSyncResponse")]
        void SendUpdateDeviceSync(System.Guid consumerId, System.Guid operationId, Lanrilio.Elemental.Generalized.Device device);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/SendUpdateDeviceSync", ReplyAction="http://lanrilio.eu/cobra/IWcfService/SendUpdateDeviceSyncResponse")]
        System.Threading.Tasks.Task SendUpdateDeviceSyncAsync(System.Guid consumerId, System.Guid operationId, Lanrilio.Elemental.Generalized.Device device);
        
        /// <summary>
        /// Deletes by sending the whole Device, so the full object is serialized rather than just a
        /// key.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/DeleteDevice", ReplyAction="http://lanrilio.eu/cobra/IWcfService/DeleteDeviceResponse")]
        void DeleteDevice(System.Guid consumerId, System.Guid operationId, Lanrilio.Elemental.Generalized.Device device);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/DeleteDevice", ReplyAction="http://lanrilio.eu/cobra/IWcfService/DeleteDeviceResponse")]
        System.Threading.Tasks.Task DeleteDeviceAsync(System.Guid consumerId, System.Guid operationId, Lanrilio.Elemental.Generalized.Device device);
        /// <summary>
        /// Sends a DeviceSynchronisationStatusContainer from the Common namespace. As with every
        /// complex parameter here, both ends must agree on its serialized shape.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/SendDeviceSyncStatusesToRemote", ReplyAction="http://lanrilio.eu/cobra/IWcfService/SendDeviceSyncStatusesToRemoteResponse")]
        void SendDeviceSyncStatusesToRemote(System.Guid consumerId, System.Guid operationId, Lanrilio.Elemental.Cobra.Common.DeviceSynchronisationStatusContainer deviceSyncStatuses);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/SendDeviceSyncStatusesToRemote", ReplyAction="http://lanrilio.eu/cobra/IWcfService/SendDeviceSyncStatusesToRemoteResponse")]
        System.Threading.Tasks.Task SendDeviceSyncStatusesToRemoteAsync(System.Guid consumerId, System.Guid operationId, Lanrilio.Elemental.Cobra.Common.DeviceSynchronisationStatusContainer deviceSyncStatuses);
        
        /// <summary>
        /// Carries the same id and active pair as ChangeAutomationRuleActive, but under its own
        /// Action and with an explicit ReplyAction.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/SendAutomationRuleActiveToRemote", ReplyAction="http://lanrilio.eu/cobra/IWcfService/SendAutomationRuleActiveToRemoteResponse")]
        void SendAutomationRuleActiveToRemote(System.Guid consumerId, System.Guid operationId, long id, bool active);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/SendAutomationRuleActiveToRemote", ReplyAction="http://lanrilio.eu/cobra/IWcfService/SendAutomationRuleActiveToRemoteResponse")]
        System.Threading.Tasks.Task SendAutomationRuleActiveToRemoteAsync(System.Guid consumerId, System.Guid operationId, long id, bool active);
        /// <summary>
        /// Sends a long array. WCF serializes a null array and an empty array differently, so the
        /// service can receive either, and the contract does not say how each is treated.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/SendTriggersToRemoteOnStopSync", ReplyAction="http://lanrilio.eu/cobra/IWcfService/SendTriggersToRemoteOnStopSyncResponse")]
        void SendTriggersToRemoteOnStopSync(System.Guid consumerId, System.Guid operationId, long[] resultsArray);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/SendTriggersToRemoteOnStopSync", ReplyAction="http://lanrilio.eu/cobra/IWcfService/SendTriggersToRemoteOnStopSyncResponse")]
        System.Threading.Tasks.Task SendTriggersToRemoteOnStopSyncAsync(System.Guid consumerId, System.Guid operationId, long[] resultsArray);

        /// <summary>
        /// Takes only the two Guids, and the reply carries no SMTP data back.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestSmtpInfo", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestSmtpInfoResponse")]
        void RequestSmtpInfo(System.Guid consumerId, System.Guid operationId);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestSmtpInfo", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestSmtpInfoResponse")]
        System.Threading.Tasks.Task RequestSmtpInfoAsync(System.Guid consumerId, System.Guid operationId);

        /// <summary>
        /// Sends an SMTPInfo object from the Common namespace; its members are serialized into the
        /// request message as they stand.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/SetSmtpInfo", ReplyAction="http://lanrilio.eu/cobra/IWcfService/SetSmtpInfoResponse")]
        void SetSmtpInfo(System.Guid consumerId, System.Guid operationId, Lanrilio.Elemental.Cobra.Common.SMTPInfo smtpInfo);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/SetSmtpInfo", ReplyAction="http://lanrilio.eu/cobra/IWcfService/SetSmtpInfoResponse")]
        System.Threading.Tasks.Task SetSmtpInfoAsync(System.Guid consumerId, System.Guid operationId, Lanrilio.Elemental.Cobra.Common.SMTPInfo smtpInfo);
        
        /// <summary>
        /// Parameter names become element names in the serialized request. Renaming recepient on
        /// only one side would change the message and stop the value from arriving.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/SendTestMail", ReplyAction="http://lanrilio.eu/cobra/IWcfService/SendTestMailResponse")]
        void SendTestMail(System.Guid consumerId, System.Guid operationId, string recepient);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/SendTestMail", ReplyAction="http://lanrilio.eu/cobra/IWcfService/SendTestMailResponse")]
        System.Threading.Tasks.Task SendTestMailAsync(System.Guid consumerId, System.Guid operationId, string recepient);

        /// <summary>
        /// Takes only the two Guids. SetDetailedLogging below sends the new value as a single bool.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestDetailedLogging", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestDetailedLoggingResponse")]
        void RequestDetailedLogging(System.Guid consumerId, System.Guid operationId);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestDetailedLogging", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestDetailedLoggingResponse")]
        System.Threading.Tasks.Task RequestDetailedLoggingAsync(System.Guid consumerId, System.Guid operationId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/SetDetailedLogging", ReplyAction="http://lanrilio.eu/cobra/IWcfService/SetDetailedLoggingResponse")]
        void SetDetailedLogging(System.Guid consumerId, System.Guid operationId, bool detailedLogging);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/SetDetailedLogging", ReplyAction="http://lanrilio.eu/cobra/IWcfService/SetDetailedLoggingResponse")]
        System.Threading.Tasks.Task SetDetailedLoggingAsync(System.Guid consumerId, System.Guid operationId, bool detailedLogging);

        /// <summary>
        /// Action URIs are compared as exact strings. The Wifi spelling here and the WiFi spelling
        /// in SetWiFiSyncActive must each stay as written on both client and service.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestWifiSyncActive", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestWifiSyncActiveResponse")]
        void RequestWifiSyncActive(System.Guid consumerId, System.Guid operationId);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestWifiSyncActive", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestWifiSyncActiveResponse")]
        System.Threading.Tasks.Task RequestWifiSyncActiveAsync(System.Guid consumerId, System.Guid operationId);
        
        /// <summary>
        /// Uses the default reply action and sends the new state as a single bool. The service
        /// answers with an empty reply, so the new state is not echoed back by this call.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/SetWiFiSyncActive")]
        void SetWiFiSyncActive(System.Guid consumerId, System.Guid operationId, bool isWiFiActive);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/SetWiFiSyncActive")]
        System.Threading.Tasks.Task SetWiFiSyncActiveAsync(System.Guid consumerId, System.Guid operationId, bool isWiFiActive);

        /// <summary>
        /// Takes only the two Guids. The following three operations instead name a single library
        /// by a string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestAllFactoryMaterialLibraries", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestAllFactoryMaterialLibrariesResponse")]
        void RequestAllFactoryMaterialLibraries(System.Guid consumerId, System.Guid operationId);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestAllFactoryMaterialLibraries", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestAllFactoryMaterialLibrariesResponse")]
        System.Threading.Tasks.Task RequestAllFactoryMaterialLibrariesAsync(System.Guid consumerId, System.Guid operationId);
        
        /// <summary>
        /// Identifies the library only by its name string. An empty or null name is sent as given,
        /// since the contract performs no validation.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestExistsFactoryMaterialLibrary", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestExistsFactoryMaterialLibraryResponse")]
        void RequestExistsFactoryMaterialLibrary(System.Guid consumerId, System.Guid operationId, string factoryMaterialLibraryName);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestExistsFactoryMaterialLibrary", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestExistsFactoryMaterialLibraryResponse")]
        System.Threading.Tasks.Task RequestExistsFactoryMaterialLibraryAsync(System.Guid consumerId, System.Guid operationId, string factoryMaterialLibraryName);
        
        /// <summary>
        /// Same parameters as RequestExistsFactoryMaterialLibrary; only the Action selects fetching
        /// the library rather than checking that it exists.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestFactoryMaterialLibrary", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestFactoryMaterialLibraryResponse")]
        void RequestFactoryMaterialLibrary(System.Guid consumerId, System.Guid operationId, string factoryMaterialLibraryName);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestFactoryMaterialLibrary", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestFactoryMaterialLibraryResponse")]
        System.Threading.Tasks.Task RequestFactoryMaterialLibraryAsync(System.Guid consumerId, System.Guid operationId, string factoryMaterialLibraryName);
        
        /// <summary>
        /// Same name-only parameters again, under a RequestFactoryMaterialLibraryVersion Action.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestFactoryMaterialLibraryVersion", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestFactoryMaterialLibraryVersionResponse")]
        void RequestFactoryMaterialLibraryVersion(System.Guid consumerId, System.Guid operationId, string factoryMaterialLibraryName);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestFactoryMaterialLibraryVersion", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestFactoryMaterialLibraryVersionResponse")]
        System.Threading.Tasks.Task RequestFactoryMaterialLibraryVersionAsync(System.Guid consumerId, System.Guid operationId, string factoryMaterialLibraryName);
        
        /// <summary>
        /// Unlike the name-based requests above, this sends a full MaterialLibrary object from the
        /// Materials namespace, so the whole library is serialized into the request.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/AddOrUpdateFactoryMaterialLibrary", ReplyAction="http://lanrilio.eu/cobra/IWcfService/AddOrUpdateFactoryMaterialLibraryResponse")]
        void AddOrUpdateFactoryMaterialLibrary(System.Guid consumerId, System.Guid operationId, Lanrilio.Elemental.Materials.MaterialLibrary factoryMaterialLibrary);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/AddOrUpdateFactoryMaterialLibrary", ReplyAction="http://lanrilio.eu/cobra/IWcfService/AddOrUpdateFactoryMaterialLibraryResponse")]
        System.Threading.Tasks.Task AddOrUpdateFactoryMaterialLibraryAsync(System.Guid consumerId, System.Guid operationId, Lanrilio.Elemental.Materials.MaterialLibrary factoryMaterialLibrary);
        
        /// <summary>
        /// Deletes by sending the whole MaterialLibrary rather than its name, matching the
        /// parameter AddOrUpdateFactoryMaterialLibrary takes.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/DeleteFactoryMaterialLibrary", ReplyAction="http://lanrilio.eu/cobra/IWcfService/DeleteFactoryMaterialLibraryResponse")]
        void DeleteFactoryMaterialLibrary(System.Guid consumerId, System.Guid operationId, Lanrilio.Elemental.Materials.MaterialLibrary factoryMaterialLibrary);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/DeleteFactoryMaterialLibrary", ReplyAction="http://lanrilio.eu/cobra/IWcfService/DeleteFactoryMaterialLibraryResponse")]
        System.Threading.Tasks.Task DeleteFactoryMaterialLibraryAsync(System.Guid consumerId, System.Guid operationId, Lanrilio.Elemental.Materials.MaterialLibrary factoryMaterialLibrary);
        /// <summary>
        /// Takes only the two Guids, and the reply has no body.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestManualConnections", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestManualConnectionsResponse")]
        void RequestManualConnections(System.Guid consumerId, System.Guid operationId);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestManualConnections", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestManualConnectionsResponse")]
        System.Threading.Tasks.Task RequestManualConnectionsAsync(System.Guid consumerId, System.Guid operationId);
        
        /// <summary>
        /// Sends the connections as one string array in a single request. A null array and an empty
        /// array serialize differently, so the service may receive either.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/UpdateManualConnections", ReplyAction="http://lanrilio.eu/cobra/IWcfService/UpdateManualConnectionsResponse")]
        void UpdateManualConnections(System.Guid consumerId, System.Guid operationId, string[] connections);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/UpdateManualConnections", ReplyAction="http://lanrilio.eu/cobra/IWcfService/UpdateManualConnectionsResponse")]
        System.Threading.Tasks.Task UpdateManualConnectionsAsync(System.Guid consumerId, System.Guid operationId, string[] connections);
        /// <summary>
        /// RequestServiceLog, RequestNdtStatus and RequestServiceStatus all take just the two Guids
        /// and differ only in their Actions.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestServiceLog", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestServiceLogResponse")]
        void RequestServiceLog(System.Guid consumerId, System.Guid operationId);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestServiceLog", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestServiceLogResponse")]
        System.Threading.Tasks.Task RequestServiceLogAsync(System.Guid consumerId, System.Guid operationId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestNdtStatus", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestNdtStatusResponse")]
        void RequestNdtStatus(System.Guid consumerId, System.Guid operationId);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestNdtStatus", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestNdtStatusResponse")]
        System.Threading.Tasks.Task RequestNdtStatusAsync(System.Guid consumerId, System.Guid operationId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestServiceStatus", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestServiceStatusResponse")]
        void RequestServiceStatus(System.Guid consumerId, System.Guid operationId);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/RequestServiceStatus", ReplyAction="http://lanrilio.eu/cobra/IWcfService/RequestServiceStatusResponse")]
        System.Threading.Tasks.Task RequestServiceStatusAsync(System.Guid consumerId, System.Guid operationId);
        
        /// <summary>
        /// Sends a FirstTimeSetupData object from the Common namespace in one request. Its members
        /// must serialize identically on both ends.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/SubmitFirstTimeSetupData", ReplyAction="http://lanrilio.eu/cobra/IWcfService/SubmitFirstTimeSetupDataResponse")]
        void SubmitFirstTimeSetupData(System.Guid consumerId, System.Guid operationId, Lanrilio.Elemental.Cobra.Common.FirstTimeSetupData firstTimeSetupData);

        [System.ServiceModel.OperationContractAttribute(Action="http://lanrilio.eu/cobra/IWcfService/SubmitFirstTimeSetupData", ReplyAction="http://lanrilio.eu/cobra/IWcfService/SubmitFirstTimeSetupDataResponse")]
        System.Threading.Tasks.Task SubmitFirstTimeSetupDataAsync(System.Guid consumerId, System.Guid operationId, Lanrilio.Elemental.Cobra.Common.FirstTimeSetupData firstTimeSetupData);

        /// <summary>
        /// Identifies a trigger by a long id together with an array of reading ids. As with the
        /// other array parameters, null and empty arrays reach the service as different values.
        /// This declaration writes the attribute's named arguments with spaces around the equals
        /// sign, which does not change the Action string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action = "http://lanrilio.eu/cobra/IWcfService/ManuallyExecuteTrigger", ReplyAction = "http://lanrilio.eu/cobra/IWcfService/ManuallyExecuteTriggerResponse")]
        void ManuallyExecuteTrigger(System.Guid consumerId, System.Guid operationId, long triggerId, long[] readingIds);

        [System.ServiceModel.OperationContractAttribute(Action = "http://lanrilio.eu/cobra/IWcfService/ManuallyExecuteTrigger", ReplyAction = "http://lanrilio.eu/cobra/IWcfService/ManuallyExecuteTriggerResponse")]
        System.Threading.Tasks.Task ManuallyExecuteTriggerAsync(System.Guid consumerId, System.Guid operationId, long triggerId, long[] readingIds);
    }
}
