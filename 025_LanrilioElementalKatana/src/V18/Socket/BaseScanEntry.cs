namespace Lanrilio.Elemental.Katana.V18.Socket
{
	using System.Xml.Serialization;
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="BaseScanEntry", Namespace="http://www.instrument-schemas.example/StarlightXML/Socket")]
	public partial class BaseScanEntry : Lanrilio.Elemental.Katana.V18.Types.BaseScanEntry
	{
	}
}
