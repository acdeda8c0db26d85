using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Lanrilio.Elemental.Katana.V18.Types
{
    [GeneratedCode("xsd", "4.6.1055.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.zaltavio.com/StarlightXML/Types")]
    [XmlRoot("rule", Namespace = "http://www.zaltavio.com/StarlightXML/Types", IsNullable = false)]
    [XmlInclude(typeof(PseduoRule))]
    [XmlInclude(typeof(V18.Library.DocumentedPseduoRule))]
    [XmlInclude(typeof(SingleRule))]
    [XmlInclude(typeof(V18.Library.DocumentedSingleRule))]
    public class Rule
    {
        private float[] itemsField;

        private ItemsChoiceType[] itemsElementNameField;

        private float weightField;

        public Rule()
        {
            weightField = 1F;
        }

        [XmlElement("maximum", typeof(float))]
        [XmlElement("minimum", typeof(float))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public float[] Items
        {
            get { return itemsField; }
            set { itemsField = value; }
        }

        [XmlElement("ItemsElementName")]
        [XmlIgnore]
        public ItemsChoiceType[] ItemsElementName
        {
            get { return itemsElementNameField; }
            set { itemsElementNameField = value; }
        }

        [XmlAttribute]
        [DefaultValue(typeof(float), "1")]
        public float weight
        {
            get { return weightField; }
            set { weightField = value; }
        }
    }
}
