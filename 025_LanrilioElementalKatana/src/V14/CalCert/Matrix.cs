using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Lanrilio.Elemental.Katana.V14.CalCert
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "Matrix", Namespace = "http://www.rigaku.com/StarlightXML/CalCert")]
    public partial class Matrix : Types.MatrixBase
    {
        private AnalyteLine[] lineField;

        private Standard[] calStdField;

        private bool isGenericField;

        private bool isCalibratedField;

        private uint randomSeedField;

        private bool randomSeedFieldSpecified;

        public Matrix()
        {
            this.isGenericField = false;
            this.isCalibratedField = true;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("line")]
        public AnalyteLine[] line
        {
            get
            {
                return this.lineField;
            }
            set
            {
                this.lineField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("calStd")]
        public Standard[] calStd
        {
            get
            {
                return this.calStdField;
            }
            set
            {
                this.calStdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DefaultValue(false)]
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

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DefaultValue(true)]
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

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint randomSeed
        {
            get
            {
                return this.randomSeedField;
            }
            set
            {
                this.randomSeedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool randomSeedSpecified
        {
            get
            {
                return this.randomSeedFieldSpecified;
            }
            set
            {
                this.randomSeedFieldSpecified = value;
            }
        }
    }
}
