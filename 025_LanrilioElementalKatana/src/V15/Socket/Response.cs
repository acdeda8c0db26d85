using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Lanrilio.Elemental.Katana.V15.Socket
{
  [GeneratedCode("xsd", "4.6.1055.0")]
  [Serializable]
  [DebuggerStepThrough]
  [DesignerCategory("code")]
  [XmlType(Namespace = "http://xml.instrument-vendor.example/StarlightXML/Socket")]
  public class Response : Idenfitied
  {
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

    public ErrorResponse error
    {
      get
      {
        return this.errorField;
      }
      set
      {
        this.errorField = value;
      }
    }

    [XmlIgnore]
    public bool errorSpecified
    {
      get
      {
        return this.errorFieldSpecified;
      }
      set
      {
        this.errorFieldSpecified = value;
      }
    }

    public Types.User user
    {
      get
      {
        return this.userField;
      }
      set
      {
        this.userField = value;
      }
    }

    public Result.MeasurementSettings measurementSettings
    {
      get
      {
        return this.measurementSettingsField;
      }
      set
      {
        this.measurementSettingsField = value;
      }
    }

    public Settings settings
    {
      get
      {
        return this.settingsField;
      }
      set
      {
        this.settingsField = value;
      }
    }

    public SpectrometerInfo spectrometerInfo
    {
      get
      {
        return this.spectrometerInfoField;
      }
      set
      {
        this.spectrometerInfoField = value;
      }
    }

    public LibraryInfo libraryInfo
    {
      get
      {
        return this.libraryInfoField;
      }
      set
      {
        this.libraryInfoField = value;
      }
    }

    public SoftwareInfo softwareInfo
    {
      get
      {
        return this.softwareInfoField;
      }
      set
      {
        this.softwareInfoField = value;
      }
    }

    [XmlArrayItem("namingStandard", IsNullable = false)]
    public NamingStandard[] namingStandardList
    {
      get
      {
        return this.namingStandardListField;
      }
      set
      {
        this.namingStandardListField = value;
      }
    }

    [XmlArrayItem("result", IsNullable = false)]
    public ResultScanEntry[] resultScanList
    {
      get
      {
        return this.resultScanListField;
      }
      set
      {
        this.resultScanListField = value;
      }
    }

    public ResultScanEntry resultScanEntry
    {
      get
      {
        return this.resultScanEntryField;
      }
      set
      {
        this.resultScanEntryField = value;
      }
    }

    public ResultScanData resultScanData
    {
      get
      {
        return this.resultScanDataField;
      }
      set
      {
        this.resultScanDataField = value;
      }
    }

    [XmlArrayItem("matrix", IsNullable = false)]
    public Matrix[] matrixList
    {
      get
      {
        return this.matrixListField;
      }
      set
      {
        this.matrixListField = value;
      }
    }

    public MatrixStandards matrixStandards
    {
      get
      {
        return this.matrixStandardsField;
      }
      set
      {
        this.matrixStandardsField = value;
      }
    }

    public Standard standard
    {
      get
      {
        return this.standardField;
      }
      set
      {
        this.standardField = value;
      }
    }

    [XmlArrayItem("stdScan", IsNullable = false)]
    public StdScanEntry[] stdScanList
    {
      get
      {
        return this.stdScanListField;
      }
      set
      {
        this.stdScanListField = value;
      }
    }

    public StdScanEntry stdScanEntry
    {
      get
      {
        return this.stdScanEntryField;
      }
      set
      {
        this.stdScanEntryField = value;
      }
    }

    public StdScanData stdScanData
    {
      get
      {
        return this.stdScanDataField;
      }
      set
      {
        this.stdScanDataField = value;
      }
    }

    [XmlArrayItem("waveCalScan", IsNullable = false)]
    public WaveCalScanEntry[] waveCalScanList
    {
      get
      {
        return this.waveCalScanListField;
      }
      set
      {
        this.waveCalScanListField = value;
      }
    }

    public WaveCalScanEntry waveCalScanEntry
    {
      get
      {
        return this.waveCalScanEntryField;
      }
      set
      {
        this.waveCalScanEntryField = value;
      }
    }

    public ScanData waveCalScanData
    {
      get
      {
        return this.waveCalScanDataField;
      }
      set
      {
        this.waveCalScanDataField = value;
      }
    }

    [XmlArrayItem("network", IsNullable = false)]
    public Types.WirelessAP[] networkAPList
    {
      get
      {
        return this.networkAPListField;
      }
      set
      {
        this.networkAPListField = value;
      }
    }

    public CalibrationFactors calibrationFactors
    {
      get
      {
        return this.calibrationFactorsField;
      }
      set
      {
        this.calibrationFactorsField = value;
      }
    }

    public System.DateTime dateTime
    {
      get
      {
        return this.dateTimeField;
      }
      set
      {
        this.dateTimeField = value;
      }
    }

    [XmlIgnore]
    public bool dateTimeSpecified
    {
      get
      {
        return this.dateTimeFieldSpecified;
      }
      set
      {
        this.dateTimeFieldSpecified = value;
      }
    }

    [XmlArrayItem("prompt", Namespace = "http://xml.instrument-vendor.example/StarlightXML/Types", IsNullable = false)]
    public Types.DataEntryPrompt[] dataEntryPrompts
    {
      get
      {
        return this.dataEntryPromptsField;
      }
      set
      {
        this.dataEntryPromptsField = value;
      }
    }

    public Types.DataEntryResponse dataEntryResponse
    {
      get
      {
        return this.dataEntryResponseField;
      }
      set
      {
        this.dataEntryResponseField = value;
      }
    }

    public WavelengthCalibration wavelengthCalibration
    {
      get
      {
        return this.wavelengthCalibrationField;
      }
      set
      {
        this.wavelengthCalibrationField = value;
      }
    }

    public string barcodeValue
    {
      get
      {
        return this.barcodeValueField;
      }
      set
      {
        this.barcodeValueField = value;
      }
    }

    public string imageURL
    {
      get
      {
        return this.imageURLField;
      }
      set
      {
        this.imageURLField = value;
      }
    }

    public FilesytemsInfo filesystemInfo
    {
      get
      {
        return this.filesystemInfoField;
      }
      set
      {
        this.filesystemInfoField = value;
      }
    }

    [XmlArrayItem("date", IsNullable = false)]
    public ResultDatesDate[] resultDates
    {
      get
      {
        return this.resultDatesField;
      }
      set
      {
        this.resultDatesField = value;
      }
    }

    [XmlArrayItem("element", IsNullable = false)]
    public Types.ElementInfo[] elementInfo
    {
      get
      {
        return this.elementInfoField;
      }
      set
      {
        this.elementInfoField = value;
      }
    }
  }
}
