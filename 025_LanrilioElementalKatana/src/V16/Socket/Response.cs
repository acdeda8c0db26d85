namespace Lanrilio.Elemental.Katana.V16.Socket {
    using System.Xml.Serialization;
    using System;
    using System.Diagnostics;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.rigaku.com/StarlightXML/Socket")]
    public class Response : Idenfitied {
        
        private ErrorResponse errorField;
        
        private bool errorFieldSpecified;
        
        private Lanrilio.Elemental.Katana.V16.Types.User userField;
        
        private Lanrilio.Elemental.Katana.V16.Result.MeasurementSettings measurementSettingsField;
        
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
        
        private Lanrilio.Elemental.Katana.V16.Types.WirelessAP[] networkAPListField;
        
        private CalibrationFactors calibrationFactorsField;
        
        private System.DateTime dateTimeField;
        
        private bool dateTimeFieldSpecified;
        
        private Lanrilio.Elemental.Katana.V16.Types.DataEntryPrompt[] dataEntryPromptsField;
        
        private Lanrilio.Elemental.Katana.V16.Types.DataEntryResponse dataEntryResponseField;
        
        private WavelengthCalibration wavelengthCalibrationField;
        
        private string barcodeValueField;
        
        private string imageURLField;
        
        private FilesytemsInfo filesystemInfoField;
        
        private ResultDatesDate[] resultDatesField;
        
        private Lanrilio.Elemental.Katana.V16.Types.ElementInfo[] elementInfoField;
        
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
        
        public Lanrilio.Elemental.Katana.V16.Types.User user {
            get {
                return this.userField;
            }
            set {
                this.userField = value;
            }
        }
        
        public Lanrilio.Elemental.Katana.V16.Result.MeasurementSettings measurementSettings {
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
        public Lanrilio.Elemental.Katana.V16.Types.WirelessAP[] networkAPList {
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
        
        [System.Xml.Serialization.XmlArrayItemAttribute("prompt", Namespace="http://www.rigaku.com/StarlightXML/Types", IsNullable=false)]
        public Lanrilio.Elemental.Katana.V16.Types.DataEntryPrompt[] dataEntryPrompts {
            get {
                return this.dataEntryPromptsField;
            }
            set {
                this.dataEntryPromptsField = value;
            }
        }
        
        public Lanrilio.Elemental.Katana.V16.Types.DataEntryResponse dataEntryResponse {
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
        
        public string barcodeValue {
            get {
                return this.barcodeValueField;
            }
            set {
                this.barcodeValueField = value;
            }
        }
        
        public string imageURL {
            get {
                return this.imageURLField;
            }
            set {
                this.imageURLField = value;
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
        public Lanrilio.Elemental.Katana.V16.Types.ElementInfo[] elementInfo {
            get {
                return this.elementInfoField;
            }
            set {
                this.elementInfoField = value;
            }
        }
    }
}
