using System;
using System.Xml.Serialization;

namespace Lanrilio.Elemental.Katana.V14.CalCert
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.rigaku.com/StarlightXML/CalCert")]
    public partial class CalibrationPoint
    {
        private float assayRatioField;

        private float calibrationValueField;

        private float meanScanRatioField;

        private float errorDeviationField;

        private ScanPoint[] scanDetailField;

        private CalibrationPointMissingScan[] missingScanField;

        private string standardField;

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
        public float calibrationValue
        {
            get
            {
                return this.calibrationValueField;
            }
            set
            {
                this.calibrationValueField = value;
            }
        }

        /// <remarks/>
        public float meanScanRatio
        {
            get
            {
                return this.meanScanRatioField;
            }
            set
            {
                this.meanScanRatioField = value;
            }
        }

        /// <remarks/>
        public float errorDeviation
        {
            get
            {
                return this.errorDeviationField;
            }
            set
            {
                this.errorDeviationField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("scanDetail")]
        public ScanPoint[] scanDetail
        {
            get
            {
                return this.scanDetailField;
            }
            set
            {
                this.scanDetailField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("missingScan")]
        public CalibrationPointMissingScan[] missingScan
        {
            get
            {
                return this.missingScanField;
            }
            set
            {
                this.missingScanField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string standard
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
    }
}
