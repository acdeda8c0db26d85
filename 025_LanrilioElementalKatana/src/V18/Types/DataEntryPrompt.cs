namespace Lanrilio.Elemental.Katana.V18.Types
{
	using System.ComponentModel;
	using System.Xml.Serialization;


	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.instrument-schemas.example/StarlightXML/Types")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	public class DataEntryPrompt
	{
		
		private DataEntryValue[] responseField;
		
		private string promptField;
		
		private DataEntryType typeField;
		
		private bool enabledField;
		
		private bool requiredField;
		
		private bool deleteableField;
		
		public DataEntryPrompt()
		{
			this.enabledField = true;
			this.requiredField = false;
			this.deleteableField = false;
		}
		
		[System.Xml.Serialization.XmlElementAttribute("response")]
		public DataEntryValue[] response
		{
			get
			{
				return this.responseField;
			}
			set
			{
				this.responseField = value;
			}
		}
		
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
		public DataEntryType type
		{
			get
			{
				return this.typeField;
			}
			set
			{
				this.typeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[DefaultValueAttribute(true)]
		public bool enabled
		{
			get
			{
				return this.enabledField;
			}
			set
			{
				this.enabledField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[DefaultValueAttribute(false)]
		public bool required
		{
			get
			{
				return this.requiredField;
			}
			set
			{
				this.requiredField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[DefaultValueAttribute(false)]
		public bool deleteable
		{
			get
			{
				return this.deleteableField;
			}
			set
			{
				this.deleteableField = value;
			}
		}
	}
}
