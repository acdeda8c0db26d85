namespace Lanrilio.Elemental.Katana.V17.Socket {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.spectro-device.example/StarlightXML/Socket")]
    public enum ErrorResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Invalid Password")]
        InvalidPassword,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Insufficient Permissions")]
        InsufficientPermissions,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("No Such Result")]
        NoSuchResult,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Error Fetching Result")]
        ErrorFetchingResult,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("No Such Matrix")]
        NoSuchMatrix,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("No Such Standard")]
        NoSuchStandard,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Unable to Calibrate Matrix")]
        UnabletoCalibrateMatrix,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Unknown Command")]
        UnknownCommand,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Already Started")]
        AlreadyStarted,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Unable to Take Scan")]
        UnabletoTakeScan,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Laser Error")]
        LaserError,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Wireless Configuration Error")]
        WirelessConfigurationError,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("No Such CalFactorGroup")]
        NoSuchCalFactorGroup,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("No Such DataEntryPrompt")]
        NoSuchDataEntryPrompt,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Can Not Delete DataEntryPrompt")]
        CanNotDeleteDataEntryPrompt,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Invalid DataEntryResponse")]
        InvalidDataEntryResponse,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("System Command Failed")]
        SystemCommandFailed,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Unable to Compute Average")]
        UnabletoComputeAverage,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Unable to Cancel Scan")]
        UnabletoCancelScan,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.spectro-device.example/StarlightXML/Socket")]
    public enum CommandEnum {
        
        /// <remarks/>
        GetSettings,
        
        /// <remarks/>
        GetSpectrometerInfo,
        
        /// <remarks/>
        GetLibraryInfo,
        
        /// <remarks/>
        GetSoftwareInfo,
        
        /// <remarks/>
        GetMatrixChoices,
        
        /// <remarks/>
        ClearResults,
        
        /// <remarks/>
        GetStandardsList,
        
        /// <remarks/>
        GetFileTag,
        
        /// <remarks/>
        GetMeasurementSettings,
        
        /// <remarks/>
        Logout,
        
        /// <remarks/>
        StopWavelengthCal,
        
        /// <remarks/>
        GetWavelegnthCalScans,
        
        /// <remarks/>
        CalibrateWavelengths,
        
        /// <remarks/>
        GetWavelegnthCal,
        
        /// <remarks/>
        ArchiveAllWaveCalScnas,
        
        /// <remarks/>
        LaserOn,
        
        /// <remarks/>
        LaserOff,
        
        /// <remarks/>
        GetWifiNetworks,
        
        /// <remarks/>
        EnableWifi,
        
        /// <remarks/>
        DisableWifi,
        
        /// <remarks/>
        GetCalibrationFactorGroups,
        
        /// <remarks/>
        CalibrateReadyMatrices,
        
        /// <remarks/>
        RecalibrateReadyMatrices,
        
        /// <remarks/>
        RunLaserCurrentConversion,
        
        /// <remarks/>
        GetTime,
        
        /// <remarks/>
        GetDataEntryPrompts,
        
        /// <remarks/>
        Poweroff,
        
        /// <remarks/>
        Reboot,
        
        /// <remarks/>
        GetMacAddress,
        
        /// <remarks/>
        GetDevMacAddress,
        
        /// <remarks/>
        GetHostMacAddress,
        
        /// <remarks/>
        FindBarcode,
        
        /// <remarks/>
        StopFindingBarcode,
        
        /// <remarks/>
        TakePicture,
        
        /// <remarks/>
        GetFilesystemInfo,
        
        /// <remarks/>
        PlayCameraStream,
        
        /// <remarks/>
        PauseCameraStream,
        
        /// <remarks/>
        GetResultDates,
        
        /// <remarks/>
        GetElementInfo,
        
        /// <remarks/>
        EndRemoteCalibration,
        
        /// <remarks/>
        RemoveAllResults,
        
        /// <remarks/>
        CancelScan,
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket", IncludeInSchema=false)]
    public enum ItemChoiceType {
        
        /// <remarks/>
        addWirelessNetwork,
        
        /// <remarks/>
        archiveAllStdScans,
        
        /// <remarks/>
        archiveStdScan,
        
        /// <remarks/>
        archiveWaveCalScan,
        
        /// <remarks/>
        autoFocus,
        
        /// <remarks/>
        calibrateMatrix,
        
        /// <remarks/>
        computeAverageScan,
        
        /// <remarks/>
        deleteDataEntryPrompt,
        
        /// <remarks/>
        disableWirelessNetwork,
        
        /// <remarks/>
        enableWirelessNetwork,
        
        /// <remarks/>
        forgetWirelessNetwork,
        
        /// <remarks/>
        getCalibrationFactorGroup,
        
        /// <remarks/>
        getDataEntryResponse,
        
        /// <remarks/>
        getResult,
        
        /// <remarks/>
        getResults,
        
        /// <remarks/>
        getStandards,
        
        /// <remarks/>
        getStdScan,
        
        /// <remarks/>
        getStdScans,
        
        /// <remarks/>
        getWaveCalScan,
        
        /// <remarks/>
        login,
        
        /// <remarks/>
        remoteCalTriggerPull,
        
        /// <remarks/>
        removePicture,
        
        /// <remarks/>
        setActiveCalibrationFactorGroup,
        
        /// <remarks/>
        setConnectionColor,
        
        /// <remarks/>
        setBaseIP,
        
        /// <remarks/>
        setBaselineRemovalMethod,
        
        /// <remarks/>
        setCalibrationFactorGroup,
        
        /// <remarks/>
        setCurrent,
        
        /// <remarks/>
        setCurrentConversion,
        
        /// <remarks/>
        setDarkBackgroundCorrectionEnabled,
        
        /// <remarks/>
        setDarkBackgroundTemperatureDelta,
        
        /// <remarks/>
        setDarkCorrection,
        
        /// <remarks/>
        setDataEntryPrompt,
        
        /// <remarks/>
        setDataEntryResponse,
        
        /// <remarks/>
        setDateTime,
        
        /// <remarks/>
        setDrillDownFrequency,
        
        /// <remarks/>
        setIntegrationTime,
        
        /// <remarks/>
        setLaserOnDelay,
        
        /// <remarks/>
        setLaserPulseDuration,
        
        /// <remarks/>
        setLaserPulseFrequency,
        
        /// <remarks/>
        setMatrix,
        
        /// <remarks/>
        setNamingStandard,

        /// <remarks/>
        setNoSampleThreshold,

        /// <remarks/>
        setNumAverages,
        
        /// <remarks/>
        setRemoteCalCurrentStandard,
        
        /// <remarks/>
        setRemoteCalScanState,
        
        /// <remarks/>
        setRevALTC2487VRef,
        
        /// <remarks/>
        setSerialNumber,
        
        /// <remarks/>
        setTECTemperature,
        
        /// <remarks/>
        setTakeDarkBackgroundEveryScan,
        
        /// <remarks/>
        setUniqueID,
        
        /// <remarks/>
        setUseCompositionError,
        
        /// <remarks/>
        setUseInternalSpectrometerTemperature,
        
        /// <remarks/>
        setUserTag,
        
        /// <remarks/>
        simple,
        
        /// <remarks/>
        startWavelengthCal,
        
        /// <remarks/>
        takeScan,
        
        /// <remarks/>
        takeStdScan,
    }
}
