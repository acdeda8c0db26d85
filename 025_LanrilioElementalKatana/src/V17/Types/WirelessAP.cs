namespace Lanrilio.Elemental.Katana.V17.Types {
    using System.Xml.Serialization;
    
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Types")]
    public partial class WirelessAP {
        
        private string ssidField;
        
        private float signalField;
        
        private string securityField;
        
        private string knownField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ssid {
            get {
                return this.ssidField;
            }
            set {
                this.ssidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float signal {
            get {
                return this.signalField;
            }
            set {
                this.signalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string security {
            get {
                return this.securityField;
            }
            set {
                this.securityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string known {
            get {
                return this.knownField;
            }
            set {
                this.knownField = value;
            }
        }
    }
}
