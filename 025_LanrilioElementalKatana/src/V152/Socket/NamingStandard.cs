using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System.ComponentModel;

#pragma warning disable 1591

namespace Lanrilio.Elemental.Katana.V152.Socket
{
	/// <remarks/>
	[Serializable]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="NamingStandard", Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
	[GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	public class NamingStandard : Types.NamingStandard
	{

		private Types.Country[] countriesField;

		/// <remarks/>
		[System.Xml.Serialization.XmlArrayItemAttribute("country", IsNullable=false)]
		public Types.Country[] countries
		{
			get => this.countriesField;
			set => this.countriesField = value;
		}
	}
}
