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
    [XmlInclude(typeof(V18.CalCert.Matrix))]
    [XmlInclude(typeof(Matrix))]
    [XmlInclude(typeof(V18.Socket.Matrix))]
    [XmlInclude(typeof(V18.Library.Matrix))]
    [XmlInclude(typeof(V18.Library.GenericMatrix))]
    public class MatrixBase
    {
        private ReferenceLine referenceLineField;

        private string nameField;

        private string abbreviationField;

        private Element elementField;

        private bool isDisplayableField;

        /// <remarks/>
        public MatrixBase()
        {
            isDisplayableField = true;
        }

        /// <remarks/>
        public ReferenceLine referenceLine
        {
            get { return referenceLineField; }
            set { referenceLineField = value; }
        }

        /// <remarks/>
        [XmlAttribute]
        public string name
        {
            get { return nameField; }
            set { nameField = value; }
        }

        /// <remarks/>
        [XmlAttribute]
        public string abbreviation
        {
            get { return abbreviationField; }
            set { abbreviationField = value; }
        }

        /// <remarks/>
        [XmlAttribute]
        public Element element
        {
            get { return elementField; }
            set { elementField = value; }
        }

        /// <remarks/>
        [XmlAttribute]
        [DefaultValue(true)]
        public bool isDisplayable
        {
            get { return isDisplayableField; }
            set { isDisplayableField = value; }
        }
    }
}
