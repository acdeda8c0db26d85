namespace Lanrilio.Elemental.Katana.V18.Types
{
	using System.Xml.Serialization;


	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.instrument-schemas.example/StarlightXML/Types")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	public class ElementInfo
	{
		
		private string nameField;
		
		private float atomicWeightField;
		
		private string groupField;
		
		private string periodField;
		
		private ElementInfoCategory categoryField;
		
		private string atomicNumberField;
		
		private Element symbolField;
		
		public string name
		{
			get
			{
				return this.nameField;
			}
			set
			{
				this.nameField = value;
			}
		}
		
		public float atomicWeight
		{
			get
			{
				return this.atomicWeightField;
			}
			set
			{
				this.atomicWeightField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
		public string group
		{
			get
			{
				return this.groupField;
			}
			set
			{
				this.groupField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
		public string period
		{
			get
			{
				return this.periodField;
			}
			set
			{
				this.periodField = value;
			}
		}
		
		public ElementInfoCategory category
		{
			get
			{
				return this.categoryField;
			}
			set
			{
				this.categoryField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute(DataType="positiveInteger")]
		public string atomicNumber
		{
			get
			{
				return this.atomicNumberField;
			}
			set
			{
				this.atomicNumberField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public Element symbol
		{
			get
			{
				return this.symbolField;
			}
			set
			{
				this.symbolField = value;
			}
		}
	}
}
