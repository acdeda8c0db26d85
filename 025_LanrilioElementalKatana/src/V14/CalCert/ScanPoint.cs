using System;
using System.Xml.Serialization;

namespace Lanrilio.Elemental.Katana.V14.CalCert
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.rigaku.com/StarlightXML/CalCert")]
    public partial class ScanPoint
    {
        private float assayRatioField;

        private bool assayRatioFieldSpecified;

        private float scanRatioField;

        private float analyteStartWavelengthField;

        private float analyteStopWavelengthField;

        private float matrixStartWavelengthField;

        private float matrixStopWavelengthField;

        private string filenameField;

        private string indexField;

        /// <remarks/>
        public float assayRatio
        {
            get
            {
                return this.assayRatioField;
            }
            set
            {
                this.assayRatioField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool assayRatioSpecified
        {
            get
            {
                return this.assayRatioFieldSpecified;
            }
            set
            {
                this.assayRatioFieldSpecified = value;
            }
        }

        /// <remarks/>
        public float scanRatio
        {
            get
            {
                return this.scanRatioField;
            }
            set
            {
                this.scanRatioField = value;
            }
        }

        /// <remarks/>
        public float analyteStartWavelength
        {
            get
            {
                return this.analyteStartWavelengthField;
            }
            set
            {
                this.analyteStartWavelengthField = value;
            }
        }

        /// <remarks/>
        public float analyteStopWavelength
        {
            get
            {
                return this.analyteStopWavelengthField;
            }
            set
            {
                this.analyteStopWavelengthField = value;
            }
        }

        /// <remarks/>
        public float matrixStartWavelength
        {
            get
            {
                return this.matrixStartWavelengthField;
            }
            set
            {
                this.matrixStartWavelengthField = value;
            }
        }

        /// <remarks/>
        public float matrixStopWavelength
        {
            get
            {
                return this.matrixStopWavelengthField;
            }
            set
            {
                this.matrixStopWavelengthField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string filename
        {
            get
            {
                return this.filenameField;
            }
            set
            {
                this.filenameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "nonNegativeInteger")]
        public string index
        {
            get
            {
                return this.indexField;
            }
            set
            {
                this.indexField = value;
            }
        }
    }
}
