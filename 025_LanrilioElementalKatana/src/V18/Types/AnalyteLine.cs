using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Lanrilio.Elemental.Katana.V18.Types
{
    /// <remarks/>
    [GeneratedCode("xsd", "4.6.1055.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.zaltavio.com/StarlightXML/Types")]
    [XmlInclude(typeof(V18.CalCert.AnalyteLine))]
    public class AnalyteLine : ReferenceLine
    {
        private Curve calCurveField;

        private Curve errorCurveField;

        private FactoryCalFactor calFactorField;

        private float limitOfDetectionField;

        private bool limitOfDetectionFieldSpecified;

        private Element analyteField;

        private string curveOrderField;

        /// <remarks/>
        public Curve calCurve
        {
            get { return calCurveField; }
            set { calCurveField = value; }
        }

        /// <remarks/>
        public Curve errorCurve
        {
            get { return errorCurveField; }
            set { errorCurveField = value; }
        }

        /// <remarks/>
        public FactoryCalFactor calFactor
        {
            get { return calFactorField; }
            set { calFactorField = value; }
        }

        /// <remarks/>
        public float limitOfDetection
        {
            get { return limitOfDetectionField; }
            set { limitOfDetectionField = value; }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool limitOfDetectionSpecified
        {
            get { return limitOfDetectionFieldSpecified; }
            set { limitOfDetectionFieldSpecified = value; }
        }

        /// <remarks/>
        [XmlAttribute]
        public Element analyte
        {
            get { return analyteField; }
            set { analyteField = value; }
        }

        /// <remarks/>
        [XmlAttribute(DataType = "positiveInteger")]
        public string curveOrder
        {
            get { return curveOrderField; }
            set { curveOrderField = value; }
        }
    }
}
