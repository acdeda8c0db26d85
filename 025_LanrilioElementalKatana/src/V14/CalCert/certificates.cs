using System;
using System.Xml.Serialization;

namespace Lanrilio.Elemental.Katana.V14.CalCert
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.rigaku.com/StarlightXML/CalCert")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.rigaku.com/StarlightXML/CalCert", IsNullable = false)]
    public partial class certificates
    {
        private Matrix[] certificateField;

        private string filenameField;

        private DateTime timeField;

        private string libraryVersionField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("certificate")]
        public Matrix[] certificate
        {
            get
            {
                return this.certificateField;
            }
            set
            {
                this.certificateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string filename
        {
            get
            {
                return this.filenameField;
            }
            set
            {
                this.filenameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DateTime time
        {
            get
            {
                return this.timeField;
            }
            set
            {
                this.timeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string libraryVersion
        {
            get
            {
                return this.libraryVersionField;
            }
            set
            {
                this.libraryVersionField = value;
            }
        }
    }
}
