using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Lanrilio.Elemental.Katana.V152.Types
{
    [Serializable]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [XmlType(Namespace = "http://www.rigaku.com/StarlightXML/Types")]
    public enum BaseIP
    {
        [XmlEnum("192.168.0.0")]
        Item19216800,
        [XmlEnum("10.0.0.0")]
        Item10000,
        [XmlEnum("10.1.0.0")]
        Item10100,
        [XmlEnum("10.2.0.0")]
        Item10200,
        [XmlEnum("10.4.0.0")]
        Item10400,
        [XmlEnum("10.8.0.0")]
        Item10800,
        [XmlEnum("10.16.0.0")]
        Item101600,
        [XmlEnum("10.32.0.0")]
        Item103200,
        [XmlEnum("10.64.0.0")]
        Item106400,
        [XmlEnum("10.128.0.0")]
        Item1012800,
        [XmlEnum("172.17.0.0")]
        Item1721700,
        [XmlEnum("172.16.0.0")]
        Item1721600,
        [XmlEnum("172.18.0.0")]
        Item1721800,
        [XmlEnum("172.20.0.0")]
        Item1722000,
        [XmlEnum("172.24.0.0")]
        Item1722400,
    }

    [Serializable]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [XmlType(Namespace = "http://www.rigaku.com/StarlightXML/Types")]
    public enum BaselineRemovalMethod
    {
        EWMA,
        ModelFreeMinimum,
    }

    [Serializable]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [XmlType(Namespace = "http://www.rigaku.com/StarlightXML/Types")]
    public enum DataEntryType
    {
        Text,
        Selection,
        Image,
        Numeric,
    }

    [Serializable]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [XmlType(Namespace = "http://www.rigaku.com/StarlightXML/Types")]
    public enum DrillDownLevel
    {
        NONE,
        DEFAULT,
        LIGHT,
        MEDIUM,
        HEAVY,
    }

    [Serializable]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [XmlType(AnonymousType = true, Namespace = "http://www.rigaku.com/StarlightXML/Types")]
    public enum ElementInfoCategory
    {
        Actinoid,
        [XmlEnum("Alkali Metal")]
        AlkaliMetal,
        [XmlEnum("Alkaline Earth Metal")]
        AlkalineEarthMetal,
        Halogen,
        Lanthanoid,
        Metaloid,
        [XmlEnum("Noble Gas")]
        NobleGas,
        [XmlEnum("Non-metal")]
        Nonmetal,
        [XmlEnum("Post Transition Metal")]
        PostTransitionMetal,
        [XmlEnum("Transition Metal")]
        TransitionMetal,
        Unknown,
    }

    [Serializable]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [XmlType(Namespace = "http://www.zaltavio.com/StarlightXML/Types", IncludeInSchema = false)]
    public enum ItemsChoiceType
    {
        maximum,
        minimum,
    }
}
