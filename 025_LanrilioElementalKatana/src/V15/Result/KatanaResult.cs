namespace Lanrilio.Elemental.Katana.V15.Result {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Result")]
    public class Laser {
        
        private LaserDrillDown drillDownField;
        
        private bool drillDownFieldSpecified;
        
        private float pumpPulseDurationField;
        
        private float pulseFrequencyField;
        
        private float currentField;

        public LaserDrillDown drillDown {
            get {
                return this.drillDownField;
            }
            set {
                this.drillDownField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool drillDownSpecified {
            get {
                return this.drillDownFieldSpecified;
            }
            set {
                this.drillDownFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float pumpPulseDuration {
            get {
                return this.pumpPulseDurationField;
            }
            set {
                this.pumpPulseDurationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float pulseFrequency {
            get {
                return this.pulseFrequencyField;
            }
            set {
                this.pulseFrequencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float current {
            get {
                return this.currentField;
            }
            set {
                this.currentField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Result")]
    public class Environment {
        
        private float tecTemperatureField;
        
        private float tecCurrentField;
        
        private float ambientLaserCenterTemperatureField;
        
        private float ambientLaserEdgeTemperatureField;
        
        private float spectrometerTemperatureField;
        
        private float upwardTemperatureField;
        
        private float spectrometerInternalTemperatureField;
        
        private bool spectrometerInternalTemperatureFieldSpecified;

        public float tecTemperature {
            get {
                return this.tecTemperatureField;
            }
            set {
                this.tecTemperatureField = value;
            }
        }
        
        public float tecCurrent {
            get {
                return this.tecCurrentField;
            }
            set {
                this.tecCurrentField = value;
            }
        }
        
        public float ambientLaserCenterTemperature {
            get {
                return this.ambientLaserCenterTemperatureField;
            }
            set {
                this.ambientLaserCenterTemperatureField = value;
            }
        }
        
        public float ambientLaserEdgeTemperature {
            get {
                return this.ambientLaserEdgeTemperatureField;
            }
            set {
                this.ambientLaserEdgeTemperatureField = value;
            }
        }
        
        public float spectrometerTemperature {
            get {
                return this.spectrometerTemperatureField;
            }
            set {
                this.spectrometerTemperatureField = value;
            }
        }
        
        public float upwardTemperature {
            get {
                return this.upwardTemperatureField;
            }
            set {
                this.upwardTemperatureField = value;
            }
        }
        
        public float spectrometerInternalTemperature {
            get {
                return this.spectrometerInternalTemperatureField;
            }
            set {
                this.spectrometerInternalTemperatureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool spectrometerInternalTemperatureSpecified {
            get {
                return this.spectrometerInternalTemperatureFieldSpecified;
            }
            set {
                this.spectrometerInternalTemperatureFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Result")]
    public class Pixel {
        
        private string positionField;
        
        private float wavelengthField;
        
        private bool deadField;
        
        private float valueField;
        
        public Pixel() {
            this.deadField = false;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="nonNegativeInteger")]
        public string position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float wavelength {
            get {
                return this.wavelengthField;
            }
            set {
                this.wavelengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool dead {
            get {
                return this.deadField;
            }
            set {
                this.deadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public float Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Result")]
    public class SingleAxisPixel {
        
        private float origField;
        
        private bool origFieldSpecified;
        
        private float darkField;
        
        private bool darkFieldSpecified;
        
        private float corrField;
        
        private bool corrFieldSpecified;
        
        private float waveField;
        
        private bool deadField;
        
        public SingleAxisPixel() {
            this.deadField = false;
        }
        
        public float orig {
            get {
                return this.origField;
            }
            set {
                this.origField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool origSpecified {
            get {
                return this.origFieldSpecified;
            }
            set {
                this.origFieldSpecified = value;
            }
        }
        
        public float dark {
            get {
                return this.darkField;
            }
            set {
                this.darkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool darkSpecified {
            get {
                return this.darkFieldSpecified;
            }
            set {
                this.darkFieldSpecified = value;
            }
        }
        
        public float corr {
            get {
                return this.corrField;
            }
            set {
                this.corrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool corrSpecified {
            get {
                return this.corrFieldSpecified;
            }
            set {
                this.corrFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float wave {
            get {
                return this.waveField;
            }
            set {
                this.waveField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool dead {
            get {
                return this.deadField;
            }
            set {
                this.deadField = value;
            }
        }
    }
}
