using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using System.CodeDom.Compiler;

#pragma warning disable 1591

namespace Lanrilio.Elemental.Katana.V152.Socket
{
	using V152.Types;
	using V152.Result;

	/// <remarks/>
	[Serializable]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
	[GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	public class Response: Idenfitied
	{		
		private ErrorResponse errorField;
		private bool errorFieldSpecified;
		private User userField;		
		private MeasurementSettings measurementSettingsField;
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
		private WirelessAP[] networkAPListField;
		private CalibrationFactors calibrationFactorsField;
		private DateTime dateTimeField;		
		private bool dateTimeFieldSpecified;
		private DataEntryPrompt[] dataEntryPromptsField;
		private DataEntryResponse dataEntryResponseField;
		private WavelengthCalibration wavelengthCalibrationField;
		private string barcodeValueField;
		private string imageURLField;
		private FilesytemsInfo filesystemInfoField;
		private ResultDatesDate[] resultDatesField;
		private ElementInfo[] elementInfoField;

		public ErrorResponse error {
			get => this.errorField;
			set => this.errorField = value;
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool errorSpecified {
			get => this.errorFieldSpecified;
			set => this.errorFieldSpecified = value;
		}
		
		/// <remarks/>
		public User user {
			get => this.userField;
			set => this.userField = value;
		}
		
		/// <remarks/>
		public MeasurementSettings measurementSettings {
			get => this.measurementSettingsField;
			set => this.measurementSettingsField = value;
		}
		
		/// <remarks/>
		public Settings settings {
			get => this.settingsField;
			set => this.settingsField = value;
		}
		
		/// <remarks/>
		public SpectrometerInfo spectrometerInfo {
			get => this.spectrometerInfoField;
			set => this.spectrometerInfoField = value;
		}
		
		/// <remarks/>
		public LibraryInfo libraryInfo {
			get => this.libraryInfoField;
			set => this.libraryInfoField = value;
		}
		
		/// <remarks/>
		public SoftwareInfo softwareInfo {
			get => this.softwareInfoField;
			set => this.softwareInfoField = value;
		}

		/// <remarks/>
		[XmlArrayItem("namingStandard", IsNullable=false)]
		public NamingStandard[] namingStandardList {
			get => this.namingStandardListField;
			set => this.namingStandardListField = value;
		}
		
		/// <remarks/>
		[XmlArrayItem("result", IsNullable=false)]
		public ResultScanEntry[] resultScanList {
			get => this.resultScanListField;
			set => this.resultScanListField = value;
		}
		
		/// <remarks/>
		public ResultScanEntry resultScanEntry {
			get => this.resultScanEntryField;
			set => this.resultScanEntryField = value;
		}
		
		/// <remarks/>
		public ResultScanData resultScanData {
			get => this.resultScanDataField;
			set => this.resultScanDataField = value;
		}
		
		/// <remarks/>
		[XmlArrayItem("matrix", IsNullable=false)]
		public Matrix[] matrixList {
			get => this.matrixListField;
			set => this.matrixListField = value;
		}
		
		/// <remarks/>
		public MatrixStandards matrixStandards {
			get => this.matrixStandardsField;
			set => this.matrixStandardsField = value;
		}
		
		/// <remarks/>
		public Standard standard {
			get => this.standardField;
			set => this.standardField = value;
		}
		
		/// <remarks/>
		[XmlArrayItem("stdScan", IsNullable=false)]
		public StdScanEntry[] stdScanList {
			get => this.stdScanListField;
			set => this.stdScanListField = value;
		}
		
		/// <remarks/>
		public StdScanEntry stdScanEntry {
			get => this.stdScanEntryField;
			set => this.stdScanEntryField = value;
		}
		
		/// <remarks/>
		public StdScanData stdScanData {
			get => this.stdScanDataField;
			set => this.stdScanDataField = value;
		}
		
		/// <remarks/>
		[XmlArrayItem("waveCalScan", IsNullable=false)]
		public WaveCalScanEntry[] waveCalScanList {
			get => this.waveCalScanListField;
			set => this.waveCalScanListField = value;
		}
		
		/// <remarks/>
		public WaveCalScanEntry waveCalScanEntry {
			get => this.waveCalScanEntryField;
			set => this.waveCalScanEntryField = value;
		}
		
		/// <remarks/>
		public ScanData waveCalScanData {
			get => this.waveCalScanDataField;
			set => this.waveCalScanDataField = value;
		}
		
		/// <remarks/>
		[XmlArrayItem("network", IsNullable=false)]
		public WirelessAP[] networkAPList {
			get => this.networkAPListField;
			set => this.networkAPListField = value;
		}
		
		/// <remarks/>
		public CalibrationFactors calibrationFactors {
			get => this.calibrationFactorsField;
			set => this.calibrationFactorsField = value;
		}
		
		/// <remarks/>
		public DateTime dateTime {
			get => this.dateTimeField;
			set => this.dateTimeField = value;
		}
		
		/// <remarks/>
		[XmlIgnoreAttribute()]
		public bool dateTimeSpecified {
			get => this.dateTimeFieldSpecified;
			set => this.dateTimeFieldSpecified = value;
		}
		
		/// <remarks/>
		[XmlArrayItem("prompt", Namespace="http://www.zaltavio.com/StarlightXML/Types", IsNullable=false)]
		public DataEntryPrompt[] dataEntryPrompts {
			get => this.dataEntryPromptsField;
			set => this.dataEntryPromptsField = value;
		}
		
		/// <remarks/>
		public DataEntryResponse dataEntryResponse {
			get => this.dataEntryResponseField;
			set => this.dataEntryResponseField = value;
		}
		
		/// <remarks/>
		public WavelengthCalibration wavelengthCalibration {
			get => this.wavelengthCalibrationField;
			set => this.wavelengthCalibrationField = value;
		}
		
		/// <remarks/>
		public string barcodeValue {
			get => this.barcodeValueField;
			set => this.barcodeValueField = value;
		}

		/// <remarks/>
		public string imageURL {
			get => this.imageURLField;
			set => this.imageURLField = value;
		}
		
		/// <remarks/>
		public FilesytemsInfo filesystemInfo {
			get => this.filesystemInfoField;
			set => this.filesystemInfoField = value;
		}
		
		/// <remarks/>
		[XmlArrayItem("date", IsNullable=false)]
		public ResultDatesDate[] resultDates {
			get => this.resultDatesField;
			set => this.resultDatesField = value;
		}
		
		/// <remarks/>
		[XmlArrayItem("element", IsNullable=false)]
		public ElementInfo[] elementInfo {
			get => this.elementInfoField;
			set => this.elementInfoField = value;
		}
	}
}
