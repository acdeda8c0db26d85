using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Lanrilio.Elemental.Katana.V152.Socket
{
    [Serializable]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [XmlType(Namespace = "http://www.rigaku.com/StarlightXML/Socket")]
    public enum CommandEnum
    {
        GetSettings,
        GetSpectrometerInfo,
        GetLibraryInfo,
        GetSoftwareInfo,
        GetMatrixChoices,
        ClearResults,
        GetStandardsList,
        GetFileTag,
        GetMeasurementSettings,
        Logout,
        StopWavelengthCal,
        GetWavelegnthCalScans,
        CalibrateWavelengths,
        GetWavelegnthCal,
        ArchiveAllWaveCalScnas,
        LaserOn,
        LaserOff,
        GetWifiNetworks,
        EnableWifi,
        DisableWifi,
        GetCalibrationFactorGroups,
        CalibrateReadyMatrices,
        RecalibrateReadyMatrices,
        RunLaserCurrentConversion,
        GetTime,
        GetDataEntryPrompts,
        Poweroff,
        Reboot,
        GetMacAddress,
        GetDevMacAddress,
        GetHostMacAddress,
        FindBarcode,
        StopFindingBarcode,
        TakePicture,
        GetFilesystemInfo,
        PlayCameraStream,
        PauseCameraStream,
        GetResultDates,
        GetElementInfo,
        EndRemoteCalibration,
    }

    [Serializable]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [XmlType(Namespace = "http://www.rigaku.com/StarlightXML/Socket")]
    public enum ErrorResponse
    {
        [XmlEnum("Invalid Password")]
        InvalidPassword,
        [XmlEnum("Insufficient Permissions")]
        InsufficientPermissions,
        [XmlEnum("No Such Result")]
        NoSuchResult,
        [XmlEnum("Error Fetching Result")]
        ErrorFetchingResult,
        [XmlEnum("No Such Matrix")]
        NoSuchMatrix,
        [XmlEnum("No Such Standard")]
        NoSuchStandard,
        [XmlEnum("Unable to Calibrate Matrix")]
        UnabletoCalibrateMatrix,
        [XmlEnum("Unknown Command")]
        UnknownCommand,
        [XmlEnum("Already Started")]
        AlreadyStarted,
        [XmlEnum("Unable to Take Scan")]
        UnabletoTakeScan,
        [XmlEnum("Laser Error")]
        LaserError,
        [XmlEnum("Wireless Configuration Error")]
        WirelessConfigurationError,
        [XmlEnum("No Such CalFactorGroup")]
        NoSuchCalFactorGroup,
        [XmlEnum("No Such DataEntryPrompt")]
        NoSuchDataEntryPrompt,
        [XmlEnum("Can Not Delete DataEntryPrompt")]
        CanNotDeleteDataEntryPrompt,
        [XmlEnum("Invalid DataEntryResponse")]
        InvalidDataEntryResponse,
        [XmlEnum("System Command Failed")]
        SystemCommandFailed,
    }

    [Serializable]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [XmlType(Namespace = "http://www.zaltavio.com/StarlightXML/Socket", IncludeInSchema = false)]
    public enum ItemChoiceType
    {
        addWirelessNetwork,
        archiveAllStdScans,
        archiveStdScan,
        archiveWaveCalScan,
        autoFocus,
        calibrateMatrix,
        deleteDataEntryPrompt,
        disableWirelessNetwork,
        enableWirelessNetwork,
        forgetWirelessNetwork,
        getCalibrationFactorGroup,
        getDataEntryResponse,
        getResult,
        getResults,
        getStandards,
        getStdScan,
        getStdScans,
        getWaveCalScan,
        login,
        remoteCalTriggerPull,
        removePicture,
        setActiveCalibrationFactorGroup,
        setConnectionColor,
        setBaseIP,
        setBaselineRemovalMethod,
        setCalibrationFactorGroup,
        setCurrent,
        setCurrentConversion,
        setDarkCorrection,
        setDataEntryPrompt,
        setDataEntryResponse,
        setDateTime,
        setDrillDownFrequency,
        setIntegrationTime,
        setLaserOnDelay,
        setLaserPulseDuration,
        setLaserPulseFrequency,
        setMatrix,
        setNamingStandard,
        setNoSampleThreshold,
        setNumAverages,
        setRemoteCalCurrentStandard,
        setRemoteCalScanState,
        setRevALTC2487VRef,
        setSerialNumber,
        setTECTemperature,
        setUniqueID,
        setUseCompositionError,
        setUserTag,
        simple,
        startWavelengthCal,
        takeScan,
        takeStdScan,
    }

    [Serializable]
    [GeneratedCode("xsd", "4.7.2046.0")]
    [XmlType(Namespace = "http://www.instrument-maker.example/StarlightXML/Socket", IncludeInSchema = false)]
    public enum ItemChoiceType1
    {
        batteryStatus,
        colorStatus,
        dateTime,
        endRemoteCalStatus,
        filesystemInfo,
        remoteCalScanStatus,
        remoteCalStdStatus,
        remoteCalTriggerStatus,
        shutdownStatus,
        tecStatus,
        wifiStatus,
    }
}
