namespace Lanrilio.Elemental.Katana.V17.Socket {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public partial class AverageScanList {
        
        private string[] scanIDField;
        
        [System.Xml.Serialization.XmlElementAttribute("scanID", DataType="positiveInteger")]
        public string[] scanID {
            get {
                return this.scanIDField;
            }
            set {
                this.scanIDField = value;
            }
        }
    }
}
