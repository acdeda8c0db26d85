using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Lanrilio.Elemental.Katana.V17.Result
{
    [Serializable]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [XmlType(Namespace = "http://www.rigaku.com/StarlightXML/Result")]
    public enum SpectraType
    {
        [XmlEnum("Background Corrected")]
        BackgroundCorrected,
        Dark,
        Original,
    }
}
