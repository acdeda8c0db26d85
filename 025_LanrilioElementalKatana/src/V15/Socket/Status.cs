using Lanrilio.Elemental.Katana.V15.Types;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Lanrilio.Elemental.Katana.V15.Socket
{
    [Serializable()]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(TypeName = "Standard", Namespace = "http://www.zaltavio.com/StarlightXML/Socket")]
    public class Standard : Types.Standard
    {
        private string idField;

        private string numScansField;

        private bool readyField;

        public Standard()
        {
            this.readyField = false;
        }

        [XmlAttribute(DataType = "positiveInteger")]
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        [XmlAttribute(DataType = "nonNegativeInteger")]
        public string numScans
        {
            get
            {
                return this.numScansField;
            }
            set
            {
                this.numScansField = value;
            }
        }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool ready
        {
            get
            {
                return this.readyField;
            }
            set
            {
                this.readyField = value;
            }
        }
    }

    [Serializable()]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(TypeName = "Matrix", Namespace = "http://www.zaltavio.com/StarlightXML/Socket")]
    public class Matrix : Types.Matrix
    {
        private string idField;

        private bool isGenericField;

        private bool isCalibratedField;

        public Matrix()
        {
            this.isGenericField = false;
            this.isCalibratedField = true;
        }

        [XmlAttribute(DataType = "nonNegativeInteger")]
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool isGeneric
        {
            get
            {
                return this.isGenericField;
            }
            set
            {
                this.isGenericField = value;
            }
        }

        [DefaultValue(true)]
        [XmlAttribute]
        public bool isCalibrated
        {
            get
            {
                return this.isCalibratedField;
            }
            set
            {
                this.isCalibratedField = value;
            }
        }
    }

    [Serializable()]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(TypeName = "NamingStandard", Namespace = "http://www.zaltavio.com/StarlightXML/Socket")]
    public class NamingStandard : Types.NamingStandard
    {
        private Country[] countriesField;


        [XmlArrayItem("country", IsNullable = false)]
        public Country[] countries
        {
            get
            {
                return this.countriesField;
            }
            set
            {
                this.countriesField = value;
            }
        }
    }

    [Serializable()]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlRoot("message", Namespace = "http://www.zaltavio.com/StarlightXML/Socket", IsNullable = false)]
    [XmlType(Namespace = "http://www.zaltavio.com/StarlightXML/Socket")]
    public class Message : IMessage
    {
        private object itemField;

        [XmlElement("command", typeof(Command))]
        [XmlElement("response", typeof(Response))]
        [XmlElement("status", typeof(Status))]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }
    }

    [Serializable()]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.zaltavio.com/StarlightXML/Socket")]
    public class Command : Idenfitied
    {
        private object itemField;

        private ItemChoiceType itemElementNameField;

        [XmlElement("addWirelessNetwork", typeof(AddWirelessNetwork))]
        [XmlElement("archiveAllStdScans", typeof(string), DataType = "nonNegativeInteger")]
        [XmlElement("archiveStdScan", typeof(string), DataType = "positiveInteger")]
        [XmlElement("archiveWaveCalScan", typeof(string), DataType = "positiveInteger")]
        [XmlElement("autoFocus", typeof(bool))]
        [XmlElement("calibrateMatrix", typeof(string), DataType = "nonNegativeInteger")]
        [XmlElement("deleteDataEntryPrompt", typeof(string))]
        [XmlElement("disableWirelessNetwork", typeof(string))]
        [XmlElement("enableWirelessNetwork", typeof(string))]
        [XmlElement("forgetWirelessNetwork", typeof(string))]
        [XmlElement("getCalibrationFactorGroup", typeof(string))]
        [XmlElement("getDataEntryResponse", typeof(string))]
        [XmlElement("getResult", typeof(CommandGetResult))]
        [XmlElement("getResults", typeof(CommandGetResults))]
        [XmlElement("getStandards", typeof(string), DataType = "nonNegativeInteger")]
        [XmlElement("getStdScan", typeof(string), DataType = "positiveInteger")]
        [XmlElement("getStdScans", typeof(string), DataType = "positiveInteger")]
        [XmlElement("getWaveCalScan", typeof(string), DataType = "positiveInteger")]
        [XmlElement("login", typeof(string))]
        [XmlElement("remoteCalTriggerPull", typeof(string))]
        [XmlElement("removePicture", typeof(string))]
        [XmlElement("setActiveCalibrationFactorGroup", typeof(string))]
        [XmlElement("setConnectionColor", typeof(string))]
        [XmlElement("setBaseIP", typeof(BaseIP))]
        [XmlElement("setCalibrationFactorGroup", typeof(CalibrationFactorGroup))]
        [XmlElement("setCurrent", typeof(float))]
        [XmlElement("setCurrentConversion", typeof(float))]
        [XmlElement("setDarkCorrection", typeof(bool))]
        [XmlElement("setDataEntryPrompt", typeof(DataEntryPrompt))]
        [XmlElement("setDataEntryResponse", typeof(DataEntryResponse))]
        [XmlElement("setDateTime", typeof(System.DateTime))]
        [XmlElement("setDrillDownFrequency", typeof(float))]
        [XmlElement("setIntegrationTime", typeof(float))]
        [XmlElement("setLaserOnDelay", typeof(float))]
        [XmlElement("setLaserPulseDuration", typeof(float))]
        [XmlElement("setLaserPulseFrequency", typeof(float))]
        [XmlElement("setMatrix", typeof(string), DataType = "nonNegativeInteger")]
        [XmlElement("setNamingStandard", typeof(NamingStandard))]
        [XmlElement("setNoSampleThreshold", typeof(float))]
        [XmlElement("setNumAverages", typeof(string), DataType = "nonNegativeInteger")]
        [XmlElement("setRemoteCalCurrentStandard", typeof(string))]
        [XmlElement("setRemoteCalScanState", typeof(string))]
        [XmlElement("setRevALTC2487VRef", typeof(float))]
        [XmlElement("setSerialNumber", typeof(string))]
        [XmlElement("setTECTemperature", typeof(float))]
        [XmlElement("setUniqueID", typeof(string), DataType = "nonNegativeInteger")]
        [XmlElement("setUseCompositionError", typeof(bool))]
        [XmlElement("setUserTag", typeof(string))]
        [XmlElement("simple", typeof(CommandEnum))]
        [XmlElement("startWavelengthCal", typeof(StartWavelengthCal))]
        [XmlElement("takeScan", typeof(TakeScan))]
        [XmlElement("takeStdScan", typeof(TakeStdScan))]
        [XmlChoiceIdentifier("ItemElementName")]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }

        [XmlIgnore()]
        public ItemChoiceType ItemElementName
        {
            get
            {
                return this.itemElementNameField;
            }
            set
            {
                this.itemElementNameField = value;
            }
        }
    }

    [Serializable()]
    [GeneratedCode("xsd", "4.7.2046.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.zaltavio.com/StarlightXML/Socket")]
    public class CommandGetResult
    {
        private string scanIDField;

        private bool includeGraphField;

        [XmlAttribute(DataType = "positiveInteger")]
        public string scanID
        {
            get
            {
                return this.scanIDField;
            }
            set
            {
                this.scanIDField = value;
            }
        }

        [XmlAttribute()]
        public bool includeGraph
        {
            get
            {
                return this.includeGraphField;
            }
            set
            {
                this.includeGraphField = value;
            }
        }
    }

    [Serializable()]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.zaltavio.com/StarlightXML/Socket")]
    public class CommandGetResults
    {
        private object itemField;

        private string matrixField;

        private string userField;

        private string userTagField;

        private CommandGetResultsTopMatchQuality topMatchQualityField;

        private string topMatchField;

        private bool archivedField;

        public CommandGetResults()
        {
            this.archivedField = false;
        }

        [XmlElement("date", typeof(System.DateTime), DataType = "date")]
        [XmlElement("dateRange", typeof(CommandGetResultsDateRange))]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }

        public string matrix
        {
            get
            {
                return this.matrixField;
            }
            set
            {
                this.matrixField = value;
            }
        }

        public string user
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

        public string userTag
        {
            get
            {
                return this.userTagField;
            }
            set
            {
                this.userTagField = value;
            }
        }

        public CommandGetResultsTopMatchQuality topMatchQuality
        {
            get
            {
                return this.topMatchQualityField;
            }
            set
            {
                this.topMatchQualityField = value;
            }
        }

        public string topMatch
        {
            get
            {
                return this.topMatchField;
            }
            set
            {
                this.topMatchField = value;
            }
        }

        [DefaultValue(false)]
        [XmlAttribute()]
        public bool archived
        {
            get
            {
                return this.archivedField;
            }
            set
            {
                this.archivedField = value;
            }
        }
    }

    [Serializable()]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.zaltavio.com/StarlightXML/Socket")]
    public class CommandGetResultsTopMatchQuality
    {
        private float minField;

        private float maxField;

        public CommandGetResultsTopMatchQuality()
        {
            this.minField = 0F;
            this.maxField = 1F;
        }

        [DefaultValue(typeof(float), "0")]
        [XmlAttribute()]
        public float min
        {
            get
            {
                return this.minField;
            }
            set
            {
                this.minField = value;
            }
        }

        [DefaultValue(typeof(float), "1")]
        [XmlAttribute()]
        public float max
        {
            get
            {
                return this.maxField;
            }
            set
            {
                this.maxField = value;
            }
        }
    }
}
