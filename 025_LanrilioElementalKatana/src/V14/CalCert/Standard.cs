using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Lanrilio.Elemental.Katana.V14.CalCert
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "Standard", Namespace = "http://www.rigaku.com/StarlightXML/CalCert")]
    public partial class Standard : Types.Standard
    {
        private Scan[] scanField;

        private bool qcOnlyField;

        public Standard()
        {
            this.qcOnlyField = false;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("scan")]
        public Scan[] scan
        {
            get
            {
                return this.scanField;
            }
            set
            {
                this.scanField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DefaultValue(false)]
        public bool qcOnly
        {
            get
            {
                return this.qcOnlyField;
            }
            set
            {
                this.qcOnlyField = value;
            }
        }
    }
}
