using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using System.CodeDom.Compiler;

#pragma warning disable 1591

namespace Lanrilio.Elemental.Katana.V152.Socket
{
	/// <remarks/>
	[Serializable]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
	[GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	public class CommandGetResults
	{
		
		private object itemField;
		
		private string matrixField;
		
		private string userField;
		
		private string userTagField;
		
		private CommandGetResultsTopMatchQuality topMatchQualityField;
		
		private string topMatchField;
		
		private bool archivedField;

		/// <remarks/>
		public CommandGetResults()
		{
			this.archivedField = false;
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("date", typeof(DateTime), DataType="date")]
		[System.Xml.Serialization.XmlElementAttribute("dateRange", typeof(CommandGetResultsDateRange))]
		public object Item {
			get => this.itemField;
			set => this.itemField = value;
		}
		
		/// <remarks/>
		public string matrix {
			get => this.matrixField;
			set => this.matrixField = value;
		}
		
		/// <remarks/>
		public string user {
			get => this.userField;
			set => this.userField = value;
		}
		
		/// <remarks/>
		public string userTag {
			get => this.userTagField;
			set => this.userTagField = value;
		}
		
		/// <remarks/>
		public CommandGetResultsTopMatchQuality topMatchQuality {
			get => this.topMatchQualityField;
			set => this.topMatchQualityField = value;
		}
		
		/// <remarks/>
		public string topMatch {
			get => this.topMatchField;
			set => this.topMatchField = value;
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[DefaultValueAttribute(false)]
		public bool archived {
			get => this.archivedField;
			set => this.archivedField = value;
		}
	}
}
