using System.Xml.Serialization;

namespace Lanrilio.Elemental.Katana.V16.Socket
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.zaltavio.com/StarlightXML/Socket")]
    [System.Xml.Serialization.XmlRootAttribute("message", Namespace = "http://www.zaltavio.com/StarlightXML/Socket", IsNullable = false)]
    public class Message : IMessage
    {

        private object itemField;

        [System.Xml.Serialization.XmlElementAttribute("command", typeof(Command))]
        [System.Xml.Serialization.XmlElementAttribute("response", typeof(Response))]
        [System.Xml.Serialization.XmlElementAttribute("status", typeof(Status))]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }
    }
}
