using System;
using System.Xml.Serialization;
using Lanrilio.Elemental.Katana.V16.Types;

namespace Lanrilio.Elemental.Katana.V16.Socket
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "Matrix", Namespace = "http://www.zaltavio.com/StarlightXML/Socket")]
    public class Matrix : Types.Matrix
    {

        private string idField;

        private bool isGenericField;

        private bool isCalibratedField;

        public Matrix()
        {
            this.isGenericField = false;
            this.isCalibratedField = true;
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "nonNegativeInteger")]
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool isGeneric
        {
            get
            {
                return this.isGenericField;
            }
            set
            {
                this.isGenericField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool isCalibrated
        {
            get
            {
                return this.isCalibratedField;
            }
            set
            {
                this.isCalibratedField = value;
            }
        }
    }
}
