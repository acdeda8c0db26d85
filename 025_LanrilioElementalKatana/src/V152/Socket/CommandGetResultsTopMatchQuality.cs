using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using System.CodeDom.Compiler;


namespace Lanrilio.Elemental.Katana.V152.Socket
{
	/// <remarks/>
	[Serializable]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
	[GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	public class CommandGetResultsTopMatchQuality
	{
		
		private float minField;
		
		private float maxField;
		
		
		/// <remarks/>
		public CommandGetResultsTopMatchQuality()
		{
			this.minField = ((float)(0f));
			this.maxField = ((float)(1f));
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[DefaultValueAttribute(typeof(float), "0")]		
		public float min
		{
			get => this.minField;
			set => this.minField = value;
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[DefaultValueAttribute(typeof(float), "1")]
		public float max
		{
			get => this.maxField;
			set => this.maxField = value;
		}
	}
}
