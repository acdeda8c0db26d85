using System;
using System.Xml.Serialization;
using Lanrilio.Elemental.Katana.V16.Types;

namespace Lanrilio.Elemental.Katana.V16.Socket
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "NamingStandard", Namespace = "http://www.zaltavio.com/StarlightXML/Socket")]
    public class NamingStandard : Types.NamingStandard
    {

        private Country[] countriesField;

        [System.Xml.Serialization.XmlArrayItemAttribute("country", IsNullable = false)]
        public Country[] countries
        {
            get
            {
                return this.countriesField;
            }
            set
            {
                this.countriesField = value;
            }
        }
    }
}
