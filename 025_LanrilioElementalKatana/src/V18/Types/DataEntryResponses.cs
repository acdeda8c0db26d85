namespace Lanrilio.Elemental.Katana.V18.Types
{
	using System.Xml.Serialization;


    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.instrument-schemas.example/StarlightXML/Types")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    public class DataEntryResponses {
        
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
