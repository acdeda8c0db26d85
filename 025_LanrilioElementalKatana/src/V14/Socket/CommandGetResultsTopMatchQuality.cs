#pragma warning disable 1591

namespace Lanrilio.Elemental.Katana.V14.Socket {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class CommandGetResultsTopMatchQuality {
        
        private float minField;
        
        private float maxField;
        
        public CommandGetResultsTopMatchQuality() {
            this.minField = 0f;
            this.maxField = 1f;
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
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
#pragma warning restore 1591
