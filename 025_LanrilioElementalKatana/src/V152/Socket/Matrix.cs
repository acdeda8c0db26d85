using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System.ComponentModel;


namespace Lanrilio.Elemental.Katana.V152.Socket
{
	/// <remarks/>
	[Serializable]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="Matrix", Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
	[GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	public class Matrix: Types.Matrix
	{
		private string idField;
		private bool isGenericField;
		private bool isCalibratedField;
		
		public Matrix()
		{
			this.isGenericField = false;
			this.isCalibratedField = true;
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute(DataType="nonNegativeInteger")]
		public string id
		{
			get => this.idField;
			set => this.idField = value;
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[DefaultValueAttribute(false)]
		public bool isGeneric
		{
			get => this.isGenericField;
			set => this.isGenericField = value;
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[DefaultValueAttribute(true)]
		public bool isCalibrated
		{
			get => this.isCalibratedField;
			set => this.isCalibratedField = value;
		}
	}
}
