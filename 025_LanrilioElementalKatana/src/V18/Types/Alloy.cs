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
    [XmlInclude(typeof(V18.Result.Alloy))]
    [XmlInclude(typeof(V18.Library.Alloy))]
    public class Alloy
    {
        private string[] synonymField;

        private Rule[] itemsField;

        private ExactComponent[] componentField;

        private string nameField;

        /// <remarks/>
        [XmlElement("synonym")]
        public string[] synonym
        {
            get { return synonymField; }
            set { synonymField = value; }
        }

        /// <remarks/>
        [XmlElement("pseduoRule", typeof(PseduoRule))]
        [XmlElement("rule", typeof(Rule))]
        [XmlElement("singleRule", typeof(SingleRule))]
        public Rule[] Items
        {
            get { return itemsField; }
            set { itemsField = value; }
        }

        /// <remarks/>
        [XmlElement("component")]
        public ExactComponent[] component
        {
            get { return componentField; }
            set { componentField = value; }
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
