namespace Lanrilio.Elemental.Katana.V18.Socket
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class Idenfitied : IId
    {
        private string idField;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="positiveInteger")]
        public string id
        {
            get => this.idField;
            set => this.idField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class AddWirelessNetwork
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class CommandGetResultsDateRange
    {
        private System.DateTime startField;
        private System.DateTime stopField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime start
        {
            get => this.startField;
            set => this.startField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime stop
        {
            get => this.stopField;
            set => this.stopField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class StartWavelengthCal
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class TakeScan
    {
        private Types.DrillDownLevel valueField;

        [System.Xml.Serialization.XmlTextAttribute()]
        public Types.DrillDownLevel Value
        {
            get => this.valueField;
            set => this.valueField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class TakeStdScan
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class CalibrationFactors
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class LibraryInfo
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class SoftwareInfo
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class SpectrometerInfo
    {
        private Result.Detector detectorField;

        public Result.Detector detector
        {
            get => this.detectorField;
            set => this.detectorField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class MatrixStandards
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class ResultDatesDate
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class FilesytemsInfo
    {
        private FilesytemInfo systemField;
        private FilesytemInfo userspaceField;

        public FilesytemInfo system
        {
            get => this.systemField;
            set => this.systemField = value;
        }

        public FilesytemInfo userspace
        {
            get => this.userspaceField;
            set => this.userspaceField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class ResultScanData : ScanData
    {
        private Result.Results resultsField;

        public Result.Results results
        {
            get => this.resultsField;
            set => this.resultsField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class StdScanData : ScanData
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class FilesytemInfo
    {
        private string totalBytesField;
        private string availableBytesField;
        private float percentFullField;
        private bool warningField;

        public FilesytemInfo()
        {
            this.warningField = false;
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
        public string totalBytes
        {
            get => this.totalBytesField;
            set => this.totalBytesField = value;
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
        public string availableBytes
        {
            get => this.availableBytesField;
            set => this.availableBytesField = value;
        }

        public float percentFull
        {
            get => this.percentFullField;
            set => this.percentFullField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool warning
        {
            get => this.warningField;
            set => this.warningField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class TECStatus
    {
        private float setPointField;
        private float temperatureField;
        private bool isOvertempField;
        private bool isReadyField;

        public TECStatus()
        {
            this.isOvertempField = false;
            this.isReadyField = false;
        }

        public float setPoint
        {
            get => this.setPointField;
            set => this.setPointField = value;
        }

        public float temperature
        {
            get => this.temperatureField;
            set => this.temperatureField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool isOvertemp
        {
            get => this.isOvertempField;
            set => this.isOvertempField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool isReady
        {
            get => this.isReadyField;
            set => this.isReadyField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class WifiStatus
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class BatteryStatus
    {
        private decimal batteryLifeField;
        private bool isChargingField;
        private bool batteryPresentField;
        private bool acPresentField;

        public BatteryStatus()
        {
            this.batteryPresentField = true;
            this.acPresentField = false;
        }

        public decimal batteryLife
        {
            get => this.batteryLifeField;
            set => this.batteryLifeField = value;
        }

        public bool isCharging
        {
            get => this.isChargingField;
            set => this.isChargingField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool batteryPresent
        {
            get => this.batteryPresentField;
            set => this.batteryPresentField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool acPresent
        {
            get => this.acPresentField;
            set => this.acPresentField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class ShutdownStatus
    {
        private bool isShuttingDownField;

        public bool isShuttingDown
        {
            get => this.isShuttingDownField;
            set => this.isShuttingDownField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class Status
    {
        private object itemField;
        private ItemChoiceType1 itemElementNameField;

        [System.Xml.Serialization.XmlElementAttribute("batteryStatus", typeof(BatteryStatus))]
        [System.Xml.Serialization.XmlElementAttribute("colorStatus", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("dateTime", typeof(System.DateTime))]
        [System.Xml.Serialization.XmlElementAttribute("endRemoteCalStatus", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("filesystemInfo", typeof(FilesytemsInfo))]
        [System.Xml.Serialization.XmlElementAttribute("remoteCalScanStatus", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("remoteCalStdStatus", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("remoteCalTriggerStatus", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("shutdownStatus", typeof(ShutdownStatus))]
        [System.Xml.Serialization.XmlElementAttribute("tecStatus", typeof(TECStatus))]
        [System.Xml.Serialization.XmlElementAttribute("wifiStatus", typeof(WifiStatus))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public object Item
        {
            get => this.itemField;
            set => this.itemField = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType1 ItemElementName
        {
            get => this.itemElementNameField;
            set => this.itemElementNameField = value;
        }
    }

    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StdScanData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ResultScanData))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class ScanData
    {
        private Result.Header headerField;
        private Result.SingleAxisData singleAxisDataField;
        private string nameField;
        private string idField;

        public Result.Header header
        {
            get => this.headerField;
            set => this.headerField = value;
        }

        public Result.SingleAxisData singleAxisData
        {
            get => this.singleAxisDataField;
            set => this.singleAxisDataField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name
        {
            get => this.nameField;
            set => this.nameField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="positiveInteger")]
        public string id
        {
            get => this.idField;
            set => this.idField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class WavelengthCalibration
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class SettingsSerialNumber
    {
        private string valueField;

        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value
        {
            get => this.valueField;
            set => this.valueField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class SettingsUniqueID
    {
        private string valueField;

        [System.Xml.Serialization.XmlTextAttribute(DataType="nonNegativeInteger")]
        public string Value
        {
            get => this.valueField;
            set => this.valueField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class SettingsLaserCurrent
    {
        private float valueField;

        [System.Xml.Serialization.XmlTextAttribute()]
        public float Value
        {
            get => this.valueField;
            set => this.valueField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class SettingsLaserCurrentConversion
    {
        private float valueField;

        [System.Xml.Serialization.XmlTextAttribute()]
        public float Value
        {
            get => this.valueField;
            set => this.valueField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class SettingsTecSetPoint
    {
        private float valueField;

        [System.Xml.Serialization.XmlTextAttribute()]
        public float Value
        {
            get => this.valueField;
            set => this.valueField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class SettingsLaserDelay
    {
        private float valueField;

        [System.Xml.Serialization.XmlTextAttribute()]
        public float Value
        {
            get => this.valueField;
            set => this.valueField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class SettingsIntegrationTime
    {
        private float valueField;

        [System.Xml.Serialization.XmlTextAttribute()]
        public float Value
        {
            get => this.valueField;
            set => this.valueField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class SettingsNumAverages
    {
        private string valueField;

        [System.Xml.Serialization.XmlTextAttribute(DataType="nonNegativeInteger")]
        public string Value
        {
            get => this.valueField;
            set => this.valueField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class SettingsDarkCorrection
    {
        private bool valueField;

        [System.Xml.Serialization.XmlTextAttribute()]
        public bool Value
        {
            get => this.valueField;
            set => this.valueField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class SettingsUserTag
    {
        private string valueField;

        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value
        {
            get => this.valueField;
            set => this.valueField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class SettingsActiveCalFactorGroup
    {
        private string valueField;

        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value
        {
            get => this.valueField;
            set => this.valueField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class SettingsLaserPulseFrequency
    {
        private float valueField;

        [System.Xml.Serialization.XmlTextAttribute()]
        public float Value
        {
            get => this.valueField;
            set => this.valueField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class SettingsDrillDownFrequency
    {
        private float valueField;

        [System.Xml.Serialization.XmlTextAttribute()]
        public float Value
        {
            get => this.valueField;
            set => this.valueField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class SettingsLaserPulseDuration
    {
        private float valueField;

        [System.Xml.Serialization.XmlTextAttribute()]
        public float Value
        {
            get => this.valueField;
            set => this.valueField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class SettingsNoSampleThreshold
    {
        private float valueField;

        [System.Xml.Serialization.XmlTextAttribute()]
        public float Value
        {
            get => this.valueField;
            set => this.valueField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class SettingsRevALTC2487VRef
    {
        private float valueField;

        [System.Xml.Serialization.XmlTextAttribute()]
        public float Value
        {
            get => this.valueField;
            set => this.valueField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class SettingsBackgroundCorrectionEnabled
    {
        private bool valueField;

        [System.Xml.Serialization.XmlTextAttribute()]
        public bool Value
        {
            get => this.valueField;
            set => this.valueField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class SettingsBaselineRemovalMethod
    {
        private Types.BaselineRemovalMethod valueField;

        [System.Xml.Serialization.XmlTextAttribute()]
        public Types.BaselineRemovalMethod Value
        {
            get => this.valueField;
            set => this.valueField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class SettingsActiveNamingStandard
    {
        private string nameField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name
        {
            get => this.nameField;
            set => this.nameField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Settings", Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class Settings
    {
        private SettingsSerialNumber serialNumberField;
        private SettingsUniqueID uniqueIDField;
        private SettingsLaserCurrent laserCurrentField;
        private SettingsLaserCurrentConversion laserCurrentConversionField;
        private SettingsTecSetPoint tecSetPointField;
        private SettingsLaserDelay laserDelayField;
        private SettingsActiveNamingStandard activeNamingStandardField;
        private SettingsIntegrationTime integrationTimeField;
        private SettingsNumAverages numAveragesField;
        private SettingsDarkCorrection darkCorrectionField;
        private SettingsUserTag userTagField;
        private SettingsActiveCalFactorGroup activeCalFactorGroupField;
        private SettingsLaserPulseFrequency laserPulseFrequencyField;
        private SettingsDrillDownFrequency drillDownFrequencyField;
        private SettingsLaserPulseDuration laserPulseDurationField;
        private SettingsNoSampleThreshold noSampleThresholdField;
        private SettingsBackgroundCorrectionEnabled backgroundCorrectionEnabledField;
        private SettingsBaselineRemovalMethod baselineRemovalMethodField;

        public SettingsSerialNumber serialNumber
        {
            get => this.serialNumberField;
            set => this.serialNumberField = value;
        }

        public SettingsUniqueID uniqueID
        {
            get => this.uniqueIDField;
            set => this.uniqueIDField = value;
        }

        public SettingsLaserCurrent laserCurrent
        {
            get => this.laserCurrentField;
            set => this.laserCurrentField = value;
        }

        public SettingsLaserCurrentConversion laserCurrentConversion
        {
            get => this.laserCurrentConversionField;
            set => this.laserCurrentConversionField = value;
        }

        public SettingsTecSetPoint tecSetPoint
        {
            get => this.tecSetPointField;
            set => this.tecSetPointField = value;
        }

        public SettingsLaserDelay laserDelay
        {
            get => this.laserDelayField;
            set => this.laserDelayField = value;
        }

        public SettingsActiveNamingStandard activeNamingStandard
        {
            get => this.activeNamingStandardField;
            set => this.activeNamingStandardField = value;
        }

        public SettingsIntegrationTime integrationTime
        {
            get => this.integrationTimeField;
            set => this.integrationTimeField = value;
        }

        public SettingsNumAverages numAverages
        {
            get => this.numAveragesField;
            set => this.numAveragesField = value;
        }

        public SettingsDarkCorrection darkCorrection
        {
            get => this.darkCorrectionField;
            set => this.darkCorrectionField = value;
        }

        public SettingsUserTag userTag
        {
            get => this.userTagField;
            set => this.userTagField = value;
        }

        public SettingsActiveCalFactorGroup activeCalFactorGroup
        {
            get => this.activeCalFactorGroupField;
            set => this.activeCalFactorGroupField = value;
        }

        public SettingsLaserPulseFrequency laserPulseFrequency
        {
            get => this.laserPulseFrequencyField;
            set => this.laserPulseFrequencyField = value;
        }

        public SettingsDrillDownFrequency drillDownFrequency
        {
            get => this.drillDownFrequencyField;
            set => this.drillDownFrequencyField = value;
        }

        public SettingsLaserPulseDuration laserPulseDuration
        {
            get => this.laserPulseDurationField;
            set => this.laserPulseDurationField = value;
        }

        public SettingsNoSampleThreshold noSampleThreshold
        {
            get => this.noSampleThresholdField;
            set => this.noSampleThresholdField = value;
        }

        public SettingsBackgroundCorrectionEnabled backgroundCorrectionEnabled
        {
            get => this.backgroundCorrectionEnabledField;
            set => this.backgroundCorrectionEnabledField = value;
        }

        public SettingsBaselineRemovalMethod baselineRemovalMethod
        {
            get => this.baselineRemovalMethodField;
            set => this.baselineRemovalMethodField = value;
        }
    }

    public partial class ResultScanEntry
    {
        private string idField;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="positiveInteger")]
        public string id
        {
            get => this.idField;
            set => this.idField = value;
        }
    }
}
