namespace Lanrilio.Elemental.Katana.V18.Socket {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Matrix", Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class Matrix : Lanrilio.Elemental.Katana.V18.Types.Matrix {
        
        private string idField;
        
        private bool isGenericField;
        
        private bool isCalibratedField;

        public Matrix() {
            this.isGenericField = false;
            this.isCalibratedField = true;
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="nonNegativeInteger")]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool isGeneric {
            get {
                return this.isGenericField;
            }
            set {
                this.isGenericField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool isCalibrated {
            get {
                return this.isCalibratedField;
            }
            set {
                this.isCalibratedField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="NamingStandard", Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class NamingStandard : Lanrilio.Elemental.Katana.V18.Types.NamingStandard {
        
        private Lanrilio.Elemental.Katana.V18.Types.Country[] countriesField;

        [System.Xml.Serialization.XmlArrayItemAttribute("country", IsNullable=false)]
        public Lanrilio.Elemental.Katana.V18.Types.Country[] countries {
            get {
                return this.countriesField;
            }
            set {
                this.countriesField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Xml.Serialization.XmlRootAttribute("message", Namespace="http://www.zaltavio.com/StarlightXML/Socket", IsNullable=false)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class Message : IMessage {
        
        private object itemField;

        [System.Xml.Serialization.XmlElementAttribute("command", typeof(Command))]
        [System.Xml.Serialization.XmlElementAttribute("response", typeof(Response))]
        [System.Xml.Serialization.XmlElementAttribute("status", typeof(Status))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class Command : Idenfitied {
        
        private object itemField;
        
        private ItemChoiceType itemElementNameField;

        [System.Xml.Serialization.XmlElementAttribute("addWirelessNetwork", typeof(AddWirelessNetwork))]
        [System.Xml.Serialization.XmlElementAttribute("archiveAllStdScans", typeof(string), DataType="nonNegativeInteger")]
        [System.Xml.Serialization.XmlElementAttribute("archiveStdScan", typeof(string), DataType="positiveInteger")]
        [System.Xml.Serialization.XmlElementAttribute("archiveWaveCalScan", typeof(string), DataType="positiveInteger")]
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
        [System.Xml.Serialization.XmlElementAttribute("setActiveCalibrationFactorGroup", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("setConnectionColor", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("setBaseIP", typeof(Lanrilio.Elemental.Katana.V18.Types.BaseIP))]
        [System.Xml.Serialization.XmlElementAttribute("setCalibrationFactorGroup", typeof(Lanrilio.Elemental.Katana.V18.Types.CalibrationFactorGroup))]
        [System.Xml.Serialization.XmlElementAttribute("setCurrent", typeof(float))]
        [System.Xml.Serialization.XmlElementAttribute("setCurrentConversion", typeof(float))]
        [System.Xml.Serialization.XmlElementAttribute("setDarkBackgroundCorrectionEnabled", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("setDarkBackgroundTemperatureDelta", typeof(float))]
        [System.Xml.Serialization.XmlElementAttribute("setDarkCorrection", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("setDataEntryPrompt", typeof(Lanrilio.Elemental.Katana.V18.Types.DataEntryPrompt))]
        [System.Xml.Serialization.XmlElementAttribute("setDataEntryResponse", typeof(Lanrilio.Elemental.Katana.V18.Types.DataEntryResponses))]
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
        [System.Xml.Serialization.XmlElementAttribute("setBaselineRemovalMethod", typeof(Lanrilio.Elemental.Katana.V18.Types.BaselineRemovalMethod))]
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class AverageScanList {
        
        private string[] scanIDField;

        [System.Xml.Serialization.XmlElementAttribute("scanID", DataType="positiveInteger")]
        public string[] scanID {
            get {
                return this.scanIDField;
            }
            set {
                this.scanIDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class CommandGetResult {
        
        private string scanIDField;
        
        private bool includeGraphField;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="positiveInteger")]
        public string scanID {
            get {
                return this.scanIDField;
            }
            set {
                this.scanIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool includeGraph {
            get {
                return this.includeGraphField;
            }
            set {
                this.includeGraphField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class CommandGetResults {
        
        private object itemField;
        
        private string matrixField;
        
        private string userField;
        
        private string userTagField;
        
        private CommandGetResultsTopMatchQuality topMatchQualityField;
        
        private string topMatchField;
        
        private bool archivedField;
        
        public CommandGetResults() {
            this.archivedField = false;
        }

        [System.Xml.Serialization.XmlElementAttribute("date", typeof(System.DateTime), DataType="date")]
        [System.Xml.Serialization.XmlElementAttribute("dateRange", typeof(CommandGetResultsDateRange))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }

        public string matrix {
            get {
                return this.matrixField;
            }
            set {
                this.matrixField = value;
            }
        }

        public string user {
            get {
                return this.userField;
            }
            set {
                this.userField = value;
            }
        }

        public string userTag {
            get {
                return this.userTagField;
            }
            set {
                this.userTagField = value;
            }
        }

        public CommandGetResultsTopMatchQuality topMatchQuality {
            get {
                return this.topMatchQualityField;
            }
            set {
                this.topMatchQualityField = value;
            }
        }

        public string topMatch {
            get {
                return this.topMatchField;
            }
            set {
                this.topMatchField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool archived {
            get {
                return this.archivedField;
            }
            set {
                this.archivedField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class CommandGetResultsTopMatchQuality {
        
        private float minField;
        
        private float maxField;
        
        public CommandGetResultsTopMatchQuality() {
            this.minField = ((float)(0F));
            this.maxField = ((float)(1F));
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(typeof(float), "0")]
        public float min {
            get {
                return this.minField;
            }
            set {
                this.minField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(typeof(float), "1")]
        public float max {
            get {
                return this.maxField;
            }
            set {
                this.maxField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class Response : Idenfitied {
        
        private ErrorResponse errorField;
        
        private bool errorFieldSpecified;
        
        private Lanrilio.Elemental.Katana.V18.Types.User userField;
        
        private Lanrilio.Elemental.Katana.V18.Result.MeasurementSettings measurementSettingsField;
        
        private Settings settingsField;
        
        private SpectrometerInfo spectrometerInfoField;
        
        private LibraryInfo libraryInfoField;
        
        private SoftwareInfo softwareInfoField;
        
        private NamingStandard[] namingStandardListField;
        
        private ResultScanEntry[] resultScanListField;
        
        private ResultScanEntry resultScanEntryField;
        
        private ResultScanData resultScanDataField;
        
        private Matrix[] matrixListField;
        
        private MatrixStandards matrixStandardsField;
        
        private Standard standardField;
        
        private StdScanEntry[] stdScanListField;
        
        private StdScanEntry stdScanEntryField;
        
        private StdScanData stdScanDataField;
        
        private WaveCalScanEntry[] waveCalScanListField;
        
        private WaveCalScanEntry waveCalScanEntryField;
        
        private ScanData waveCalScanDataField;
        
        private Lanrilio.Elemental.Katana.V18.Types.WirelessAP[] networkAPListField;
        
        private CalibrationFactors calibrationFactorsField;
        
        private System.DateTime dateTimeField;
        
        private bool dateTimeFieldSpecified;
        
        private Lanrilio.Elemental.Katana.V18.Types.DataEntryPrompt[] dataEntryPromptsField;
        
        private Lanrilio.Elemental.Katana.V18.Types.DataEntryResponse dataEntryResponseField;
        
        private WavelengthCalibration wavelengthCalibrationField;
        
        private FilesytemsInfo filesystemInfoField;
        
        private ResultDatesDate[] resultDatesField;
        
        private Lanrilio.Elemental.Katana.V18.Types.ElementInfo[] elementInfoField;

        public ErrorResponse error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool errorSpecified {
            get {
                return this.errorFieldSpecified;
            }
            set {
                this.errorFieldSpecified = value;
            }
        }

        public Lanrilio.Elemental.Katana.V18.Types.User user {
            get {
                return this.userField;
            }
            set {
                this.userField = value;
            }
        }

        public Lanrilio.Elemental.Katana.V18.Result.MeasurementSettings measurementSettings {
            get {
                return this.measurementSettingsField;
            }
            set {
                this.measurementSettingsField = value;
            }
        }

        public Settings settings {
            get {
                return this.settingsField;
            }
            set {
                this.settingsField = value;
            }
        }

        public SpectrometerInfo spectrometerInfo {
            get {
                return this.spectrometerInfoField;
            }
            set {
                this.spectrometerInfoField = value;
            }
        }

        public LibraryInfo libraryInfo {
            get {
                return this.libraryInfoField;
            }
            set {
                this.libraryInfoField = value;
            }
        }

        public SoftwareInfo softwareInfo {
            get {
                return this.softwareInfoField;
            }
            set {
                this.softwareInfoField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("namingStandard", IsNullable=false)]
        public NamingStandard[] namingStandardList {
            get {
                return this.namingStandardListField;
            }
            set {
                this.namingStandardListField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("result", IsNullable=false)]
        public ResultScanEntry[] resultScanList {
            get {
                return this.resultScanListField;
            }
            set {
                this.resultScanListField = value;
            }
        }

        public ResultScanEntry resultScanEntry {
            get {
                return this.resultScanEntryField;
            }
            set {
                this.resultScanEntryField = value;
            }
        }

        public ResultScanData resultScanData {
            get {
                return this.resultScanDataField;
            }
            set {
                this.resultScanDataField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("matrix", IsNullable=false)]
        public Matrix[] matrixList {
            get {
                return this.matrixListField;
            }
            set {
                this.matrixListField = value;
            }
        }

        public MatrixStandards matrixStandards {
            get {
                return this.matrixStandardsField;
            }
            set {
                this.matrixStandardsField = value;
            }
        }

        public Standard standard {
            get {
                return this.standardField;
            }
            set {
                this.standardField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("stdScan", IsNullable=false)]
        public StdScanEntry[] stdScanList {
            get {
                return this.stdScanListField;
            }
            set {
                this.stdScanListField = value;
            }
        }

        public StdScanEntry stdScanEntry {
            get {
                return this.stdScanEntryField;
            }
            set {
                this.stdScanEntryField = value;
            }
        }

        public StdScanData stdScanData {
            get {
                return this.stdScanDataField;
            }
            set {
                this.stdScanDataField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("waveCalScan", IsNullable=false)]
        public WaveCalScanEntry[] waveCalScanList {
            get {
                return this.waveCalScanListField;
            }
            set {
                this.waveCalScanListField = value;
            }
        }

        public WaveCalScanEntry waveCalScanEntry {
            get {
                return this.waveCalScanEntryField;
            }
            set {
                this.waveCalScanEntryField = value;
            }
        }

        public ScanData waveCalScanData {
            get {
                return this.waveCalScanDataField;
            }
            set {
                this.waveCalScanDataField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("network", IsNullable=false)]
        public Lanrilio.Elemental.Katana.V18.Types.WirelessAP[] networkAPList {
            get {
                return this.networkAPListField;
            }
            set {
                this.networkAPListField = value;
            }
        }

        public CalibrationFactors calibrationFactors {
            get {
                return this.calibrationFactorsField;
            }
            set {
                this.calibrationFactorsField = value;
            }
        }

        public System.DateTime dateTime {
            get {
                return this.dateTimeField;
            }
            set {
                this.dateTimeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dateTimeSpecified {
            get {
                return this.dateTimeFieldSpecified;
            }
            set {
                this.dateTimeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("prompt", Namespace="http://www.zaltavio.com/StarlightXML/Types", IsNullable=false)]
        public Lanrilio.Elemental.Katana.V18.Types.DataEntryPrompt[] dataEntryPrompts {
            get {
                return this.dataEntryPromptsField;
            }
            set {
                this.dataEntryPromptsField = value;
            }
        }

        public Lanrilio.Elemental.Katana.V18.Types.DataEntryResponse dataEntryResponse {
            get {
                return this.dataEntryResponseField;
            }
            set {
                this.dataEntryResponseField = value;
            }
        }

        public WavelengthCalibration wavelengthCalibration {
            get {
                return this.wavelengthCalibrationField;
            }
            set {
                this.wavelengthCalibrationField = value;
            }
        }

        public FilesytemsInfo filesystemInfo {
            get {
                return this.filesystemInfoField;
            }
            set {
                this.filesystemInfoField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("date", IsNullable=false)]
        public ResultDatesDate[] resultDates {
            get {
                return this.resultDatesField;
            }
            set {
                this.resultDatesField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("element", IsNullable=false)]
        public Lanrilio.Elemental.Katana.V18.Types.ElementInfo[] elementInfo {
            get {
                return this.elementInfoField;
            }
            set {
                this.elementInfoField = value;
            }
        }
    }
}
