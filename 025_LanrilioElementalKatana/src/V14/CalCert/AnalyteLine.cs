using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Lanrilio.Elemental.Katana.V14.CalCert
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "AnalyteLine", Namespace = "http://www.rigaku.com/StarlightXML/CalCert")]
    public partial class AnalyteLine : Types.AnalyteLine
    {
        private CalibrationPoint[] calPointField;

        private bool hasProblemField;

        public AnalyteLine()
        {
            this.hasProblemField = false;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("calPoint")]
        public CalibrationPoint[] calPoint
        {
            get
            {
                return this.calPointField;
            }
            set
            {
                this.calPointField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DefaultValue(false)]
        public bool hasProblem
        {
            get
            {
                return this.hasProblemField;
            }
            set
            {
                this.hasProblemField = value;
            }
        }
    }
}
