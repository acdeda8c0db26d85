namespace Lanrilio.Elemental.Katana.V17.Socket {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public partial class Command : Idenfitied {
        
        private object itemField;
        
        private ItemChoiceType itemElementNameField;
        
        [System.Xml.Serialization.XmlElementAttribute("addWirelessNetwork", typeof(AddWirelessNetwork))]
        [System.Xml.Serialization.XmlElementAttribute("archiveAllStdScans", typeof(string), DataType="nonNegativeInteger")]
        [System.Xml.Serialization.XmlElementAttribute("archiveStdScan", typeof(string), DataType="positiveInteger")]
        [System.Xml.Serialization.XmlElementAttribute("archiveWaveCalScan", typeof(string), DataType="positiveInteger")]
        [System.Xml.Serialization.XmlElementAttribute("autoFocus", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("calibrateMatrix", typeof(string), DataType="nonNegativeInteger")]
        [System.Xml.Serialization.XmlElementAttribute("computeAverageScan", typeof(AverageScanList))]
        [System.Xml.Serialization.XmlElementAttribute("deleteDataEntryPrompt", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("disableWirelessNetwork", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("enableWirelessNetwork", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("forgetWirelessNetwork", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("getCalibrationFactorGroup", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("getDataEntryResponse", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("getResult", typeof(CommandGetResult))]
        [System.Xml.Serialization.XmlElementAttribute("getResults", typeof(CommandGetResults))]
        [System.Xml.Serialization.XmlElementAttribute("getStandards", typeof(string), DataType="nonNegativeInteger")]
        [System.Xml.Serialization.XmlElementAttribute("getStdScan", typeof(string), DataType="positiveInteger")]
        [System.Xml.Serialization.XmlElementAttribute("getStdScans", typeof(string), DataType="positiveInteger")]
        [System.Xml.Serialization.XmlElementAttribute("getWaveCalScan", typeof(string), DataType="positiveInteger")]
        [System.Xml.Serialization.XmlElementAttribute("login", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("remoteCalTriggerPull", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("removePicture", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("setActiveCalibrationFactorGroup", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("setConnectionColor", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("setBaseIP", typeof(Lanrilio.Elemental.Katana.V17.Types.BaseIP))]
        [System.Xml.Serialization.XmlElementAttribute("setCalibrationFactorGroup", typeof(Lanrilio.Elemental.Katana.V17.Types.CalibrationFactorGroup))]
        [System.Xml.Serialization.XmlElementAttribute("setCurrent", typeof(float))]
        [System.Xml.Serialization.XmlElementAttribute("setCurrentConversion", typeof(float))]
        [System.Xml.Serialization.XmlElementAttribute("setDarkBackgroundCorrectionEnabled", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("setDarkBackgroundTemperatureDelta", typeof(float))]
        [System.Xml.Serialization.XmlElementAttribute("setDarkCorrection", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("setDataEntryPrompt", typeof(Lanrilio.Elemental.Katana.V17.Types.DataEntryPrompt))]
        [System.Xml.Serialization.XmlElementAttribute("setDataEntryResponse", typeof(Lanrilio.Elemental.Katana.V17.Types.DataEntryResponses))]
        [System.Xml.Serialization.XmlElementAttribute("setDateTime", typeof(System.DateTime))]
        [System.Xml.Serialization.XmlElementAttribute("setDrillDownFrequency", typeof(float))]
        [System.Xml.Serialization.XmlElementAttribute("setIntegrationTime", typeof(float))]
        [System.Xml.Serialization.XmlElementAttribute("setLaserOnDelay", typeof(float))]
        [System.Xml.Serialization.XmlElementAttribute("setLaserPulseDuration", typeof(float))]
        [System.Xml.Serialization.XmlElementAttribute("setLaserPulseFrequency", typeof(float))]
        [System.Xml.Serialization.XmlElementAttribute("setMatrix", typeof(string), DataType="nonNegativeInteger")]
        [System.Xml.Serialization.XmlElementAttribute("setNamingStandard", typeof(NamingStandard))]
        [System.Xml.Serialization.XmlElementAttribute("setNoSampleThreshold", typeof(float))]
        [System.Xml.Serialization.XmlElementAttribute("setNumAverages", typeof(string), DataType="nonNegativeInteger")]
        [System.Xml.Serialization.XmlElementAttribute("setRemoteCalCurrentStandard", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("setRemoteCalScanState", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("setRevALTC2487VRef", typeof(float))]
        [System.Xml.Serialization.XmlElementAttribute("setBaselineRemovalMethod", typeof(Lanrilio.Elemental.Katana.V17.Types.BaselineRemovalMethod))]
        [System.Xml.Serialization.XmlElementAttribute("setSerialNumber", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("setTECTemperature", typeof(float))]
        [System.Xml.Serialization.XmlElementAttribute("setTakeDarkBackgroundEveryScan", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("setUniqueID", typeof(string), DataType="nonNegativeInteger")]
        [System.Xml.Serialization.XmlElementAttribute("setUseCompositionError", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("setUseInternalSpectrometerTemperature", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("setUserTag", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("simple", typeof(CommandEnum))]
        [System.Xml.Serialization.XmlElementAttribute("startWavelengthCal", typeof(StartWavelengthCal))]
        [System.Xml.Serialization.XmlElementAttribute("takeScan", typeof(TakeScan))]
        [System.Xml.Serialization.XmlElementAttribute("takeStdScan", typeof(TakeStdScan))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType ItemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
                this.itemElementNameField = value;
            }
        }
    }
}
