namespace Lanrilio.Elemental.Katana.V16.Types
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Types")]
    public class Country
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Types")]
    public class MatrixBase
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Types")]
    public class Matrix : MatrixBase
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Types")]
    public class NamingStandard
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Types")]
    public class WavelengthShift
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Types")]
    public class CalibrationFactorGroup
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Types")]
    public class ElementInfo
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Types")]
    public class Standard
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Types")]
    public class Rule
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Types")]
    public class SingleRule : Rule
    {
        private float[] itemsField;
        private ItemsChoiceType[] itemsElementNameField;
        private Element elementField;

        [System.Xml.Serialization.XmlElementAttribute("maximum", typeof(float))]
        [System.Xml.Serialization.XmlElementAttribute("minimum", typeof(float))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public float[] Items
        {
            get => this.itemsField;
            set => this.itemsField = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType[] ItemsElementName
        {
            get => this.itemsElementNameField;
            set => this.itemsElementNameField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public Element element
        {
            get => this.elementField;
            set => this.elementField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Types")]
    public class DataEntryResponse
    {
        private string promptField;
        private string valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string prompt
        {
            get => this.promptField;
            set => this.promptField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Types")]
    public class DataEntryPrompt
    {
        private string promptField;
        private DataEntryType typeField;
        private bool enabledField;

        public DataEntryPrompt()
        {
            this.enabledField = true;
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
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool enabled
        {
            get => this.enabledField;
            set => this.enabledField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Types")]
    public class PixelRange
    {
        private string minField;
        private string maxField;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="nonNegativeInteger")]
        public string min
        {
            get => this.minField;
            set => this.minField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="nonNegativeInteger")]
        public string max
        {
            get => this.maxField;
            set => this.maxField = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zaltavio.com/StarlightXML/Types")]
    public enum Element
    {
        H,
        He,
        Li,
        Be,
        B,
        C,
        N,
        O,
        F,
        Ne,
        Na,
        Mg,
        Al,
        Si,
        P,
        S,
        Cl,
        Ar,
        K,
        Ca,
        Sc,
        Ti,
        V,
        Cr,
        Mn,
        Fe,
        Co,
        Ni,
        Cu,
        Zn,
        Ga,
        Ge,
        As,
        Se,
        Br,
        Kr,
        Rb,
        Sr,
        Y,
        Zr,
        Nb,
        Mo,
        Tc,
        Ru,
        Rh,
        Pd,
        Ag,
        Cd,
        In,
        Sn,
        Sb,
        Te,
        I,
        Xe,
        Cs,
        Ba,
        La,
        Ce,
        Pr,
        Nd,
        Pm,
        Sm,
        Eu,
        Gd,
        Tb,
        Dy,
        Ho,
        Er,
        Tm,
        Yb,
        Lu,
        Hf,
        Ta,
        W,
        Re,
        Os,
        Ir,
        Pt,
        Au,
        Hg,
        Tl,
        Pb,
        Bi,
        Po,
        At,
        Rn,
        Fr,
        Ra,
        Ac,
        Th,
        Pa,
        U,
        Np,
        Pu,
        Am,
        Cm,
        Bk,
        Cf,
        Es,
        Fm,
        Md,
        No,
        Lr,
        Rf,
        Db,
        Sg,
        Bh,
        Hs,
        Mt,
        Ds,
        Rg,
        Cn,
        Nh,
        Fl,
        Mc,
        Lv,
        Ts,
        Og,
    }
}
