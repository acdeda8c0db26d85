using System;
using System.Xml.Serialization;

namespace Lanrilio.Elemental.Katana.V14.Library
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.rigaku.com/StarlightXML/Library")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.rigaku.com/StarlightXML/Library", IsNullable = false)]
    public partial class library
    {
        private V14.Types.ElementInfo[] elementsField;

        private Matrix[] linesField;

        private Standard[] standardsField;

        private string[] libraryCopiesField;

        private libraryWavelengthCalibration wavelengthCalibrationField;

        private MetallurgicalEquation[] metallurgicalEquationsField;

        private Types.Country[] countriesField;

        private NamingStandard[] namingStandardsField;

        private V14.Types.ResultScanEntry[] resultsField;

        private Types.Settings settingsField;

        private Types.UserType[] usersField;

        private Types.CalibrationFactorGroup[] calibrationFactorsField;

        private Types.DataEntryPrompt[] dataEntryField;

        private string masterPasswordField;

        private string versionField;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("element", IsNullable = false)]
        public V14.Types.ElementInfo[] elements
        {
            get
            {
                return this.elementsField;
            }
            set
            {
                this.elementsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("matrix", IsNullable = false)]
        public Matrix[] lines
        {
            get
            {
                return this.linesField;
            }
            set
            {
                this.linesField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("standard", IsNullable = false)]
        public Standard[] standards
        {
            get
            {
                return this.standardsField;
            }
            set
            {
                this.standardsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("libraryCopy", IsNullable = false)]
        public string[] libraryCopies
        {
            get
            {
                return this.libraryCopiesField;
            }
            set
            {
                this.libraryCopiesField = value;
            }
        }

        /// <remarks/>
        public libraryWavelengthCalibration wavelengthCalibration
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

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("metallurgicalEquation", IsNullable = false)]
        public MetallurgicalEquation[] metallurgicalEquations
        {
            get
            {
                return this.metallurgicalEquationsField;
            }
            set
            {
                this.metallurgicalEquationsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("country", IsNullable = false)]
        public Types.Country[] countries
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

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("namingStandard", IsNullable = false)]
        public NamingStandard[] namingStandards
        {
            get
            {
                return this.namingStandardsField;
            }
            set
            {
                this.namingStandardsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("result", IsNullable = false)]
        public V14.Types.ResultScanEntry[] results
        {
            get
            {
                return this.resultsField;
            }
            set
            {
                this.resultsField = value;
            }
        }

        /// <remarks/>
        public Types.Settings settings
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

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("type", IsNullable = false)]
        public Types.UserType[] users
        {
            get
            {
                return this.usersField;
            }
            set
            {
                this.usersField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("calFactorGroup", Namespace = "http://www.rigaku.com/StarlightXML/Types", IsNullable = false)]
        public Types.CalibrationFactorGroup[] calibrationFactors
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

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("prompt", Namespace = "http://www.rigaku.com/StarlightXML/Types", IsNullable = false)]
        public Types.DataEntryPrompt[] dataEntry
        {
            get
            {
                return this.dataEntryField;
            }
            set
            {
                this.dataEntryField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string masterPassword
        {
            get
            {
                return this.masterPasswordField;
            }
            set
            {
                this.masterPasswordField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.rigaku.com/StarlightXML/Library")]
    public partial class libraryWavelengthCalibration
    {
        private Types.WavelengthShift[] wavelengthField;

        private Types.WaveCalScanEntry[] scanField;

        private string spectrometerField;

        private float minTemperatureField;

        private bool minTemperatureFieldSpecified;

        private float maxTemperatureField;

        private bool maxTemperatureFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElement("wavelength")]
        public Types.WavelengthShift[] wavelength
        {
            get
            {
                return this.wavelengthField;
            }
            set
            {
                this.wavelengthField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElement("scan")]
        public Types.WaveCalScanEntry[] scan
        {
            get
            {
                return this.scanField;
            }
            set
            {
                this.scanField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string spectrometer
        {
            get
            {
                return this.spectrometerField;
            }
            set
            {
                this.spectrometerField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float minTemperature
        {
            get
            {
                return this.minTemperatureField;
            }
            set
            {
                this.minTemperatureField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minTemperatureSpecified
        {
            get
            {
                return this.minTemperatureFieldSpecified;
            }
            set
            {
                this.minTemperatureFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float maxTemperature
        {
            get
            {
                return this.maxTemperatureField;
            }
            set
            {
                this.maxTemperatureField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxTemperatureSpecified
        {
            get
            {
                return this.maxTemperatureFieldSpecified;
            }
            set
            {
                this.maxTemperatureFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.rigaku.com/StarlightXML/Library")]
    public partial class MetallurgicalEquation
    {
        private float minimumField;

        private bool minimumFieldSpecified;

        private float maximumField;

        private bool maximumFieldSpecified;

        private string polynomialField;

        private string nameField;

        /// <remarks/>
        public float minimum
        {
            get
            {
                return this.minimumField;
            }
            set
            {
                this.minimumField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minimumSpecified
        {
            get
            {
                return this.minimumFieldSpecified;
            }
            set
            {
                this.minimumFieldSpecified = value;
            }
        }

        /// <remarks/>
        public float maximum
        {
            get
            {
                return this.maximumField;
            }
            set
            {
                this.maximumField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maximumSpecified
        {
            get
            {
                return this.maximumFieldSpecified;
            }
            set
            {
                this.maximumFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string polynomial
        {
            get
            {
                return this.polynomialField;
            }
            set
            {
                this.polynomialField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "ID")]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "NamingStandard", Namespace = "http://www.rigaku.com/StarlightXML/Library")]
    public partial class NamingStandard : Lanrilio.Elemental.Katana.V14.Types.NamingStandard
    {
        private string[] countryField;

        private NamingStandardAlloys[] alloysField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("country", DataType = "IDREF")]
        public string[] country
        {
            get
            {
                return this.countryField;
            }
            set
            {
                this.countryField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("alloys")]
        public NamingStandardAlloys[] alloys
        {
            get
            {
                return this.alloysField;
            }
            set
            {
                this.alloysField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.o055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.rigaku.com/StarlightXML/Library")]
    public partial class NamingStandardAlloys
    {
        private Alloy[] alloyField;

        private string matrixField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("alloy")]
        public Alloy[] alloy
        {
            get
            {
                return this.alloyField;
            }
            set
            {
                this.alloyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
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
    }
}
