namespace Lanrilio.Elemental.Katana.V17.Socket {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="NamingStandard", Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public partial class NamingStandard : Lanrilio.Elemental.Katana.V17.Types.NamingStandard {
        
        private Lanrilio.Elemental.Katana.V17.Types.Country[] countriesField;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("country", IsNullable=false)]
        public Lanrilio.Elemental.Katana.V17.Types.Country[] countries {
            get {
                return this.countriesField;
            }
            set {
                this.countriesField = value;
            }
        }
    }
}
