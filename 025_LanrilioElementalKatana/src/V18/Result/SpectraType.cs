namespace Lanrilio.Elemental.Katana.V18.Result {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.spectro-device.example/StarlightXML/Result")]
    public enum SpectraType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Background Corrected")]
        BackgroundCorrected,
        
        /// <remarks/>
        Dark,
        
        /// <remarks/>
        Original,
    }
}
