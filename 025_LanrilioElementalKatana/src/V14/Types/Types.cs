using System;
using System.Xml.Serialization;

namespace Lanrilio.Elemental.Katana.V14.Types
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.zaltavio.com/StarlightXML/Types")]
    public class Settings
    {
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

        public float laserCurrent
        {
            get
            {
                return this.laserCurrentField;
            }
            set
            {
                this.laserCurrentField = value;
            }
        }

        public float laserCurrentConversion
        {
            get
            {
                return this.laserCurrentConversionField;
            }
            set
            {
                this.laserCurrentConversionField = value;
            }
        }

        public float tecSetPoint
        {
            get
            {
                return this.tecSetPointField;
            }
            set
            {
                this.tecSetPointField = value;
            }
        }

        public float laserDelay
        {
            get
            {
                return this.laserDelayField;
            }
            set
            {
                this.laserDelayField = value;
            }
        }

        public string activeNamingStandard
        {
            get
            {
                return this.activeNamingStandardField;
            }
            set
            {
                this.activeNamingStandardField = value;
            }
        }

        public float integrationTime
        {
            get
            {
                return this.integrationTimeField;
            }
            set
            {
                this.integrationTimeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "nonNegativeInteger")]
        public string numAverages
        {
            get
            {
                return this.numAveragesField;
            }
            set
            {
                this.numAveragesField = value;
            }
        }

        public bool darkCorrection
        {
            get
            {
                return this.darkCorrectionField;
            }
            set
            {
                this.darkCorrectionField = value;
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

        public string activeCalFactorGroup
        {
            get
            {
                return this.activeCalFactorGroupField;
            }
            set
            {
                this.activeCalFactorGroupField = value;
            }
        }

        public float laserPulseFrequency
        {
            get
            {
                return this.laserPulseFrequencyField;
            }
            set
            {
                this.laserPulseFrequencyField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool laserPulseFrequencySpecified
        {
            get
            {
                return this.laserPulseFrequencyFieldSpecified;
            }
            set
            {
                this.laserPulseFrequencyFieldSpecified = value;
            }
        }

        public float drillDownFrequency
        {
            get
            {
                return this.drillDownFrequencyField;
            }
            set
            {
                this.drillDownFrequencyField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool drillDownFrequencySpecified
        {
            get
            {
                return this.drillDownFrequencyFieldSpecified;
            }
            set
            {
                this.drillDownFrequencyFieldSpecified = value;
            }
        }

        public float laserPulseDuration
        {
            get
            {
                return this.laserPulseDurationField;
            }
            set
            {
                this.laserPulseDurationField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool laserPulseDurationSpecified
        {
            get
            {
                return this.laserPulseDurationFieldSpecified;
            }
            set
            {
                this.laserPulseDurationFieldSpecified = value;
            }
        }

        public float noSampleThreshold
        {
            get
            {
                return this.noSampleThresholdField;
            }
            set
            {
                this.noSampleThresholdField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool noSampleThresholdSpecified
        {
            get
            {
                return this.noSampleThresholdFieldSpecified;
            }
            set
            {
                this.noSampleThresholdFieldSpecified = value;
            }
        }

        public bool backgroundCorrectionEnabled
        {
            get
            {
                return this.backgroundCorrectionEnabledField;
            }
            set
            {
                this.backgroundCorrectionEnabledField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool backgroundCorrectionEnabledSpecified
        {
            get
            {
                return this.backgroundCorrectionEnabledFieldSpecified;
            }
            set
            {
                this.backgroundCorrectionEnabledFieldSpecified = value;
            }
        }

        public float revALTC2487VRef
        {
            get
            {
                return this.revALTC2487VRefField;
            }
            set
            {
                this.revALTC2487VRefField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool revALTC2487VRefSpecified
        {
            get
            {
                return this.revALTC2487VRefFieldSpecified;
            }
            set
            {
                this.revALTC2487VRefFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.zaltavio.com/StarlightXML/Types")]
    public class DataEntryPrompt
    {
        private DataEntryValue[] responseField;

        private string promptField;

        private Lanrilio.Elemental.Katana.V14.Types.DataEntryType typeField;

        private bool enabledField;

        private bool requiredField;

        private bool deleteableField;

        public DataEntryPrompt()
        {
            this.enabledField = true;
            this.requiredField = false;
            this.deleteableField = false;
        }

        [System.Xml.Serialization.XmlElementAttribute("response")]
        public DataEntryValue[] response
        {
            get
            {
                return this.responseField;
            }
            set
            {
                this.responseField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string prompt
        {
            get
            {
                return this.promptField;
            }
            set
            {
                this.promptField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public Lanrilio.Elemental.Katana.V14.Types.DataEntryType type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool enabled
        {
            get
            {
                return this.enabledField;
            }
            set
            {
                this.enabledField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool required
        {
            get
            {
                return this.requiredField;
            }
            set
            {
                this.requiredField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool deleteable
        {
            get
            {
                return this.deleteableField;
            }
            set
            {
                this.deleteableField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.zaltavio.com/StarlightXML/Types")]
    public class WirelessAP
    {
        private string ssidField;

        private float signalField;

        private string securityField;

        private string knownField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ssid
        {
            get
            {
                return this.ssidField;
            }
            set
            {
                this.ssidField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float signal
        {
            get
            {
                return this.signalField;
            }
            set
            {
                this.signalField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string security
        {
            get
            {
                return this.securityField;
            }
            set
            {
                this.securityField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string known
        {
            get
            {
                return this.knownField;
            }
            set
            {
                this.knownField = value;
            }
        }
    }


}
