/*
 * Defines the duplex WCF contract between the service and its consumers. RegisterConsumer returns
 * a Guid of the same type the other operations take as consumerId, and most operations also take
 * an operationId. Most service operations return void. Their data comes back through the one-way
 * methods of IWcfServiceCallback, most of which take an operationId of their own. The contract
 * covers readings, settings, licensing, devices, automation rules, material libraries,
 * connections, service status and first-time setup.
 */
using Lanrilio.Elemental.Cobra.Automation;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Condition;
using Lanrilio.Elemental.Materials;
using Lanrilio.Licensing;
using System;
using System.ServiceModel;

namespace Lanrilio.Elemental.Cobra.WcfService
{
    /// <summary>
    /// CallbackContract makes the contract duplex, so it needs a binding that supports callbacks,
    /// and the service reaches the client through IWcfServiceCallback. The Namespace value becomes
    /// the XML namespace of the messages, so changing it breaks clients generated from the current
    /// contract.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IWcfServiceCallback), Namespace = "http://lanrilio.eu/cobra/")]
    public interface IWcfService
    {
        /// <summary>
        /// Its returned Guid has the same type as the consumerId parameter of UnregisterConsumer
        /// and of the operations below.
        /// </summary>
        [OperationContract]
        Guid RegisterConsumer();

        /// <summary>
        /// None of these operations is marked IsOneWay, so even void ones are request-reply in WCF:
        /// the caller waits until the service method returns, and faults reach the caller.
        /// </summary>
        [OperationContract]
        void UnregisterConsumer(Guid consumerId);

        /// <summary>
        /// The callback contract declares SendPong, which takes no arguments, not even an
        /// operationId.
        /// </summary>
        [OperationContract]
        void SendPing(Guid consumerId);


        //  READINGS
        [OperationContract]
        void RequestReading(Guid consumerId, Guid operationId, long storageId);

        [OperationContract]
        void RequestReadings(Guid consumerId, Guid operationId, Readings query);

        /// <summary>
        /// RequestReadings has a counterpart callback, SendReadings, that takes a whole Reading
        /// array. For this progressive variant, the callback contract declares separate start,
        /// per-reading, finished and empty methods.
        /// </summary>
        [OperationContract]
        void RequestReadingsProgressive(Guid consumerId, Guid operationId, Readings query);

        /// <summary>
        /// Takes only an operationId and no consumerId, and returns its bool straight to the caller
        /// instead of through a callback.
        /// </summary>
        [OperationContract]
        bool CancelReadingsProgressive(Guid operationId);

        /// <summary>
        /// One existence check takes a QueryReading and the next takes a full Reading.
        /// </summary>
        [OperationContract]
        void RequestExistsQueryReading(Guid consumerId, Guid operationId, QueryReading queryReading);

        [OperationContract]
        void RequestExistsReading(Guid consumerId, Guid operationId, Reading reading);

        [OperationContract]
        void SendStoreReading(Guid consumerId, Guid operationId, Reading reading);

        /// <summary>
        /// The isNew flag also appears on the SendReading and SendReadingProgressive callbacks.
        /// </summary>
        [OperationContract]
        void SendUpdateReading(Guid consumerId, Guid operationId, Reading reading, bool isNew);

        [OperationContract]
        void DeleteReading(Guid consumerId, Guid operationId, Reading reading);

        [OperationContract]
        void RequestSettings(Guid consumerId, Guid operationId);

        [OperationContract]
        void AddOrUpdateSettings(Guid consumerId, Guid operationId, NamedStorableHolder holder);

        [OperationContract]
        void DeleteSettings(Guid consumerId, Guid operationId, NamedStorableHolder holder);

        /// <summary>
        /// Unlike the other settings operations, this one takes no consumerId. Its values share
        /// their types with IService.IsRemoteServer and IService.RemoteServerPort.
        /// </summary>
        [OperationContract]
        void ApplyRemoteSettings(Guid operationId, bool reload, bool isRemoteServer, int remoteServerPort);

        /// <summary>
        /// The SendRemoteSettings callback carries isUsingRemoteService in addition to the two
        /// values set above. That value is read-only in IService.
        /// </summary>
        [OperationContract]
        void RequestRemoteSettings(Guid consumerId, Guid operationId);


        //  LICENSING

        [OperationContract]
        void RequestLicense(Guid consumerId, Guid operationId);

        /// <summary>
        /// The licence callbacks LicenseUpdated and LicenseDeleted carry a LicenseUpdateStatus, the
        /// type that IService.ProcessUpdateLicense and IService.ProcessDeleteLicense return.
        /// </summary>
        [OperationContract]
        void UpdateLicense(Guid consumerId, Guid operationId, License license);

        [OperationContract]
        void DeleteLicense(Guid consumerId, Guid operationId);


        /// <summary>
        /// SendAutomationRuleActiveToRemote below has the same parameter list.
        /// </summary>
        [OperationContract]
        void ChangeAutomationRuleActive(Guid consumerId, Guid operationId, long id, bool active);


        [OperationContract]
        void RequestUserDataEntryIds(Guid consumerId, Guid operationId);

        [OperationContract]
        void RequestAllUsers(Guid consumerId, Guid operationId);


        //  DEVICES

        [OperationContract]
        void RequestDeviceStatuses(Guid consumerId, Guid operationId);

        [OperationContract]
        void RequestDevices(Guid consumerId, Guid operationId, Devices condition);

        [OperationContract]
        void RequestExistsDevice(Guid consumerId, Guid operationId, Device device);

        [OperationContract]
        void SendStoreDevice(Guid consumerId, Guid operationId, Device device);

        [OperationContract]
        void SendUpdateDevice(Guid consumerId, Guid operationId, Device device);

        /// <summary>
        /// There are two callbacks, ReturnUpdateDevice and ReturnUpdateDeviceSync, and each takes
        /// only an operationId and a bool result.
        /// </summary>
        [OperationContract]
        void SendUpdateDeviceSync(Guid consumerId, Guid operationId, Device device);

        [OperationContract]
        void DeleteDevice(Guid consumerId, Guid operationId, Device device);


        /// <summary>
        /// Takes no consumerId, only the operationId and the status container.
        /// </summary>
        [OperationContract]
        void SendDeviceSyncStatusesToRemote(Guid operationId, DeviceSynchronisationStatusContainer deviceSyncStatuses);

        [OperationContract]
        void SendAutomationRuleActiveToRemote(Guid consumerId, Guid operationId, long id, bool active);

        /// <summary>
        /// The long array has the same type as the parameter of IService.ReceiveTriggerOnStopSync.
        /// </summary>
        [OperationContract]
        void SendTriggersToRemoteOnStopSync(Guid consumerId, Guid operationId, long[] resultsArray);


        //  MISC

        [OperationContract]
        void RequestSmtpInfo(Guid consumerId, Guid operationId);

        [OperationContract]
        void SetSmtpInfo(Guid consumerId, Guid operationId, SMTPInfo smtpInfo);

        /// <summary>
        /// Returns void here, whereas IService.SendTestMail returns a bool.
        /// </summary>
        [OperationContract]
        void SendTestMail(Guid consumerId, Guid operationId, string recepient);

        [OperationContract]
        void RequestDetailedLogging(Guid consumerId, Guid operationId);

        [OperationContract]
        void SetDetailedLogging(Guid consumerId, Guid operationId, bool detailedLogging);

        [OperationContract]
        void RequestWifiSyncActive(Guid consumerId, Guid operationId);

        [OperationContract]
        void SetWiFiSyncActive(Guid consumerId, Guid operationId, bool isWiFiActive);


        //  MATERIALS

        [OperationContract]
        void RequestAllFactoryMaterialLibraries(Guid consumerId, Guid operationId);

        [OperationContract]
        void RequestExistsFactoryMaterialLibrary(Guid consumerId, Guid operationId, String factoryMaterialLibraryName);

        [OperationContract]
        void RequestFactoryMaterialLibrary(Guid consumerId, Guid operationId, String factoryMaterialLibraryName);

        [OperationContract]
        void RequestFactoryMaterialLibraryVersion(Guid consumerId, Guid operationId, String factoryMaterialLibraryName);

        /// <summary>
        /// System.Guid is the same type as Guid in the other signatures.
        /// </summary>
        [OperationContract]
        void AddOrUpdateFactoryMaterialLibrary(System.Guid consumerId, System.Guid operationId, MaterialLibrary factoryMaterialLibrary);

        [OperationContract]
        void DeleteFactoryMaterialLibrary(System.Guid consumerId, System.Guid operationId, MaterialLibrary factoryMaterialLibrary);

        
        //  CONNECTIONS

        [OperationContract]
        void RequestManualConnections(Guid consumerId, Guid operationId);

        /// <summary>
        /// String[] is the same type as string[] in IService.ManualConnections.
        /// </summary>
        [OperationContract]
        void UpdateManualConnections(Guid consumerId, Guid operationId, String[] connections);

        
        //  SERVICE

        [OperationContract]
        void RequestServiceLog(Guid consumerId, Guid operationId);

        [OperationContract]
        void RequestNdtStatus(Guid consumerId, Guid operationId);


        [OperationContract]
        void RequestServiceStatus(Guid consumerId, Guid operationId);


        [OperationContract]
        void SubmitFirstTimeSetupData(Guid consumerId, Guid operationId, FirstTimeSetupData firstTimeSetupData);

        /// <summary>
        /// IService.ManuallyExecuteTriggers also takes a result Guid that this contract does not
        /// take. The callback SendManualTriggerExecutionResult carries an ActionResult.
        /// </summary>
        [OperationContract]
        void ManuallyExecuteTrigger(Guid consumerId, Guid operationId, long triggerId, long[] readingIds);
    }


    /// <summary>
    /// Client-side contract. Every method is IsOneWay, so none returns a value, the service does
    /// not wait for the client to handle a call, and exceptions thrown in the client are not
    /// returned to the service as faults.
    /// </summary>
    public interface IWcfServiceCallback
    {
        [OperationContract(IsOneWay = true)]
        void SendPong();

        [OperationContract(IsOneWay = true)]
        void UnregisterConsumer(bool isRemoteServer, Guid operationId);

        /// <summary>
        /// The bool? gives three outcomes: true, false and null.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendSuccessIndication(Guid operationId, bool? success);


        //  READINGS

        [OperationContract(IsOneWay = true)]
        void SendReading(Reading reading, Guid operationId, bool isNew);

        [OperationContract(IsOneWay = true)]
        void SendReadings(Reading[] readings, Guid operationId);

        /// <summary>
        /// The -1 default belongs to the C# signature, not to the message. A receiver cannot tell
        /// an omitted expectedNumber from an explicit -1.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendReadingsProgressiveStart(Guid operationId, int expectedNumber = -1);

        [OperationContract(IsOneWay = true)]
        void SendReadingsProgressiveEmpty(Guid operationId);

        [OperationContract(IsOneWay = true)]
        void SendReadingProgressive(Guid operationId, Reading reading, bool isNew);

        /// <summary>
        /// Passes a Reading as lastItem besides the operationId.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendReadingProgressiveFinished(Guid operationId, Reading lastItem);


        //  DEVICES

        [OperationContract(IsOneWay = true)]
        void SendSynchronisationStatus(DeviceSynchronisationStatusContainer deviceSynchronisationStatusContainer, Guid operationId);

        /// <summary>
        /// Takes no operationId, so it carries no link to any request. SendDeviceChange has the
        /// same shape.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendRemoveDevice(Device device);


        //  LICENSING

        [OperationContract(IsOneWay = true)]
        void LicenseUpdated(Guid operationId, License license, LicenseUpdateStatus licenseUpdateStatus);

        [OperationContract(IsOneWay = true)]
        void LicenseDeleted(Guid operationId, LicenseUpdateStatus licenseUpdateStatus);

        
        //  MISC
        [OperationContract(IsOneWay = true)]
        void AutomationRuleActiveUpdate(long id, bool active);

        /// <summary>
        /// Unlike AutomationRuleActiveUpdate just above, this one does carry an operationId.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void ServiceStatusUpdated(ServiceStatus serviceStatus, Guid operationId);

        [OperationContract(IsOneWay = true)]
        void SettingsUpdated(Guid operationId, NamedStorableHolder namedStorableHolder);

        [OperationContract(IsOneWay = true)]
        void SettingsDeleted(Guid operationId, NamedStorableHolder namedStorableHolder);


        //  MATERIALS

        [OperationContract(IsOneWay = true)]
        void SendFactoryMaterialLibraries(Guid operationId, MaterialLibrary[] factoryMaterialLibraries);
        
        [OperationContract(IsOneWay = true)]
        void SendFactoryMaterialLibrary(Guid operationId, MaterialLibrary factoryMaterialLibrary);

        /// <summary>
        /// The only callback here that carries a Version instead of library objects.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendFactoryMaterialLibraryVersion(Guid operationId, Version version);


        [OperationContract(IsOneWay = true)]
        void SendWasDeletedFactoryMaterialLibrary(Guid operationId, MaterialLibrary deletedFactoryMaterialLibrary);
        

        //  CONNECTIONS

        [OperationContract(IsOneWay = true)]
        void SendManualConnections(Guid operationId, String[] connections);

        
        //  USERS

        [OperationContract(IsOneWay = true)]
        void SendUserDataEntryIds(String[] ids, Guid operationId);

        /// <summary>
        /// Users and user-data entry ids both arrive as string arrays, with the operationId last as
        /// in most callbacks below.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendUsers(String[] users, Guid operationId);


        //  SERVICE

        [OperationContract(IsOneWay = true)]
        void SendNdtRunning(bool isRunning, Guid operationsId);

        /// <summary>
        /// Device statuses come as an array of DeviceSynchronisationStatusContainer, while
        /// SendSynchronisationStatus sends a single container.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendDeviceStatuses(DeviceSynchronisationStatusContainer[] devices, Guid operationId);

        [OperationContract(IsOneWay = true)]
        void SendDevices(Device[] devices, Guid operationId);


        [OperationContract(IsOneWay = true)]
        void SendSettings(NamedStorableHolder[] settings, Guid operationId);

        [OperationContract(IsOneWay = true)]
        void SendSmptInfo(SMTPInfo info, Guid operationId);

        [OperationContract(IsOneWay = true)]
        void SendDetailedLogging(bool detailedLogging, Guid operationId);

        [OperationContract(IsOneWay = true)]
        void SendWiFiSyncActive(bool active, Guid operationId);

        /// <summary>
        /// The service log arrives as raw bytes, the type IService.GetServiceLog returns.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendServiceLog(byte[] logData, Guid operationId);

        [OperationContract(IsOneWay = true)]
        void SendManualTriggerExecutionResult(ActionResult actionResult, Guid operationId);

        
        //  FIRST TIME SETUP

        [OperationContract(IsOneWay = true)]
        void SendFirstTimeSetupResult(Guid operationId, ValidationResult validationResult);


        //  REMOTE SETTINGS

        [OperationContract(IsOneWay = true)]
        void SendRemoteSettings(bool isUsingRemoteService, bool isRemoteServer, int remoteServerPort, Guid operationId);

        
        //  In this manner the service can respond to requests for creating or updating a device, which might have
        //  failed
        [OperationContract(IsOneWay = true)]
        void ReturnUpdateDevice(Guid operationId, bool result);

        /// <summary>
        /// Takes the same parameters as ReturnUpdateDevice.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void ReturnUpdateDeviceSync(Guid operationId, bool result);

        /// <summary>
        /// Like SendRemoveDevice, it carries only the Device and no operationId.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendDeviceChange(Device device);
    }
}
