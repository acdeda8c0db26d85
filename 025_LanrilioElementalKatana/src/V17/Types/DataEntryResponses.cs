namespace Lanrilio.Elemental.Katana.V17.Types {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Types")]
    public partial class DataEntryResponses {
        
        private DataEntryResponse[] dataEntryResponseField;
        
        [System.Xml.Serialization.XmlElementAttribute("dataEntryResponse")]
        public DataEntryResponse[] dataEntryResponse {
            get {
                return this.dataEntryResponseField;
            }
            set {
                this.dataEntryResponseField = value;
            }
        }
    }
}
