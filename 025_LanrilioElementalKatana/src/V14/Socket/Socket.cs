using System;
using System.Xml.Serialization;

namespace Lanrilio.Elemental.Katana.V14.Socket
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "Standard", Namespace = "http://www.zaltavio.com/StarlightXML/Socket")]
    public class Standard : Lanrilio.Elemental.Katana.V14.Types.Standard
    {
        private string idField;

        private string numScansField;

        private bool readyField;

        public Standard()
        {
            this.readyField = false;
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "positiveInteger")]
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

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "nonNegativeInteger")]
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

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "Matrix", Namespace = "http://www.zaltavio.com/StarlightXML/Socket")]
    public class Matrix : Lanrilio.Elemental.Katana.V14.Types.Matrix
    {
        private string idField;

        private bool isGenericField;

        private bool isCalibratedField;

        public Matrix()
        {
            this.isGenericField = false;
            this.isCalibratedField = true;
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "nonNegativeInteger")]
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

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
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

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "NamingStandard", Namespace = "http://www.zaltavio.com/StarlightXML/Socket")]
    public class NamingStandard : Lanrilio.Elemental.Katana.V14.Types.NamingStandard
    {
        private Lanrilio.Elemental.Katana.V14.Types.Country[] countriesField;

        [System.Xml.Serialization.XmlArrayItemAttribute("country", IsNullable = false)]
        public Lanrilio.Elemental.Katana.V14.Types.Country[] countries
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.zaltavio.com/StarlightXML/Socket")]
    [System.Xml.Serialization.XmlRootAttribute("message", Namespace = "http://www.zaltavio.com/StarlightXML/Socket", IsNullable = false)]
    public class Message : IMessage
    {
        private object itemField;

        [System.Xml.Serialization.XmlElementAttribute("command", typeof(Command))]
        [System.Xml.Serialization.XmlElementAttribute("response", typeof(Response))]
        [System.Xml.Serialization.XmlElementAttribute("status", typeof(Status))]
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.zaltavio.com/StarlightXML/Socket")]
    public class Command : Idenfitied
    {
        private object itemField;

        private ItemChoiceType itemElementNameField;

        [System.Xml.Serialization.XmlElementAttribute("addWirelessNetwork", typeof(AddWirelessNetwork))]
        [System.Xml.Serialization.XmlElementAttribute("archiveAllStdScans", typeof(string), DataType = "nonNegativeInteger")]
        [System.Xml.Serialization.XmlElementAttribute("archiveStdScan", typeof(string), DataType = "positiveInteger")]
        [System.Xml.Serialization.XmlElementAttribute("archiveWaveCalScan", typeof(string), DataType = "positiveInteger")]
        [System.Xml.Serialization.XmlElementAttribute("autoFocus", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("calibrateMatrix", typeof(string), DataType = "nonNegativeInteger")]
        [System.Xml.Serialization.XmlElementAttribute("deleteDataEntryPrompt", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("disableWirelessNetwork", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("enableWirelessNetwork", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("forgetWirelessNetwork", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("getCalibrationFactorGroup", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("getDataEntryResponse", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("getResult", typeof(string), DataType = "positiveInteger")]
        [System.Xml.Serialization.XmlElementAttribute("getResults", typeof(CommandGetResults))]
        [System.Xml.Serialization.XmlElementAttribute("getStandards", typeof(string), DataType = "nonNegativeInteger")]
        [System.Xml.Serialization.XmlElementAttribute("getStdScan", typeof(string), DataType = "positiveInteger")]
        [System.Xml.Serialization.XmlElementAttribute("getStdScans", typeof(string), DataType = "positiveInteger")]
        [System.Xml.Serialization.XmlElementAttribute("getWaveCalScan", typeof(string), DataType = "positiveInteger")]
        [System.Xml.Serialization.XmlElementAttribute("login", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("removePicture", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("setActiveCalibrationFactorGroup", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("setBaseIP", typeof(Lanrilio.Elemental.Katana.V14.Types.BaseIP))]
        [System.Xml.Serialization.XmlElementAttribute("setCalibrationFactorGroup", typeof(Lanrilio.Elemental.Katana.V14.Types.CalibrationFactorGroup))]
        [System.Xml.Serialization.XmlElementAttribute("setCurrent", typeof(float))]
        [System.Xml.Serialization.XmlElementAttribute("setCurrentConversion", typeof(float))]
        [System.Xml.Serialization.XmlElementAttribute("setDarkCorrection", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("setDataEntryPrompt", typeof(Lanrilio.Elemental.Katana.V14.Types.DataEntryPrompt))]
        [System.Xml.Serialization.XmlElementAttribute("setDataEntryResponse", typeof(Lanrilio.Elemental.Katana.V14.Types.DataEntryResponse))]
        [System.Xml.Serialization.XmlElementAttribute("setDateTime", typeof(System.DateTime))]
        [System.Xml.Serialization.XmlElementAttribute("setDrillDownFrequency", typeof(float))]
        [System.Xml.Serialization.XmlElementAttribute("setIntegrationTime", typeof(float))]
        [System.Xml.Serialization.XmlElementAttribute("setLaserOnDelay", typeof(float))]
        [System.Xml.Serialization.XmlElementAttribute("setLaserPulseDuration", typeof(float))]
        [System.Xml.Serialization.XmlElementAttribute("setLaserPulseFrequency", typeof(float))]
        [System.Xml.Serialization.XmlElementAttribute("setMatrix", typeof(string), DataType = "nonNegativeInteger")]
        [System.Xml.Serialization.XmlElementAttribute("setNamingStandard", typeof(NamingStandard))]
        [System.Xml.Serialization.XmlElementAttribute("setNoSampleThreshold", typeof(float))]
        [System.Xml.Serialization.XmlElementAttribute("setNumAverages", typeof(string), DataType = "nonNegativeInteger")]
        [System.Xml.Serialization.XmlElementAttribute("setRevALTC2487VRef", typeof(float))]
        [System.Xml.Serialization.XmlElementAttribute("setSerialNumber", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("setTECTemperature", typeof(float))]
        [System.Xml.Serialization.XmlElementAttribute("setUniqueID", typeof(string), DataType = "nonNegativeInteger")]
        [System.Xml.Serialization.XmlElementAttribute("setUseCompositionError", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("setUserTag", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("simple", typeof(CommandEnum))]
        [System.Xml.Serialization.XmlElementAttribute("startWavelengthCal", typeof(StartWavelengthCal))]
        [System.Xml.Serialization.XmlElementAttribute("takeScan", typeof(TakeScan))]
        [System.Xml.Serialization.XmlElementAttribute("takeStdScan", typeof(TakeStdScan))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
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
}
