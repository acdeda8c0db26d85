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
    [XmlInclude(typeof(V18.Socket.Matrix))]
    [XmlInclude(typeof(V18.Library.Matrix))]
    [XmlInclude(typeof(V18.Library.GenericMatrix))]
    public class Matrix : MatrixBase
    {
        private AnalyteLine[] lineField;

        private Element[] elementSortingField;

        /// <remarks/>
        [XmlElement("line")]
        public AnalyteLine[] line
        {
            get { return lineField; }
            set { lineField = value; }
        }

        /// <remarks/>
        [XmlElement("elementSorting")]
        public Element[] elementSorting
        {
            get { return elementSortingField; }
            set { elementSortingField = value; }
        }
    }
}
