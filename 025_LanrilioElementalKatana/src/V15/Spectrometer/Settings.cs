using Lanrilio.Elemental.Katana.V15.Types;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Lanrilio.Elemental.Katana.V15.Spectrometer
{
    [Serializable()]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlRoot("settings", Namespace = "http://www.zaltavio.com/StarlightXML/Spectrometer", IsNullable = false)]
    [XmlType(TypeName = "Settings", Namespace = "http://www.zaltavio.com/StarlightXML/Spectrometer")]
    public class Settings
    {
        private Correction[] temperatureProfileField;
        private PixelRange pixelRangeField;
        private string[] deadPixelsField;

        private string serialField;

        [XmlArrayItem("correction", IsNullable = false)]
        public Correction[] temperatureProfile
        {
            get
            {
                return temperatureProfileField;
            }
            set
            {
                temperatureProfileField = value;
            }
        }

        public PixelRange pixelRange
        {
            get
            {
                return pixelRangeField;
            }
            set
            {
                pixelRangeField = value;
            }
        }

        [XmlArrayItem("pixel", DataType = "nonNegativeInteger", IsNullable = false)]
        public string[] deadPixels
        {
            get
            {
                return deadPixelsField;
            }
            set
            {
                deadPixelsField = value;
            }
        }

        [XmlAttribute()]
        public string serial
        {
            get
            {
                return serialField;
            }
            set
            {
                serialField = value;
            }
        }
    }
}
