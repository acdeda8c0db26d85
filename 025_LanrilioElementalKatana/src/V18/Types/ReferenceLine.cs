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
    [XmlInclude(typeof(AnalyteLine))]
    [XmlInclude(typeof(V18.CalCert.AnalyteLine))]
    public class ReferenceLine
    {
        private float wavelengthField;

        private float integrationStartField;

        private bool integrationStartFieldSpecified;

        private float integrationEndField;

        private bool integrationEndFieldSpecified;

        /// <remarks/>
        public float wavelength
        {
            get { return wavelengthField; }
            set { wavelengthField = value; }
        }

        /// <remarks/>
        public float integrationStart
        {
            get { return integrationStartField; }
            set { integrationStartField = value; }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool integrationStartSpecified
        {
            get { return integrationStartFieldSpecified; }
            set { integrationStartFieldSpecified = value; }
        }

        /// <remarks/>
        public float integrationEnd
        {
            get { return integrationEndField; }
            set { integrationEndField = value; }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool integrationEndSpecified
        {
            get { return integrationEndFieldSpecified; }
            set { integrationEndFieldSpecified = value; }
        }
    }
}
