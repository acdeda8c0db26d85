#pragma warning disable 1591

namespace Lanrilio.Elemental.Katana.V14.Socket {
    using Lanrilio.Elemental.Katana.V14.Types;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Settings", Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
    public class Settings {
        
        private SettingsSerialNumber serialNumberField;
        
        private SettingsUniqueID uniqueIDField;
        
        private SettingsLaserCurrent laserCurrentField;
        
        private SettingsLaserCurrentConversion laserCurrentConversionField;
        
        private SettingsTecSetPoint tecSetPointField;
        
        private SettingsLaserDelay laserDelayField;
        
        private SettingsActiveNamingStandard activeNamingStandardField;
        
        private SettingsIntegrationTime integrationTimeField;
        
        private SettingsNumAverages numAveragesField;
        
        private SettingsDarkCorrection darkCorrectionField;
        
        private SettingsUserTag userTagField;

        private SettingsActiveCalFactorGroup activeCalFactorGroupField;

        private SettingsLaserPulseFrequency laserPulseFrequencyField;

        private SettingsDrillDownFrequency drillDownFrequencyField;
        
        private SettingsLaserPulseDuration laserPulseDurationField;

        private SettingsNoSampleThreshold noSampleThresholdField;
        
        private bool backgroundCorrectionEnabledField;
        
        private SettingsRevALTC2487VRef revALTC2487VRefField;

        /// <remarks/>
        public SettingsSerialNumber serialNumber {
            get {
                return this.serialNumberField;
            }
            set {
                this.serialNumberField = value;
            }
        }
        
        /// <remarks/>
        public SettingsUniqueID uniqueID {
            get {
                return this.uniqueIDField;
            }
            set {
                this.uniqueIDField = value;
            }
        }
        
        /// <remarks/>
        public SettingsLaserCurrent laserCurrent {
            get {
                return this.laserCurrentField;
            }
            set {
                this.laserCurrentField = value;
            }
        }
        
        /// <remarks/>
        public SettingsLaserCurrentConversion laserCurrentConversion {
            get {
                return this.laserCurrentConversionField;
            }
            set {
                this.laserCurrentConversionField = value;
            }
        }
        
        /// <remarks/>
        public SettingsTecSetPoint tecSetPoint {
            get {
                return this.tecSetPointField;
            }
            set {
                this.tecSetPointField = value;
            }
        }
        
        /// <remarks/>
        public SettingsLaserDelay laserDelay {
            get {
                return this.laserDelayField;
            }
            set {
                this.laserDelayField = value;
            }
        }
        
        /// <remarks/>
        public SettingsActiveNamingStandard activeNamingStandard {
            get {
                return this.activeNamingStandardField;
            }
            set {
                this.activeNamingStandardField = value;
            }
        }
        
        /// <remarks/>
        public SettingsIntegrationTime integrationTime {
            get {
                return this.integrationTimeField;
            }
            set {
                this.integrationTimeField = value;
            }
        }
        
        /// <remarks/>
        public SettingsNumAverages numAverages {
            get {
                return this.numAveragesField;
            }
            set {
                this.numAveragesField = value;
            }
        }
        
        /// <remarks/>
        public SettingsDarkCorrection darkCorrection {
            get {
                return this.darkCorrectionField;
            }
            set {
                this.darkCorrectionField = value;
            }
        }
        
        /// <remarks/>
        public SettingsUserTag userTag {
            get {
                return this.userTagField;
            }
            set {
                this.userTagField = value;
            }
        }

        /// <remarks/>
        public SettingsActiveCalFactorGroup activeCalFactorGroup {
            get {
                return this.activeCalFactorGroupField;
            }
            set {
                this.activeCalFactorGroupField = value;
            }
        }

        /// <remarks/>
        public SettingsLaserPulseFrequency laserPulseFrequency {
            get {
                return this.laserPulseFrequencyField;
            }
            set {
                this.laserPulseFrequencyField = value;
            }
        }
        
        /// <remarks/>
        public SettingsDrillDownFrequency drillDownFrequency {
            get {
                return this.drillDownFrequencyField;
            }
            set {
                this.drillDownFrequencyField = value;
            }
        }
        
        /// <remarks/>
        public SettingsLaserPulseDuration laserPulseDuration {
            get {
                return this.laserPulseDurationField;
            }
            set {
                this.laserPulseDurationField = value;
            }
        }

        /// <remarks/>
        public SettingsNoSampleThreshold noSampleThreshold {
            get {
                return this.noSampleThresholdField;
            }
            set {
                this.noSampleThresholdField = value;
            }
        }
        
        /// <remarks/>
        public bool backgroundCorrectionEnabled {
            get {
                return this.backgroundCorrectionEnabledField;
            }
            set {
                this.backgroundCorrectionEnabledField = value;
            }
        }
        
        /// <remarks/>
        public SettingsRevALTC2487VRef revALTC2487VRef {
            get {
                return this.revALTC2487VRefField;
            }
            set {
                this.revALTC2487VRefField = value;
            }
        }
    }
}
#pragma warning restore 1591
