using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Lanrilio.Elemental.Katana.V18.Types
{
	[XmlInclude(typeof(Socket.BaseScanEntry))]
	[XmlInclude(typeof(Socket.StdScanEntry))]
	[XmlInclude(typeof(WaveCalScanEntry))]
	[XmlInclude(typeof(Socket.WaveCalScanEntry))]
	[XmlInclude(typeof(ResultScanEntry))]
	[XmlInclude(typeof(Socket.ResultScanEntry))]
	[GeneratedCode("xsd", "4.6.1055.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://www.instrument-schemas.example/StarlightXML/Types")]
	public class BaseScanEntry
	{
		
		private string filenameField;
		
		private string fileIndexField;
		
		private DateTime scanTimeField;
		
		private string userField;
		
		private bool archivedField;
		
		public BaseScanEntry()
		{
			this.archivedField = false;
		}
		
		public string filename
		{
			get
			{
				return this.filenameField;
			}
			set
			{
				this.filenameField = value;
			}
		}
		
		[XmlElement(DataType="nonNegativeInteger")]
		public string fileIndex
		{
			get
			{
				return this.fileIndexField;
			}
			set
			{
				this.fileIndexField = value;
			}
		}
		
		public DateTime scanTime
		{
			get
			{
				return this.scanTimeField;
			}
			set
			{
				this.scanTimeField = value;
			}
		}
		
		public string user
		{
			get
			{
				return this.userField;
			}
			set
			{
				this.userField = value;
			}
		}
		
		[XmlAttribute()]
		[DefaultValue(false)]
		public bool archived
		{
			get
			{
				return this.archivedField;
			}
			set
			{
				this.archivedField = value;
			}
		}
	}
}
