using System;
using System.Xml.Serialization;

namespace Lanrilio.Elemental.Katana.V16.Types
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.zaltavio.com/StarlightXML/Types")]
    public class WirelessAP
    {
        private string ssidField;
        private float signalField;
        private string securityField;
        private string knownField;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ssid { get { return ssidField; } set { ssidField = value; } }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float signal { get { return signalField; } set { signalField = value; } }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string security { get { return securityField; } set { securityField = value; } }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string known { get { return knownField; } set { knownField = value; } }
    }
}
