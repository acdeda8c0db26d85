using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Lanrilio.Elemental.Katana.V17.Library
{
    [Serializable]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [XmlType(AnonymousType = true, Namespace = "http://www.rigaku.com/StarlightXML/Library")]
    public enum MatrixSelectionTestConditionType
    {
        greaterThan,
        lessThan,
    }

    [Serializable]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [XmlType(Namespace = "http://www.rigaku.com/StarlightXML/Library")]
    public enum RuleSource
    {
        [XmlEnum("Published Reference")]
        PublishedReference,
        Tweak,
        Correction,
    }
}
