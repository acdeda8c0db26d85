namespace Lanrilio.Elemental.Katana.V18.Types
{
	using System.Xml.Serialization;


	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlInclude(typeof(Lanrilio.Elemental.Katana.V18.Socket.ResultScanEntry))]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.instrument-schemas.example/StarlightXML/Types")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	public class ResultScanEntry : Lanrilio.Elemental.Katana.V18.Types.BaseScanEntry
	{
		
		private string matrixField;
		
		private float topMatchQualityField;
		
		private bool topMatchQualityFieldSpecified;
		
		private string topMatchField;
		
		private string sampleIDField;
		
		public string matrix
		{
			get
			{
				return this.matrixField;
			}
			set
			{
				this.matrixField = value;
			}
		}
		
		public float topMatchQuality
		{
			get
			{
				return this.topMatchQualityField;
			}
			set
			{
				this.topMatchQualityField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool topMatchQualitySpecified
		{
			get
			{
				return this.topMatchQualityFieldSpecified;
			}
			set
			{
				this.topMatchQualityFieldSpecified = value;
			}
		}
		
		public string topMatch
		{
			get
			{
				return this.topMatchField;
			}
			set
			{
				this.topMatchField = value;
			}
		}
		
		public string sampleID
		{
			get
			{
				return this.sampleIDField;
			}
			set
			{
				this.sampleIDField = value;
			}
		}
	}
}
