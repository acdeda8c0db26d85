namespace Lanrilio.Elemental.Katana.V152.Result
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Result")]
    public class Header
    {
        private DataEntryResponse1[] dataEntryField;
        private Environment environmentField;
        private Laser laserField;
        private Spectrometer spectrometerField;

        [System.Xml.Serialization.XmlElementAttribute("dataEntry")]
        public DataEntryResponse1[] dataEntry
        {
            get => this.dataEntryField;
            set => this.dataEntryField = value;
        }

        public Environment environment
        {
            get => this.environmentField;
            set => this.environmentField = value;
        }

        public Laser laser
        {
            get => this.laserField;
            set => this.laserField = value;
        }

        public Spectrometer spectrometer
        {
            get => this.spectrometerField;
            set => this.spectrometerField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Result")]
    public class Results
    {
        private string selectedMatrixField;
        private ResultsComposition[] compositionField;
        private AlloyMatch[] alloyMatchesField;

        public string selectedMatrix
        {
            get => this.selectedMatrixField;
            set => this.selectedMatrixField = value;
        }

        [System.Xml.Serialization.XmlElementAttribute("composition")]
        public ResultsComposition[] composition
        {
            get => this.compositionField;
            set => this.compositionField = value;
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("alloyMatch", IsNullable=false)]
        public AlloyMatch[] alloyMatches
        {
            get => this.alloyMatchesField;
            set => this.alloyMatchesField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Result")]
    public class ResultsComposition
    {
        private Component[] componentField;

        [System.Xml.Serialization.XmlElementAttribute("component")]
        public Component[] component
        {
            get => this.componentField;
            set => this.componentField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Result")]
    public class AlloyMatch
    {
        private Alloy alloyField;
        private float matchQualityField;

        public Alloy alloy
        {
            get => this.alloyField;
            set => this.alloyField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float matchQuality
        {
            get => this.matchQualityField;
            set => this.matchQualityField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Result")]
    public class Component
    {
        private ComponentRatio ratioField;
        private Types.Element elementField;
        private float centerField;
        private float minimumField;
        private float maximumField;
        private bool nonDetectField;
        private float startWavelengthField;
        private float stopWavelengthField;
        private float intensityField;

        public Component()
        {
            this.nonDetectField = false;
        }

        public ComponentRatio ratio
        {
            get => this.ratioField;
            set => this.ratioField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public Types.Element element
        {
            get => this.elementField;
            set => this.elementField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float center
        {
            get => this.centerField;
            set => this.centerField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float minimum
        {
            get => this.minimumField;
            set => this.minimumField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float maximum
        {
            get => this.maximumField;
            set => this.maximumField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool nonDetect
        {
            get => this.nonDetectField;
            set => this.nonDetectField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float startWavelength
        {
            get => this.startWavelengthField;
            set => this.startWavelengthField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float stopWavelength
        {
            get => this.stopWavelengthField;
            set => this.stopWavelengthField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float intensity
        {
            get => this.intensityField;
            set => this.intensityField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Result")]
    public class ComponentRatio
    {
        private float errorField;
        private float valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float error
        {
            get => this.errorField;
            set => this.errorField = value;
        }

        [System.Xml.Serialization.XmlTextAttribute()]
        public float Value
        {
            get => this.valueField;
            set => this.valueField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Result")]
    public class DataEntryResponse1
    {
        private string promptField;
        private Types.DataEntryType typeField;
        private string valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string prompt
        {
            get => this.promptField;
            set => this.promptField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public Types.DataEntryType type
        {
            get => this.typeField;
            set => this.typeField = value;
        }

        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value
        {
            get => this.valueField;
            set => this.valueField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Result")]
    public class SingleAxisData
    {
        private SingleAxisPixel[] pixelField;

        [System.Xml.Serialization.XmlElementAttribute("pixel")]
        public SingleAxisPixel[] pixel
        {
            get => this.pixelField;
            set => this.pixelField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Result")]
    public class Data
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Result")]
    public class MeasurementSettings
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Result")]
    public class Spectrometer
    {
        private string serialField;
        private Detector detectorField;
        private SpectrometerSettings settingsField;
        private WavelengthCalibration wavelengthCalibrationField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string serial
        {
            get => this.serialField;
            set => this.serialField = value;
        }

        public Detector detector
        {
            get => this.detectorField;
            set => this.detectorField = value;
        }

        public SpectrometerSettings settings
        {
            get => this.settingsField;
            set => this.settingsField = value;
        }

        public WavelengthCalibration wavelengthCalibration
        {
            get => this.wavelengthCalibrationField;
            set => this.wavelengthCalibrationField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Result")]
    public class Detector
    {
        private string pixelsField;
        private string typeField;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="nonNegativeInteger")]
        public string pixels
        {
            get => this.pixelsField;
            set => this.pixelsField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type
        {
            get => this.typeField;
            set => this.typeField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Result")]
    public class SpectrometerSettings
    {
        private string adcBitsField;
        private string integrationDelayField;
        private float integrationTimeField;
        private string numAveragesField;
        private bool prescanEnabledField;
        private bool saturationDetectionEnabledField;
        private Types.PixelRange rangeField;
        private DarkCorrection darkCorrectionField;
        private Smoothing smoothingField;

        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string adcBits
        {
            get => this.adcBitsField;
            set => this.adcBitsField = value;
        }

        public string integrationDelay
        {
            get => this.integrationDelayField;
            set => this.integrationDelayField = value;
        }

        public float integrationTime
        {
            get => this.integrationTimeField;
            set => this.integrationTimeField = value;
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string numAverages
        {
            get => this.numAveragesField;
            set => this.numAveragesField = value;
        }

        public bool prescanEnabled
        {
            get => this.prescanEnabledField;
            set => this.prescanEnabledField = value;
        }

        public bool saturationDetectionEnabled
        {
            get => this.saturationDetectionEnabledField;
            set => this.saturationDetectionEnabledField = value;
        }

        public Types.PixelRange range
        {
            get => this.rangeField;
            set => this.rangeField = value;
        }

        public DarkCorrection darkCorrection
        {
            get => this.darkCorrectionField;
            set => this.darkCorrectionField = value;
        }

        public Smoothing smoothing
        {
            get => this.smoothingField;
            set => this.smoothingField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Result")]
    public class DarkCorrection
    {
        private string percentField;
        private bool valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string percent
        {
            get => this.percentField;
            set => this.percentField = value;
        }

        [System.Xml.Serialization.XmlTextAttribute()]
        public bool Value
        {
            get => this.valueField;
            set => this.valueField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Result")]
    public class Smoothing
    {
        private string typeField;
        private string pixelsField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type
        {
            get => this.typeField;
            set => this.typeField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="nonNegativeInteger")]
        public string pixels
        {
            get => this.pixelsField;
            set => this.pixelsField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Result")]
    public class WavelengthCalibration
    {
        private Coefficient[] coefficientsField;
        private float correlationField;
        private bool correlationSpecifiedField;
        private float stdDevField;
        private bool stdDevSpecifiedField;

        [System.Xml.Serialization.XmlElementAttribute("coefficient")]
        public Coefficient[] coefficients
        {
            get => this.coefficientsField;
            set => this.coefficientsField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float correlation
        {
            get => this.correlationField;
            set => this.correlationField = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool correlationSpecified
        {
            get => this.correlationSpecifiedField;
            set => this.correlationSpecifiedField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float stdDev
        {
            get => this.stdDevField;
            set => this.stdDevField = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stdDevSpecified
        {
            get => this.stdDevSpecifiedField;
            set => this.stdDevSpecifiedField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Result")]
    public class Coefficient
    {
        private double valueField;

        [System.Xml.Serialization.XmlTextAttribute()]
        public double Value
        {
            get => this.valueField;
            set => this.valueField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Result")]
    public class Alloy
    {
        private Types.SingleRule[] itemsField;
        private string nameField;
        private string displayNameField;
        private string matrixField;
        private string namingStandardField;

        [System.Xml.Serialization.XmlElementAttribute("singleRule", typeof(Types.SingleRule))]
        public Types.SingleRule[] Items
        {
            get => this.itemsField;
            set => this.itemsField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name
        {
            get => this.nameField;
            set => this.nameField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string displayName
        {
            get => this.displayNameField;
            set => this.displayNameField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string matrix
        {
            get => this.matrixField;
            set => this.matrixField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string namingStandard
        {
            get => this.namingStandardField;
            set => this.namingStandardField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Result")]
    public class Environment
    {
        private float tecTemperatureField;
        private float tecCurrentField;
        private float ambientLaserCenterTemperatureField;
        private float ambientLaserEdgeTemperatureField;
        private float spectrometerTemperatureField;
        private float upwardTemperatureField;
        private float spectrometerInternalTemperatureField;
        private bool spectrometerInternalTemperatureSpecifiedField;

        public float tecTemperature
        {
            get => this.tecTemperatureField;
            set => this.tecTemperatureField = value;
        }

        public float tecCurrent
        {
            get => this.tecCurrentField;
            set => this.tecCurrentField = value;
        }

        public float ambientLaserCenterTemperature
        {
            get => this.ambientLaserCenterTemperatureField;
            set => this.ambientLaserCenterTemperatureField = value;
        }

        public float ambientLaserEdgeTemperature
        {
            get => this.ambientLaserEdgeTemperatureField;
            set => this.ambientLaserEdgeTemperatureField = value;
        }

        public float spectrometerTemperature
        {
            get => this.spectrometerTemperatureField;
            set => this.spectrometerTemperatureField = value;
        }

        public float upwardTemperature
        {
            get => this.upwardTemperatureField;
            set => this.upwardTemperatureField = value;
        }

        public float spectrometerInternalTemperature
        {
            get => this.spectrometerInternalTemperatureField;
            set => this.spectrometerInternalTemperatureField = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool spectrometerInternalTemperatureSpecified
        {
            get => this.spectrometerInternalTemperatureSpecifiedField;
            set => this.spectrometerInternalTemperatureSpecifiedField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Result")]
    public class Laser
    {
        private LaserDrillDown drillDownField;
        private bool drillDownSpecifiedField;
        private float pumpPulseDurationField;
        private float pulseFrequencyField;
        private float currentField;

        public LaserDrillDown drillDown
        {
            get => this.drillDownField;
            set => this.drillDownField = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool drillDownSpecified
        {
            get => this.drillDownSpecifiedField;
            set => this.drillDownSpecifiedField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float pumpPulseDuration
        {
            get => this.pumpPulseDurationField;
            set => this.pumpPulseDurationField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float pulseFrequency
        {
            get => this.pulseFrequencyField;
            set => this.pulseFrequencyField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float current
        {
            get => this.currentField;
            set => this.currentField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Result")]
    public class SingleAxisPixel
    {
        private float origField;
        private bool origSpecifiedField;
        private float darkField;
        private bool darkSpecifiedField;
        private float corrField;
        private bool corrSpecifiedField;
        private float waveField;

        public float orig
        {
            get => this.origField;
            set => this.origField = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool origSpecified
        {
            get => this.origSpecifiedField;
            set => this.origSpecifiedField = value;
        }

        public float dark
        {
            get => this.darkField;
            set => this.darkField = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool darkSpecified
        {
            get => this.darkSpecifiedField;
            set => this.darkSpecifiedField = value;
        }

        public float corr
        {
            get => this.corrField;
            set => this.corrField = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool corrSpecified
        {
            get => this.corrSpecifiedField;
            set => this.corrSpecifiedField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float wave
        {
            get => this.waveField;
            set => this.waveField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Result")]
    public enum LaserDrillDown
    {
        None,
        Default,
        Light,
        Medium,
        Heavy,
    }
}
