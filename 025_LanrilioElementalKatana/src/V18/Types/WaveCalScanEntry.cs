namespace Lanrilio.Elemental.Katana.V18.Types
{
	using System.ComponentModel;
	using System.Xml.Serialization;


	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlInclude(typeof(Lanrilio.Elemental.Katana.V18.Socket.WaveCalScanEntry))]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.instrument-schemas.example/StarlightXML/Types")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	public class WaveCalScanEntry : Lanrilio.Elemental.Katana.V18.Types.BaseScanEntry
	{
		
		private float temperatureField;
		
		private bool temperatureFieldSpecified;
		
		private string spectrometerField;
		
		[XmlAttribute()]
		public float temperature
		{
			get
			{
				return this.temperatureField;
			}
			set
			{
				this.temperatureField = value;
			}
		}
		
		[XmlIgnore()]
		public bool temperatureSpecified
		{
			get
			{
				return this.temperatureFieldSpecified;
			}
			set
			{
				this.temperatureFieldSpecified = value;
			}
		}
		
		[XmlAttribute()]
		public string spectrometer
		{
			get
			{
				return this.spectrometerField;
			}
			set
			{
				this.spectrometerField = value;
			}
		}
	}
}
