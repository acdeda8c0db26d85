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
    public class Curve
    {
        private float rSquaredField;

        private bool rSquaredFieldSpecified;

        private float minField;

        private bool minFieldSpecified;

        private float maxField;

        private bool maxFieldSpecified;

        private string valueField;

        /// <remarks/>
        [XmlAttribute]
        public float rSquared
        {
            get { return rSquaredField; }
            set { rSquaredField = value; }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool rSquaredSpecified
        {
            get { return rSquaredFieldSpecified; }
            set { rSquaredFieldSpecified = value; }
        }

        /// <remarks/>
        [XmlAttribute]
        public float min
        {
            get { return minField; }
            set { minField = value; }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool minSpecified
        {
            get { return minFieldSpecified; }
            set { minFieldSpecified = value; }
        }

        /// <remarks/>
        [XmlAttribute]
        public float max
        {
            get { return maxField; }
            set { maxField = value; }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool maxSpecified
        {
            get { return maxFieldSpecified; }
            set { maxFieldSpecified = value; }
        }

        /// <remarks/>
        [XmlText]
        public string Value
        {
            get { return valueField; }
            set { valueField = value; }
        }
    }
}
