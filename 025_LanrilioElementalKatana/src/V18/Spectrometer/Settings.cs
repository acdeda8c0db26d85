namespace Lanrilio.Elemental.Katana.V18.Spectrometer
{
	using System.Xml.Serialization;


	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="Settings", Namespace="http://www.instrument-schemas.example/StarlightXML/Spectrometer")]
	[System.Xml.Serialization.XmlRootAttribute("settings", Namespace="http://www.instrument-schemas.example/StarlightXML/Spectrometer", IsNullable=false)]
	public class Settings
	{
		
		private Correction[] temperatureProfileField;
		
		private Types.PixelRange pixelRangeField;
		
		private string[] deadPixelsField;
		
		private string serialField;

		[XmlArrayItem("correction", IsNullable=false)]
		public Correction[] temperatureProfile
		{
			get
			{
				return this.temperatureProfileField;
			}
			set
			{
				this.temperatureProfileField = value;
			}
		}
		
		public Types.PixelRange pixelRange
		{
			get
			{
				return this.pixelRangeField;
			}
			set
			{
				this.pixelRangeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlArrayItemAttribute("pixel", DataType="nonNegativeInteger", IsNullable=false)]
		public string[] deadPixels
		{
			get
			{
				return this.deadPixelsField;
			}
			set
			{
				this.deadPixelsField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string serial
		{
			get
			{
				return this.serialField;
			}
			set
			{
				this.serialField = value;
			}
		}
	}
}
