#pragma warning disable 1591

namespace Lanrilio.Elemental.Katana.V14.Socket {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class Response : Idenfitied {
        
        private ErrorResponse errorField;
        
        private bool errorFieldSpecified;
        
        private Types.User userField;
        
        private Result.MeasurementSettings measurementSettingsField;
        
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
        
        private Types.WirelessAP[] networkAPListField;
        
        private CalibrationFactors calibrationFactorsField;
        
        private System.DateTime dateTimeField;
        
        private bool dateTimeFieldSpecified;
        
        private Types.DataEntryPrompt[] dataEntryPromptsField;
        
        private Types.DataEntryResponse dataEntryResponseField;
        
        private WavelengthCalibration wavelengthCalibrationField;
        
        private string barcodeValueField;
        
        private string imageURLField;
        
        private FilesytemsInfo filesystemInfoField;
        
        private ResultDatesDate[] resultDatesField;

        private Types.ElementInfo[] elementInfoField;

        /// <remarks/>
        public ErrorResponse error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool errorSpecified {
            get {
                return this.errorFieldSpecified;
            }
            set {
                this.errorFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public Types.User user {
            get {
                return this.userField;
            }
            set {
                this.userField = value;
            }
        }
        
        /// <remarks/>
        public Result.MeasurementSettings measurementSettings {
            get {
                return this.measurementSettingsField;
            }
            set {
                this.measurementSettingsField = value;
            }
        }
        
        /// <remarks/>
        public Settings settings {
            get {
                return this.settingsField;
            }
            set {
                this.settingsField = value;
            }
        }
        
        /// <remarks/>
        public SpectrometerInfo spectrometerInfo {
            get {
                return this.spectrometerInfoField;
            }
            set {
                this.spectrometerInfoField = value;
            }
        }
        
        /// <remarks/>
        public LibraryInfo libraryInfo {
            get {
                return this.libraryInfoField;
            }
            set {
                this.libraryInfoField = value;
            }
        }
        
        /// <remarks/>
        public SoftwareInfo softwareInfo {
            get {
                return this.softwareInfoField;
            }
            set {
                this.softwareInfoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("namingStandard", IsNullable=false)]
        public NamingStandard[] namingStandardList {
            get {
                return this.namingStandardListField;
            }
            set {
                this.namingStandardListField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("result", IsNullable=false)]
        public ResultScanEntry[] resultScanList {
            get {
                return this.resultScanListField;
            }
            set {
                this.resultScanListField = value;
            }
        }
        
        /// <remarks/>
        public ResultScanEntry resultScanEntry {
            get {
                return this.resultScanEntryField;
            }
            set {
                this.resultScanEntryField = value;
            }
        }
        
        /// <remarks/>
        public ResultScanData resultScanData {
            get {
                return this.resultScanDataField;
            }
            set {
                this.resultScanDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("matrix", IsNullable=false)]
        public Matrix[] matrixList {
            get {
                return this.matrixListField;
            }
            set {
                this.matrixListField = value;
            }
        }
        
        /// <remarks/>
        public MatrixStandards matrixStandards {
            get {
                return this.matrixStandardsField;
            }
            set {
                this.matrixStandardsField = value;
            }
        }
        
        /// <remarks/>
        public Standard standard {
            get {
                return this.standardField;
            }
            set {
                this.standardField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("stdScan", IsNullable=false)]
        public StdScanEntry[] stdScanList {
            get {
                return this.stdScanListField;
            }
            set {
                this.stdScanListField = value;
            }
        }
        
        /// <remarks/>
        public StdScanEntry stdScanEntry {
            get {
                return this.stdScanEntryField;
            }
            set {
                this.stdScanEntryField = value;
            }
        }
        
        /// <remarks/>
        public StdScanData stdScanData {
            get {
                return this.stdScanDataField;
            }
            set {
                this.stdScanDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("waveCalScan", IsNullable=false)]
        public WaveCalScanEntry[] waveCalScanList {
            get {
                return this.waveCalScanListField;
            }
            set {
                this.waveCalScanListField = value;
            }
        }
        
        /// <remarks/>
        public WaveCalScanEntry waveCalScanEntry {
            get {
                return this.waveCalScanEntryField;
            }
            set {
                this.waveCalScanEntryField = value;
            }
        }
        
        /// <remarks/>
        public ScanData waveCalScanData {
            get {
                return this.waveCalScanDataField;
            }
            set {
                this.waveCalScanDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("network", IsNullable=false)]
        public Types.WirelessAP[] networkAPList {
            get {
                return this.networkAPListField;
            }
            set {
                this.networkAPListField = value;
            }
        }
        
        /// <remarks/>
        public CalibrationFactors calibrationFactors {
            get {
                return this.calibrationFactorsField;
            }
            set {
                this.calibrationFactorsField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime dateTime {
            get {
                return this.dateTimeField;
            }
            set {
                this.dateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dateTimeSpecified {
            get {
                return this.dateTimeFieldSpecified;
            }
            set {
                this.dateTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("prompt", Namespace="http://www.zaltavio.com/StarlightXML/Types", IsNullable=false)]
        public Types.DataEntryPrompt[] dataEntryPrompts {
            get {
                return this.dataEntryPromptsField;
            }
            set {
                this.dataEntryPromptsField = value;
            }
        }
        
        /// <remarks/>
        public Types.DataEntryResponse dataEntryResponse {
            get {
                return this.dataEntryResponseField;
            }
            set {
                this.dataEntryResponseField = value;
            }
        }
        
        /// <remarks/>
        public WavelengthCalibration wavelengthCalibration {
            get {
                return this.wavelengthCalibrationField;
            }
            set {
                this.wavelengthCalibrationField = value;
            }
        }
        
        /// <remarks/>
        public string barcodeValue {
            get {
                return this.barcodeValueField;
            }
            set {
                this.barcodeValueField = value;
            }
        }
        
        /// <remarks/>
        public string imageURL {
            get {
                return this.imageURLField;
            }
            set {
                this.imageURLField = value;
            }
        }
        
        /// <remarks/>
        public FilesytemsInfo filesystemInfo {
            get {
                return this.filesystemInfoField;
            }
            set {
                this.filesystemInfoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("date", IsNullable=false)]
        public ResultDatesDate[] resultDates {
            get {
                return this.resultDatesField;
            }
            set {
                this.resultDatesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("element", IsNullable=false)]
        public Types.ElementInfo[] elementInfo {
            get {
                return this.elementInfoField;
            }
            set {
                this.elementInfoField = value;
            }
        }
    }
}
#pragma warning restore 1591
