namespace Lanrilio.Elemental.Katana.V17.Socket {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public partial class CommandGetResultsTopMatchQuality {
        
        private float minField;
        
        private float maxField;

        public CommandGetResultsTopMatchQuality() {
            this.minField = 0f;
            this.maxField = 1f;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(typeof(float), "0")]
        public float min {
            get {
                return this.minField;
            }
            set {
                this.minField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(typeof(float), "1")]
        public float max {
            get {
                return this.maxField;
            }
            set {
                this.maxField = value;
            }
        }
    }
}
