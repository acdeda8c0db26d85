using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ComponentModel;
using TypesNS = Lanrilio.Elemental.Katana.V152.Types;



namespace Lanrilio.Elemental.Katana.V152.Socket
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.instrument-maker.example/StarlightXML/Socket")]
	public class SettingsBaselineRemovalMethod
	{

		private bool canEditField;

		private TypesNS.BaselineRemovalMethod valueField;

		public SettingsBaselineRemovalMethod()
		{
			canEditField = false;
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(false)]
		public bool canEdit
		{
			get => canEditField;
			set => canEditField = value;
		}

		[System.Xml.Serialization.XmlTextAttribute()]
		public TypesNS.BaselineRemovalMethod Value
		{
			get => valueField;
			set => valueField = value;
		}
	}
}
