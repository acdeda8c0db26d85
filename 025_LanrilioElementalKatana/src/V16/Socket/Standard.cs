using System;
using System.Xml.Serialization;
using Lanrilio.Elemental.Katana.V16.Types;

namespace Lanrilio.Elemental.Katana.V16.Socket
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "Standard", Namespace = "http://www.zaltavio.com/StarlightXML/Socket")]
    public class Standard : Types.Standard
    {

        private string idField;

        private string numScansField;

        private bool readyField;

        public Standard()
        {
            this.readyField = false;
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "positiveInteger")]
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "nonNegativeInteger")]
        public string numScans
        {
            get
            {
                return this.numScansField;
            }
            set
            {
                this.numScansField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool ready
        {
            get
            {
                return this.readyField;
            }
            set
            {
                this.readyField = value;
            }
        }
    }

}
