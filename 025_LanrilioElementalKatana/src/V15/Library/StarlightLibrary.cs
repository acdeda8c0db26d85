namespace Lanrilio.Elemental.Katana.V15.Library {
    using System.Xml.Serialization;
    using Lanrilio.Elemental.Katana.V15.Types;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Library")]
    [System.Xml.Serialization.XmlRootAttribute("documentedSingleRule", Namespace="http://www.zaltavio.com/StarlightXML/Library", IsNullable=false)]
    public class DocumentedSingleRule : Lanrilio.Elemental.Katana.V15.Types.SingleRule {
        
        private DocumentedSingleRulePrevious[] previousField;
        
        private string commentField;
        
        private RuleSource sourceField;

        [System.Xml.Serialization.XmlElementAttribute("previous")]
        public DocumentedSingleRulePrevious[] previous {
            get {
                return this.previousField;
            }
            set {
                this.previousField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public RuleSource source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Library")]
    [System.Xml.Serialization.XmlRootAttribute("documentedPseduoRule", Namespace="http://www.zaltavio.com/StarlightXML/Library", IsNullable=false)]
    public class DocumentedPseduoRule : Lanrilio.Elemental.Katana.V15.Types.PseduoRule {
        
        private DocumentedPseduoRulePrevious[] previousField;
        
        private string commentField;
        
        private RuleSource sourceField;

        [System.Xml.Serialization.XmlElementAttribute("previous")]
        public DocumentedPseduoRulePrevious[] previous {
            get {
                return this.previousField;
            }
            set {
                this.previousField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public RuleSource source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GenericMatrix))]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Matrix", Namespace="http://www.zaltavio.com/StarlightXML/Library")]
    [System.Xml.Serialization.XmlRootAttribute("matrix", Namespace="http://www.zaltavio.com/StarlightXML/Library", IsNullable=false)]
    public class Matrix : Lanrilio.Elemental.Katana.V15.Types.Matrix {
        
        private float[] matrixSelectLineField;
        
        private StandardRef[] standardField;
        
        private float startingPrecentField;
        
        public Matrix() {
            this.startingPrecentField = 60F;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("matrixSelectLine")]
        public float[] matrixSelectLine {
            get {
                return this.matrixSelectLineField;
            }
            set {
                this.matrixSelectLineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("standard")]
        public StandardRef[] standard {
            get {
                return this.standardField;
            }
            set {
                this.standardField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(typeof(float), "60")]
        public float startingPrecent {
            get {
                return this.startingPrecentField;
            }
            set {
                this.startingPrecentField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Alloy", Namespace="http://www.zaltavio.com/StarlightXML/Library")]
    public class Alloy : Lanrilio.Elemental.Katana.V15.Types.Alloy {
        
        private AlloyRelatedAlloy[] relatedAlloyField;
        
        private string[] metallurgicalEquationField;
        
        private string[] inLibraryCopyField;
        
        private string displayNameField;
        
        private string originField;
        
        private string displayMatrixField;
        
        private bool inMasterLibraryField;
        
        public Alloy() {
            this.inMasterLibraryField = true;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("relatedAlloy")]
        public AlloyRelatedAlloy[] relatedAlloy {
            get {
                return this.relatedAlloyField;
            }
            set {
                this.relatedAlloyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("metallurgicalEquation", DataType="IDREF")]
        public string[] metallurgicalEquation {
            get {
                return this.metallurgicalEquationField;
            }
            set {
                this.metallurgicalEquationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("inLibraryCopy")]
        public string[] inLibraryCopy {
            get {
                return this.inLibraryCopyField;
            }
            set {
                this.inLibraryCopyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string displayName {
            get {
                return this.displayNameField;
            }
            set {
                this.displayNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string origin {
            get {
                return this.originField;
            }
            set {
                this.originField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string displayMatrix {
            get {
                return this.displayMatrixField;
            }
            set {
                this.displayMatrixField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool inMasterLibrary {
            get {
                return this.inMasterLibraryField;
            }
            set {
                this.inMasterLibraryField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Standard", Namespace="http://www.zaltavio.com/StarlightXML/Library")]
    public class Standard : Lanrilio.Elemental.Katana.V15.Types.Standard {
        
        private Lanrilio.Elemental.Katana.V15.Types.BaseScanEntry[] scanField;

        [System.Xml.Serialization.XmlElementAttribute("scan")]
        public Lanrilio.Elemental.Katana.V15.Types.BaseScanEntry[] scan {
            get {
                return this.scanField;
            }
            set {
                this.scanField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Library")]
    [System.Xml.Serialization.XmlRootAttribute("genericMatrix", Namespace="http://www.zaltavio.com/StarlightXML/Library", IsNullable=false)]
    public class GenericMatrix : Matrix {
        
        private MatrixSelectionTest[] matrixSelectionTestField;
        
        private MatrixSelectionTestElse matrixSelectionTestElseField;

        [System.Xml.Serialization.XmlElementAttribute("matrixSelectionTest")]
        public MatrixSelectionTest[] matrixSelectionTest {
            get {
                return this.matrixSelectionTestField;
            }
            set {
                this.matrixSelectionTestField = value;
            }
        }
        
        public MatrixSelectionTestElse matrixSelectionTestElse {
            get {
                return this.matrixSelectionTestElseField;
            }
            set {
                this.matrixSelectionTestElseField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Library")]
    public class MatrixSelectionTestCondition {
        
        private object itemField;
        
        private Lanrilio.Elemental.Katana.V15.Types.Element elementField;
        
        private MatrixSelectionTestConditionType typeField;
        
        public MatrixSelectionTestCondition() {
            this.typeField = MatrixSelectionTestConditionType.greaterThan;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("testElement", typeof(Lanrilio.Elemental.Katana.V15.Types.Element))]
        [System.Xml.Serialization.XmlElementAttribute("testValue", typeof(float))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public Lanrilio.Elemental.Katana.V15.Types.Element element {
            get {
                return this.elementField;
            }
            set {
                this.elementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(MatrixSelectionTestConditionType.greaterThan)]
        public MatrixSelectionTestConditionType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zaltavio.com/StarlightXML/Library")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Library", IsNullable=false)]
    public class library {
        
        private Lanrilio.Elemental.Katana.V15.Types.ElementInfo[] elementsField;
        
        private Matrix[] linesField;
        
        private Standard[] standardsField;
        
        private string[] libraryCopiesField;
        
        private libraryWavelengthCalibration wavelengthCalibrationField;
        
        private MetallurgicalEquation[] metallurgicalEquationsField;
        
        private Lanrilio.Elemental.Katana.V15.Types.Country[] countriesField;
        
        private NamingStandard[] namingStandardsField;
        
        private Lanrilio.Elemental.Katana.V15.Types.ResultScanEntry[] resultsField;
        
        private Lanrilio.Elemental.Katana.V15.Types.Settings settingsField;
        
        private Lanrilio.Elemental.Katana.V15.Types.UserType[] usersField;
        
        private Lanrilio.Elemental.Katana.V15.Types.CalibrationFactorGroup[] calibrationFactorsField;
        
        private Lanrilio.Elemental.Katana.V15.Types.DataEntryPrompt[] dataEntryField;
        
        private string masterPasswordField;
        
        private string versionField;

        [System.Xml.Serialization.XmlArrayItemAttribute("element", IsNullable=false)]
        public Lanrilio.Elemental.Katana.V15.Types.ElementInfo[] elements {
            get {
                return this.elementsField;
            }
            set {
                this.elementsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("matrix", IsNullable=false)]
        public Matrix[] lines {
            get {
                return this.linesField;
            }
            set {
                this.linesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("standard", IsNullable=false)]
        public Standard[] standards {
            get {
                return this.standardsField;
            }
            set {
                this.standardsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("libraryCopy", IsNullable=false)]
        public string[] libraryCopies {
            get {
                return this.libraryCopiesField;
            }
            set {
                this.libraryCopiesField = value;
            }
        }
        
        public libraryWavelengthCalibration wavelengthCalibration {
            get {
                return this.wavelengthCalibrationField;
            }
            set {
                this.wavelengthCalibrationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("metallurgicalEquation", IsNullable=false)]
        public MetallurgicalEquation[] metallurgicalEquations {
            get {
                return this.metallurgicalEquationsField;
            }
            set {
                this.metallurgicalEquationsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("country", IsNullable=false)]
        public Lanrilio.Elemental.Katana.V15.Types.Country[] countries {
            get {
                return this.countriesField;
            }
            set {
                this.countriesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("namingStandard", IsNullable=false)]
        public NamingStandard[] namingStandards {
            get {
                return this.namingStandardsField;
            }
            set {
                this.namingStandardsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("result", IsNullable=false)]
        public Lanrilio.Elemental.Katana.V15.Types.ResultScanEntry[] results {
            get {
                return this.resultsField;
            }
            set {
                this.resultsField = value;
            }
        }
        
        public Lanrilio.Elemental.Katana.V15.Types.Settings settings {
            get {
                return this.settingsField;
            }
            set {
                this.settingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("type", IsNullable=false)]
        public Lanrilio.Elemental.Katana.V15.Types.UserType[] users {
            get {
                return this.usersField;
            }
            set {
                this.usersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("calFactorGroup", Namespace="http://www.zaltavio.com/StarlightXML/Types", IsNullable=false)]
        public Lanrilio.Elemental.Katana.V15.Types.CalibrationFactorGroup[] calibrationFactors {
            get {
                return this.calibrationFactorsField;
            }
            set {
                this.calibrationFactorsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("prompt", Namespace="http://www.zaltavio.com/StarlightXML/Types", IsNullable=false)]
        public Lanrilio.Elemental.Katana.V15.Types.DataEntryPrompt[] dataEntry {
            get {
                return this.dataEntryField;
            }
            set {
                this.dataEntryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string masterPassword {
            get {
                return this.masterPasswordField;
            }
            set {
                this.masterPasswordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zaltavio.com/StarlightXML/Library")]
    public class libraryWavelengthCalibration {
        
        private Lanrilio.Elemental.Katana.V15.Types.WavelengthShift[] wavelengthField;
        
        private Lanrilio.Elemental.Katana.V15.Types.WaveCalScanEntry[] scanField;
        
        private string spectrometerField;
        
        private float minTemperatureField;
        
        private bool minTemperatureFieldSpecified;
        
        private float maxTemperatureField;
        
        private bool maxTemperatureFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute("wavelength")]
        public Lanrilio.Elemental.Katana.V15.Types.WavelengthShift[] wavelength {
            get {
                return this.wavelengthField;
            }
            set {
                this.wavelengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("scan")]
        public Lanrilio.Elemental.Katana.V15.Types.WaveCalScanEntry[] scan {
            get {
                return this.scanField;
            }
            set {
                this.scanField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string spectrometer {
            get {
                return this.spectrometerField;
            }
            set {
                this.spectrometerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float minTemperature {
            get {
                return this.minTemperatureField;
            }
            set {
                this.minTemperatureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minTemperatureSpecified {
            get {
                return this.minTemperatureFieldSpecified;
            }
            set {
                this.minTemperatureFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float maxTemperature {
            get {
                return this.maxTemperatureField;
            }
            set {
                this.maxTemperatureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxTemperatureSpecified {
            get {
                return this.maxTemperatureFieldSpecified;
            }
            set {
                this.maxTemperatureFieldSpecified = value;
            }
        }
    }
}
