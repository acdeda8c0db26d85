using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.CodeDom.Compiler;


namespace Lanrilio.Elemental.Katana.V152.Socket
{
	/// <remarks/>
	[Serializable]
	[XmlRoot("message", Namespace="http://www.zaltavio.com/StarlightXML/Socket", IsNullable=false)]
	[XmlType(Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
	[GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class Message: IMessage
	{
		private object itemField;
		
		/// <remarks/>
		[XmlElement("command", typeof(Command))]
		[XmlElement("response", typeof(Response))]
		[XmlElement("status", typeof(Status))]
		public object Item
		{
			get => this.itemField;
			set => this.itemField = value;
		}
	}
}
