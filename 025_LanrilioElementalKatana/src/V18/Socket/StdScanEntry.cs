namespace Lanrilio.Elemental.Katana.V18.Socket
{
	using System.Xml.Serialization;


	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="StdScanEntry", Namespace="http://www.instrument-schemas.example/StarlightXML/Socket")]
	public partial class StdScanEntry : Lanrilio.Elemental.Katana.V18.Types.BaseScanEntry
	{
		
		private string calibrationFactorGroupIDField;
		
		private float thicknessField;
		
		private bool thicknessFieldSpecified;
		
		private bool reAnalyzedField;
		
		public StdScanEntry()
		{
			this.reAnalyzedField = false;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute(DataType="positiveInteger")]
		public string calibrationFactorGroupID
		{
			get
			{
				return this.calibrationFactorGroupIDField;
			}
			set
			{
				this.calibrationFactorGroupIDField = value;
			}
		}
        
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public float thickness
		{
			get
			{
				return this.thicknessField;
			}
			set
			{
				this.thicknessField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool thicknessSpecified
		{
			get
			{
				return this.thicknessFieldSpecified;
			}
			set
			{
				this.thicknessFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(false)]
		public bool reAnalyzed
		{
			get
			{
				return this.reAnalyzedField;
			}
			set
			{
				this.reAnalyzedField = value;
			}
		}
	}
}
