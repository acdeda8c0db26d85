using System;
using System.Xml.Serialization;

namespace Lanrilio.Elemental.Katana.V16.Socket
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.zaltavio.com/StarlightXML/Socket")]
    public class CommandGetResults
    {

        private object itemField;

        private string matrixField;

        private string userField;

        private string userTagField;

        private CommandGetResultsTopMatchQuality topMatchQualityField;

        private string topMatchField;

        private bool archivedField;

        public CommandGetResults()
        {
            this.archivedField = false;
        }

        [System.Xml.Serialization.XmlElementAttribute("date", typeof(DateTime), DataType = "date")]
        [System.Xml.Serialization.XmlElementAttribute("dateRange", typeof(CommandGetResultsDateRange))]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }

        public string matrix
        {
            get
            {
                return this.matrixField;
            }
            set
            {
                this.matrixField = value;
            }
        }

        public string user
        {
            get
            {
                return this.userField;
            }
            set
            {
                this.userField = value;
            }
        }

        public string userTag
        {
            get
            {
                return this.userTagField;
            }
            set
            {
                this.userTagField = value;
            }
        }

        public CommandGetResultsTopMatchQuality topMatchQuality
        {
            get
            {
                return this.topMatchQualityField;
            }
            set
            {
                this.topMatchQualityField = value;
            }
        }

        public string topMatch
        {
            get
            {
                return this.topMatchField;
            }
            set
            {
                this.topMatchField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool archived
        {
            get
            {
                return this.archivedField;
            }
            set
            {
                this.archivedField = value;
            }
        }
    }
}
