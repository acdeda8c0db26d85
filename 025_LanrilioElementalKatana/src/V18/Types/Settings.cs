namespace Lanrilio.Elemental.Katana.V18.Types
{
	using System.ComponentModel;
	using System.Xml.Serialization;
	
	
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.instrument-schemas.example/StarlightXML/Types")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    public class Settings {
        
        private float laserCurrentField;
        
        private float laserCurrentConversionField;
        
        private float tecSetPointField;
        
        private float laserDelayField;
        
        private string activeNamingStandardField;
        
        private float integrationTimeField;
        
        private string numAveragesField;
        
        private bool darkCorrectionField;
        
        private string userTagField;
        
        private string activeCalFactorGroupField;
        
        private float laserPulseFrequencyField;
        
        private bool laserPulseFrequencyFieldSpecified;
        
        private float drillDownFrequencyField;
        
        private bool drillDownFrequencyFieldSpecified;
        
        private float laserPulseDurationField;
        
        private bool laserPulseDurationFieldSpecified;
        
        private float noSampleThresholdField;
        
        private bool noSampleThresholdFieldSpecified;
        
        private bool backgroundCorrectionEnabledField;
        
        private bool backgroundCorrectionEnabledFieldSpecified;
        
        private float revALTC2487VRefField;
        
        private bool revALTC2487VRefFieldSpecified;
        
        private BaselineRemovalMethod baselineRemovalMethodField;
        
        private bool baselineRemovalMethodFieldSpecified;
        
        private bool takeDarkBackgroundEveryScanField;
        
        private bool takeDarkBackgroundEveryScanFieldSpecified;
        
        private float darkBackgroundTemperatureDeltaField;
        
        private bool darkBackgroundTemperatureDeltaFieldSpecified;
        
        private bool useInternalSpectrometerTemperatureField;
        
        private bool useInternalSpectrometerTemperatureFieldSpecified;
        
        public float laserCurrent {
            get {
                return this.laserCurrentField;
            }
            set {
                this.laserCurrentField = value;
            }
        }
        
        public float laserCurrentConversion {
            get {
                return this.laserCurrentConversionField;
            }
            set {
                this.laserCurrentConversionField = value;
            }
        }
        
        public float tecSetPoint {
            get {
                return this.tecSetPointField;
            }
            set {
                this.tecSetPointField = value;
            }
        }
        
        public float laserDelay {
            get {
                return this.laserDelayField;
            }
            set {
                this.laserDelayField = value;
            }
        }
        
        public string activeNamingStandard {
            get {
                return this.activeNamingStandardField;
            }
            set {
                this.activeNamingStandardField = value;
            }
        }
        
        public float integrationTime {
            get {
                return this.integrationTimeField;
            }
            set {
                this.integrationTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string numAverages {
            get {
                return this.numAveragesField;
            }
            set {
                this.numAveragesField = value;
            }
        }
        
        public bool darkCorrection {
            get {
                return this.darkCorrectionField;
            }
            set {
                this.darkCorrectionField = value;
            }
        }
        
        public string userTag {
            get {
                return this.userTagField;
            }
            set {
                this.userTagField = value;
            }
        }
        
        public string activeCalFactorGroup {
            get {
                return this.activeCalFactorGroupField;
            }
            set {
                this.activeCalFactorGroupField = value;
            }
        }
        
        public float laserPulseFrequency {
            get {
                return this.laserPulseFrequencyField;
            }
            set {
                this.laserPulseFrequencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool laserPulseFrequencySpecified {
            get {
                return this.laserPulseFrequencyFieldSpecified;
            }
            set {
                this.laserPulseFrequencyFieldSpecified = value;
            }
        }
        
        public float drillDownFrequency {
            get {
                return this.drillDownFrequencyField;
            }
            set {
                this.drillDownFrequencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool drillDownFrequencySpecified {
            get {
                return this.drillDownFrequencyFieldSpecified;
            }
            set {
                this.drillDownFrequencyFieldSpecified = value;
            }
        }
        
        public float laserPulseDuration {
            get {
                return this.laserPulseDurationField;
            }
            set {
                this.laserPulseDurationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool laserPulseDurationSpecified {
            get {
                return this.laserPulseDurationFieldSpecified;
            }
            set {
                this.laserPulseDurationFieldSpecified = value;
            }
        }
        
        public float noSampleThreshold {
            get {
                return this.noSampleThresholdField;
            }
            set {
                this.noSampleThresholdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool noSampleThresholdSpecified {
            get {
                return this.noSampleThresholdFieldSpecified;
            }
            set {
                this.noSampleThresholdFieldSpecified = value;
            }
        }
        
        public bool backgroundCorrectionEnabled {
            get {
                return this.backgroundCorrectionEnabledField;
            }
            set {
                this.backgroundCorrectionEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool backgroundCorrectionEnabledSpecified {
            get {
                return this.backgroundCorrectionEnabledFieldSpecified;
            }
            set {
                this.backgroundCorrectionEnabledFieldSpecified = value;
            }
        }
        
        public float revALTC2487VRef {
            get {
                return this.revALTC2487VRefField;
            }
            set {
                this.revALTC2487VRefField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool revALTC2487VRefSpecified {
            get {
                return this.revALTC2487VRefFieldSpecified;
            }
            set {
                this.revALTC2487VRefFieldSpecified = value;
            }
        }
        
        public BaselineRemovalMethod baselineRemovalMethod {
            get {
                return this.baselineRemovalMethodField;
            }
            set {
                this.baselineRemovalMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool baselineRemovalMethodSpecified {
            get {
                return this.baselineRemovalMethodFieldSpecified;
            }
            set {
                this.baselineRemovalMethodFieldSpecified = value;
            }
        }
        
        public bool takeDarkBackgroundEveryScan {
            get {
                return this.takeDarkBackgroundEveryScanField;
            }
            set {
                this.takeDarkBackgroundEveryScanField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool takeDarkBackgroundEveryScanSpecified {
            get {
                return this.takeDarkBackgroundEveryScanFieldSpecified;
            }
            set {
                this.takeDarkBackgroundEveryScanFieldSpecified = value;
            }
        }
        
        public float darkBackgroundTemperatureDelta {
            get {
                return this.darkBackgroundTemperatureDeltaField;
            }
            set {
                this.darkBackgroundTemperatureDeltaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool darkBackgroundTemperatureDeltaSpecified {
            get {
                return this.darkBackgroundTemperatureDeltaFieldSpecified;
            }
            set {
                this.darkBackgroundTemperatureDeltaFieldSpecified = value;
            }
        }
        
        public bool useInternalSpectrometerTemperature {
            get {
                return this.useInternalSpectrometerTemperatureField;
            }
            set {
                this.useInternalSpectrometerTemperatureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool useInternalSpectrometerTemperatureSpecified {
            get {
                return this.useInternalSpectrometerTemperatureFieldSpecified;
            }
            set {
                this.useInternalSpectrometerTemperatureFieldSpecified = value;
            }
        }
    }
}
