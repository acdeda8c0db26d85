/*
 * Declares the messages a WCF service can push to its client. Each is a one-way operation, so the
 * sender neither waits for nor receives a reply, and a failure inside the receiver's handler does
 * not travel back to it. Every Action is built from WcfConfig.SERVICE_NAMESPACE followed by the
 * method name, so both endpoints must be built against the same constants and names. Most
 * operations carry a Guid operationId alongside their payload, giving the receiver a key to match
 * each message with the request it answers. SendPong, AutomationRuleActiveUpdate, SendRemoveDevice
 * and SendDeviceChange carry none.
 */
using Lanrilio.Elemental.Cobra.Automation;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Materials;
using Lanrilio.Licensing;
using System;
using System.ServiceModel;

namespace Lanrilio.Elemental.Cobra.WcfServiceClient {

  /// <summary>
  /// Renaming any method changes its Action; for example, SendPong's Action is NAMESPACE +
  /// "IWcfService/" + "SendPong". A rename on only one side therefore leaves the other side's
  /// messages unmatched.
  /// </summary>
  public interface IWcfServiceCallback {

    /// <summary>
    /// WCF rejects a one-way operation that returns a value, so every method here must stay void,
    /// and outcomes such as ReturnUpdateDevice's result travel as parameters instead.
    /// </summary>
    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(SendPong))]
    void SendPong();

    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(UnregisterConsumer))]
    void UnregisterConsumer(bool isRemoteServer, Guid operationId);

    /// <summary>
    /// success is nullable, so a handler must deal with null as well as true and false.
    /// </summary>
    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(SendSuccessIndication))]
    void SendSuccessIndication(Guid operationId, bool? success);

    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(SendReading))]
    void SendReading(Reading reading, Guid operationId, bool isNew);

    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(SendReadings))]
    void SendReadings(Reading[] readings, Guid operationId);

    /// <summary>
    /// A C# caller that omits expectedNumber sends -1; that default lives only in the C# signature,
    /// not in the message description.
    /// </summary>
    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(SendReadingsProgressiveStart))]
    void SendReadingsProgressiveStart(Guid operationId, int expectedNumber = -1);

    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(SendReadingsProgressiveEmpty))]
    void SendReadingsProgressiveEmpty(Guid operationId);

    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(SendReadingProgressive))]
    void SendReadingProgressive(Guid operationId, Reading reading);

    /// <summary>
    /// The finishing message carries a Reading of its own beside the operationId, so it can deliver
    /// data as well as close the sequence.
    /// </summary>
    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(SendReadingProgressiveFinished))]
    void SendReadingProgressiveFinished(Guid operationId, Reading lastItem);

    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(SendSynchronisationStatus))]
    void SendSynchronisationStatus(DeviceSynchronisationStatusContainer deviceSynchronisationStatusContainer, Guid operationId);

    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(SendRemoveDevice))]
    void SendRemoveDevice(Device device);

    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(LicenseUpdated))]
    void LicenseUpdated(Guid operationId, License license, LicenseUpdateStatus licenseUpdateStatus);

    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(LicenseDeleted))]
    void LicenseDeleted(Guid operationId, LicenseUpdateStatus licenseUpdateStatus);

    /// <summary>
    /// This update is keyed by a long id rather than a Guid operationId, so it is not tied to any
    /// particular request.
    /// </summary>
    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(AutomationRuleActiveUpdate))]
    void AutomationRuleActiveUpdate(long id, bool active);

    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(ServiceStatusUpdated))]
    void ServiceStatusUpdated(ServiceStatus serviceStatus, Guid operationId);

    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(SettingsUpdated))]
    void SettingsUpdated(Guid operationId, NamedStorableHolder namedStorableHolder);

    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(SettingsDeleted))]
    void SettingsDeleted(Guid operationId, NamedStorableHolder namedStorableHolder);

    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(SendFactoryMaterialLibraries))]
    void SendFactoryMaterialLibraries(Guid operationId, MaterialLibrary[] factoryMaterialLibraries);

    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(SendFactoryMaterialLibrary))]
    void SendFactoryMaterialLibrary(Guid operationId, MaterialLibrary factoryMaterialLibrary);

    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(SendFactoryMaterialLibraryVersion))]
    void SendFactoryMaterialLibraryVersion(Guid operationId, Version version);

    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(SendWasDeletedFactoryMaterialLibrary))]
    void SendWasDeletedFactoryMaterialLibrary(Guid operationId, MaterialLibrary deletedFactoryMaterialLibrary);

    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(SendManualConnections))]
    void SendManualConnections(Guid operationId, string[] connections);

    /// <summary>
    /// operationId comes last here but first in operations such as SendFactoryMaterialLibraries, so
    /// check the argument order against each signature rather than assuming it.
    /// </summary>
    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(SendUserDataEntryIds))]
    void SendUserDataEntryIds(string[] ids, Guid operationId);

    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(SendUsers))]
    void SendUsers(string[] users, Guid operationId);

    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(SendNdtRunning))]
    void SendNdtRunning(bool isRunning, Guid operationsId);

    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(SendDeviceStatuses))]
    void SendDeviceStatuses(DeviceSynchronisationStatusContainer[] devices, Guid operationId);

    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(SendDevices))]
    void SendDevices(Device[] devices, Guid operationId);

    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(SendSettings))]
    void SendSettings(NamedStorableHolder[] settings, Guid operationId);

    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(SendSmptInfo))]
    void SendSmptInfo(SMTPInfo info, Guid operationId);

    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(SendDetailedLogging))]
    void SendDetailedLogging(bool detailedLogging, Guid operationId);

    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(SendWiFiSyncActive))]
    void SendWiFiSyncActive(bool active, Guid operationId);

    /// <summary>
    /// The whole log goes in a single message as a byte array, so its size is bounded by the
    /// binding's configured message size limit.
    /// </summary>
    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(SendServiceLog))]
    void SendServiceLog(byte[] logData, Guid operationId);

    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(SendManualTriggerExecutionResult))]
    void SendManualTriggerExecutionResult(ActionResult actionResult, Guid operationId);

    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(SendFirstTimeSetupResult))]
    void SendFirstTimeSetupResult(Guid operationId, ValidationResult validationResult);

    /// <summary>
    /// isUsingRemoteService and isRemoteServer are both bool, so swapping them at a call site still
    /// compiles without error.
    /// </summary>
    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(SendRemoteSettings))]
    void SendRemoteSettings(bool isUsingRemoteService, bool isRemoteServer, int remoteServerPort, Guid operationId);

    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(ReturnUpdateDevice))]
    void ReturnUpdateDevice(Guid operationId, bool result);

    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(ReturnUpdateDeviceSync))]
    void ReturnUpdateDeviceSync(Guid operationId, bool result);

    /// <summary>
    /// Like SendRemoveDevice, this carries only the Device, so the receiver cannot tie it to a
    /// particular request.
    /// </summary>
    [OperationContract(IsOneWay = true, Action = WcfConfig.SERVICE_NAMESPACE + nameof(SendDeviceChange))]
    void SendDeviceChange(Device device);
  }
}
