namespace Lanrilio.Elemental.Katana.V18.Types
{
	using System.ComponentModel;
	using System.Xml.Serialization;


	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.instrument-schemas.example/StarlightXML/Types")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	public partial class DataEntryResponse
	{
		private string promptField;
		
		private string resultField;
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string prompt
		{
			get
			{
				return this.promptField;
			}
			set
			{
				this.promptField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string result
		{
			get
			{
				return this.resultField;
			}
			set
			{
				this.resultField = value;
			}
		}
	}
}
