namespace Lanrilio.Elemental.Katana.V18.Types
{
	using System.ComponentModel;
	using System.Xml.Serialization;


	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.instrument-schemas.example/StarlightXML/Types")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	public class User
	{
		private bool canCalibrateField;
		
		private bool canEditMasterLibraryField;
		
		private bool canRemoveResultFilesField;
		
		private string typeField;
		
		private string valueField;
		
		public User()
		{
			this.canCalibrateField = false;
			this.canEditMasterLibraryField = false;
			this.canRemoveResultFilesField = false;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[DefaultValueAttribute(false)]
		public bool canCalibrate
		{
			get
			{
				return this.canCalibrateField;
			}
			set
			{
				this.canCalibrateField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[DefaultValueAttribute(false)]
		public bool canEditMasterLibrary
		{
			get
			{
				return this.canEditMasterLibraryField;
			}
			set
			{
				this.canEditMasterLibraryField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[DefaultValueAttribute(false)]
		public bool canRemoveResultFiles
		{
			get
			{
				return this.canRemoveResultFilesField;
			}
			set
			{
				this.canRemoveResultFilesField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string type
		{
			get
			{
				return this.typeField;
			}
			set
			{
				this.typeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlTextAttribute()]
		public string Value
		{
			get
			{
				return this.valueField;
			}
			set
			{
				this.valueField = value;
			}
		}
	}
}
