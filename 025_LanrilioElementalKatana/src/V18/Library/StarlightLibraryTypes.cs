namespace Lanrilio.Elemental.Katana.V18.Library {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.spectro-device.example/StarlightXML/Library")]
    public enum MatrixSelectionTestConditionType {
        
        /// <remarks/>
        greaterThan,
        
        /// <remarks/>
        lessThan,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.spectro-device.example/StarlightXML/Library")]
    public enum RuleSource {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Published Reference")]
        PublishedReference,
        
        /// <remarks/>
        Tweak,
        
        /// <remarks/>
        Correction,
    }
}
