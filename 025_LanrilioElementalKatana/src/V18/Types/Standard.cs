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
    [XmlInclude(typeof(V18.Socket.Standard))]
    [XmlInclude(typeof(V18.CalCert.Standard))]
    [XmlInclude(typeof(V18.Library.Standard))]
    public class Standard
    {
        private ExactComponent[] componentField;

        private string barcodeField;

        private string gradeField;

        private string nameField;

        /// <remarks/>
        [XmlElement("component")]
        public ExactComponent[] component
        {
            get { return componentField; }
            set { componentField = value; }
        }

        /// <remarks/>
        [XmlAttribute]
        public string barcode
        {
            get { return barcodeField; }
            set { barcodeField = value; }
        }

        /// <remarks/>
        [XmlAttribute]
        public string grade
        {
            get { return gradeField; }
            set { gradeField = value; }
        }

        /// <remarks/>
        [XmlAttribute]
        public string name
        {
            get { return nameField; }
            set { nameField = value; }
        }
    }
}
