using System;
using System.ComponentModel;

namespace Lanrilio.Elemental.Katana.V15.Types
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.zaltavio.com/StarlightXML/Types")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CalCert.AnalyteLine))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AnalyteLine))]
    public class ReferenceLine
    {

        private float wavelengthField;

        private float integrationStartField;

        private bool integrationStartFieldSpecified;

        private float integrationEndField;

        private bool integrationEndFieldSpecified;

        public float wavelength
        {
            get => this.wavelengthField;
            set => this.wavelengthField = value;
        }

        public float integrationStart
        {
            get => this.integrationStartField;
            set => this.integrationStartField = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool integrationStartSpecified
        {
            get => this.integrationStartFieldSpecified;
            set => this.integrationStartFieldSpecified = value;
        }

        public float integrationEnd
        {
            get => this.integrationEndField;
            set => this.integrationEndField = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool integrationEndSpecified
        {
            get => this.integrationEndFieldSpecified;
            set => this.integrationEndFieldSpecified = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.zaltavio.com/StarlightXML/Types")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Library.GenericMatrix))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Library.Matrix))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Socket.Matrix))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Matrix))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CalCert.Matrix))]
    public class MatrixBase
    {

        private ReferenceLine referenceLineField;

        private string nameField;

        private string abbreviationField;

        private Element elementField;

        private bool isDisplayableField;

        public MatrixBase() => this.isDisplayableField = true;

        public ReferenceLine referenceLine
        {
            get => this.referenceLineField;
            set => this.referenceLineField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name
        {
            get => this.nameField;
            set => this.nameField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string abbreviation
        {
            get => this.abbreviationField;
            set => this.abbreviationField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public Element element
        {
            get => this.elementField;
            set => this.elementField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DefaultValue(true)]
        public bool isDisplayable
        {
            get => this.isDisplayableField;
            set => this.isDisplayableField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.zaltavio.com/StarlightXML/Types")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Library.Alloy))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Result.Alloy))]
    public class Alloy
    {

        private string[] synonymField;

        private Rule[] itemsField;

        private ExactComponent[] componentField;

        private string nameField;

        [System.Xml.Serialization.XmlElementAttribute("synonym")]
        public string[] synonym
        {
            get => this.synonymField;
            set => this.synonymField = value;
        }

        [System.Xml.Serialization.XmlElementAttribute("pseduoRule", typeof(PseduoRule))]
        [System.Xml.Serialization.XmlElementAttribute("rule", typeof(Rule))]
        [System.Xml.Serialization.XmlElementAttribute("singleRule", typeof(SingleRule))]
        public Rule[] Items
        {
            get => this.itemsField;
            set => this.itemsField = value;
        }

        [System.Xml.Serialization.XmlElementAttribute("component")]
        public ExactComponent[] component
        {
            get => this.componentField;
            set => this.componentField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name
        {
            get => this.nameField;
            set => this.nameField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.zaltavio.com/StarlightXML/Types")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Library.Standard))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CalCert.Standard))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Socket.Standard))]
    public class Standard
    {

        private ExactComponent[] componentField;

        private string barcodeField;

        private string gradeField;

        private string nameField;

        [System.Xml.Serialization.XmlElementAttribute("component")]
        public ExactComponent[] component
        {
            get => this.componentField;
            set => this.componentField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string barcode
        {
            get => this.barcodeField;
            set => this.barcodeField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string grade
        {
            get => this.gradeField;
            set => this.gradeField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name
        {
            get => this.nameField;
            set => this.nameField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.zaltavio.com/StarlightXML/Types")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Socket.WaveCalScanEntry))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Socket.StdScanEntry))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Socket.BaseScanEntry))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ResultScanEntry))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Socket.ResultScanEntry))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WaveCalScanEntry))]
    public class BaseScanEntry
    {

        private string filenameField;

        private string fileIndexField;

        private System.DateTime scanTimeField;

        private string userField;

        private bool archivedField;

        public BaseScanEntry() => this.archivedField = false;

        public string filename
        {
            get => this.filenameField;
            set => this.filenameField = value;
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "nonNegativeInteger")]
        public string fileIndex
        {
            get => this.fileIndexField;
            set => this.fileIndexField = value;
        }

        public System.DateTime scanTime
        {
            get => this.scanTimeField;
            set => this.scanTimeField = value;
        }

        public string user
        {
            get => this.userField;
            set => this.userField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DefaultValue(false)]
        public bool archived
        {
            get => this.archivedField;
            set => this.archivedField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.zaltavio.com/StarlightXML/Types")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Socket.ResultScanEntry))]
    public class ResultScanEntry : BaseScanEntry
    {

        private string matrixField;

        private float topMatchQualityField;

        private bool topMatchQualityFieldSpecified;

        private string topMatchField;

        private string sampleIDField;

        public string matrix
        {
            get => this.matrixField;
            set => this.matrixField = value;
        }

        public float topMatchQuality
        {
            get => this.topMatchQualityField;
            set => this.topMatchQualityField = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool topMatchQualitySpecified
        {
            get => this.topMatchQualityFieldSpecified;
            set => this.topMatchQualityFieldSpecified = value;
        }

        public string topMatch
        {
            get => this.topMatchField;
            set => this.topMatchField = value;
        }

        public string sampleID
        {
            get => this.sampleIDField;
            set => this.sampleIDField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.zaltavio.com/StarlightXML/Types")]
    public class ElementInfo
    {

        private string nameField;

        private float atomicWeightField;

        private string groupField;

        private string periodField;

        private ElementInfoCategory categoryField;

        private string atomicNumberField;

        private Element symbolField;

        public string name
        {
            get => this.nameField;
            set => this.nameField = value;
        }

        public float atomicWeight
        {
            get => this.atomicWeightField;
            set => this.atomicWeightField = value;
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "positiveInteger")]
        public string group
        {
            get => this.groupField;
            set => this.groupField = value;
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "positiveInteger")]
        public string period
        {
            get => this.periodField;
            set => this.periodField = value;
        }

        public ElementInfoCategory category
        {
            get => this.categoryField;
            set => this.categoryField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "positiveInteger")]
        public string atomicNumber
        {
            get => this.atomicNumberField;
            set => this.atomicNumberField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public Element symbol
        {
            get => this.symbolField;
            set => this.symbolField = value;
        }
    }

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
            get => this.laserCurrentField;
            set => this.laserCurrentField = value;
        }

        public float laserCurrentConversion
        {
            get => this.laserCurrentConversionField;
            set => this.laserCurrentConversionField = value;
        }

        public float tecSetPoint
        {
            get => this.tecSetPointField;
            set => this.tecSetPointField = value;
        }

        public float laserDelay
        {
            get => this.laserDelayField;
            set => this.laserDelayField = value;
        }

        public string activeNamingStandard
        {
            get => this.activeNamingStandardField;
            set => this.activeNamingStandardField = value;
        }

        public float integrationTime
        {
            get => this.integrationTimeField;
            set => this.integrationTimeField = value;
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "nonNegativeInteger")]
        public string numAverages
        {
            get => this.numAveragesField;
            set => this.numAveragesField = value;
        }

        public bool darkCorrection
        {
            get => this.darkCorrectionField;
            set => this.darkCorrectionField = value;
        }

        public string userTag
        {
            get => this.userTagField;
            set => this.userTagField = value;
        }

        public string activeCalFactorGroup
        {
            get => this.activeCalFactorGroupField;
            set => this.activeCalFactorGroupField = value;
        }

        public float laserPulseFrequency
        {
            get => this.laserPulseFrequencyField;
            set => this.laserPulseFrequencyField = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool laserPulseFrequencySpecified
        {
            get => this.laserPulseFrequencyFieldSpecified;
            set => this.laserPulseFrequencyFieldSpecified = value;
        }

        public float drillDownFrequency
        {
            get => this.drillDownFrequencyField;
            set => this.drillDownFrequencyField = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool drillDownFrequencySpecified
        {
            get => this.drillDownFrequencyFieldSpecified;
            set => this.drillDownFrequencyFieldSpecified = value;
        }

        public float laserPulseDuration
        {
            get => this.laserPulseDurationField;
            set => this.laserPulseDurationField = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool laserPulseDurationSpecified
        {
            get => this.laserPulseDurationFieldSpecified;
            set => this.laserPulseDurationFieldSpecified = value;
        }

        public float noSampleThreshold
        {
            get => this.noSampleThresholdField;
            set => this.noSampleThresholdField = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool noSampleThresholdSpecified
        {
            get => this.noSampleThresholdFieldSpecified;
            set => this.noSampleThresholdFieldSpecified = value;
        }

        public bool backgroundCorrectionEnabled
        {
            get => this.backgroundCorrectionEnabledField;
            set => this.backgroundCorrectionEnabledField = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool backgroundCorrectionEnabledSpecified
        {
            get => this.backgroundCorrectionEnabledFieldSpecified;
            set => this.backgroundCorrectionEnabledFieldSpecified = value;
        }

        public float revALTC2487VRef
        {
            get => this.revALTC2487VRefField;
            set => this.revALTC2487VRefField = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool revALTC2487VRefSpecified
        {
            get => this.revALTC2487VRefFieldSpecified;
            set => this.revALTC2487VRefFieldSpecified = value;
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

        private DataEntryType typeField;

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
            get => this.responseField;
            set => this.responseField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string prompt
        {
            get => this.promptField;
            set => this.promptField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DataEntryType type
        {
            get => this.typeField;
            set => this.typeField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DefaultValue(true)]
        public bool enabled
        {
            get => this.enabledField;
            set => this.enabledField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DefaultValue(false)]
        public bool required
        {
            get => this.requiredField;
            set => this.requiredField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DefaultValue(false)]
        public bool deleteable
        {
            get => this.deleteableField;
            set => this.deleteableField = value;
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
            get => this.ssidField;
            set => this.ssidField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float signal
        {
            get => this.signalField;
            set => this.signalField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string security
        {
            get => this.securityField;
            set => this.securityField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string known
        {
            get => this.knownField;
            set => this.knownField = value;
        }
    }
}
