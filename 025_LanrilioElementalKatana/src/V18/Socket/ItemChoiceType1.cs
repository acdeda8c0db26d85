namespace Lanrilio.Elemental.Katana.V18.Socket {
    using System.Xml.Serialization;
    using System;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket", IncludeInSchema=false)]
    public enum ItemChoiceType1 {
        
        /// <remarks/>
        batteryStatus,
        
        /// <remarks/>
        colorStatus,
        
        /// <remarks/>
        darkScanStatus,
        
        /// <remarks/>
        dateTime,
        
        /// <remarks/>
        endRemoteCalStatus,
        
        /// <remarks/>
        filesystemInfo,
        
        /// <remarks/>
        remoteCalScanStatus,
        
        /// <remarks/>
        remoteCalStdStatus,
        
        /// <remarks/>
        remoteCalTriggerStatus,

        /// <remarks/>
        shutdownStatus,

        /// <remarks/>
        tecStatus,
        
        /// <remarks/>
        wifiStatus,
    }
}
