namespace Lanrilio.Elemental.Katana.V18.Socket
{
	using System.Xml.Serialization;
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="WaveCalScanEntry", Namespace="http://www.instrument-schemas.example/StarlightXML/Socket")]
	public partial class WaveCalScanEntry : Lanrilio.Elemental.Katana.V18.Types.WaveCalScanEntry
	{
	}
}
