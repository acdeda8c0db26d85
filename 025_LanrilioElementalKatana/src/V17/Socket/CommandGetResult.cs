namespace Lanrilio.Elemental.Katana.V17.Socket {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public partial class CommandGetResult {
        
        private string scanIDField;
        
        private bool includeGraphField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="positiveInteger")]
        public string scanID {
            get {
                return this.scanIDField;
            }
            set {
                this.scanIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool includeGraph {
            get {
                return this.includeGraphField;
            }
            set {
                this.includeGraphField = value;
            }
        }
    }
}
