namespace Lanrilio.Elemental.Katana.V17.Types {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Types", IncludeInSchema=false)]
    public enum ItemsChoiceType {
        
        /// <remarks/>
        maximum,
        
        /// <remarks/>
        minimum,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.spectro-device.example/StarlightXML/Types")]
    public enum BaselineRemovalMethod {
        
        /// <remarks/>
        EWMA,
        
        /// <remarks/>
        ModelFreeMinimum,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.spectro-device.example/StarlightXML/Types")]
    public enum DataEntryType {
        
        /// <remarks/>
        Text,
        
        /// <remarks/>
        Selection,
        
        /// <remarks/>
        Image,
        
        /// <remarks/>
        Numeric,

        /// <remarks/>
        Barcode,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.spectro-device.example/StarlightXML/Types")]
    public enum BaseIP {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("192.168.0.0")]
        Item19216800,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("10.0.0.0")]
        Item10000,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("10.1.0.0")]
        Item10100,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("10.2.0.0")]
        Item10200,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("10.4.0.0")]
        Item10400,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("10.8.0.0")]
        Item10800,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("10.16.0.0")]
        Item101600,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("10.32.0.0")]
        Item103200,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("10.64.0.0")]
        Item106400,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("10.128.0.0")]
        Item1012800,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("172.17.0.0")]
        Item1721700,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("172.16.0.0")]
        Item1721600,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("172.18.0.0")]
        Item1721800,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("172.20.0.0")]
        Item1722000,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("172.24.0.0")]
        Item1722400,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.spectro-device.example/StarlightXML/Types")]
    public enum DrillDownLevel
    {
        None,
        Default,
        Light,
        Medium,
        Heavy
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.spectro-device.example/StarlightXML/Types")]
    public enum ElementInfoCategory {
        
        /// <remarks/>
        Actinoid,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Alkali Metal")]
        AlkaliMetal,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Alkaline Earth Metal")]
        AlkalineEarthMetal,
        
        /// <remarks/>
        Halogen,
        
        /// <remarks/>
        Lanthanoid,
        
        /// <remarks/>
        Metaloid,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Noble Gas")]
        NobleGas,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Non-metal")]
        Nonmetal,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Post Transition Metal")]
        PostTransitionMetal,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Transition Metal")]
        TransitionMetal,

        /// <remarks/>
        Unknown,
    }
}
