using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Lanrilio.Elemental.Generalized;
using NLog;

namespace Lanrilio.Elemental.Materials {

    /// <summary>
    /// Represents named material constisting of a base matrix partially substituted by the Remainder element.
    /// </summary>
    [Serializable]
    [KnownType(typeof(Element))]
    [KnownType(typeof(MaterialName))]
    [KnownType(typeof(List<MaterialName>))]
    [KnownType(typeof(List<string>))]
    [KnownType(typeof(ElementRangeSpecification))]
    [KnownType(typeof(CurveAdjustedElementRangeSpecification))]
    [KnownType(typeof(List<IElementRangeSpecification>))]
    public class Material : ISerializable, IBaseRemainderMaterial, IMaterial {

        //-------------------- Class Logger ------------------------------------
        private static Logger logger = LogManager.GetCurrentClassLogger();
        //----------------------------------------------------------------------

        //-------------------- Constructors ------------------------------------

        public Material() {
            Base = null;
            Remainder = null;
            Names = new List<MaterialName>();
            Norms = new List<string>();
            ElementRangeSpecifications = new List<IElementRangeSpecification>();
            ParentLibrary = null;

            TrampLimit = 0;
            TrampLimitUnit = Unit.PPM;
        }

        public Material(SerializationInfo info, StreamingContext context) : this() {
            try {
                SerializationInfoEnumerator infoEnumerator = info.GetEnumerator();
                while (infoEnumerator.MoveNext()) {
                    SerializationEntry entry = infoEnumerator.Current;

                    switch (entry.Name) {
                        case "Country":
                            Country = (string)entry.Value;
                            break;
                        case "Base":
                            Base = (Element)entry.Value;
                            break;
                        case "Remainder":
                            Remainder = (Element)entry.Value;
                            break;
                        case "Names":
                            Names = (List<MaterialName>)entry.Value;
                            break;
                        case "Norms":
                            Norms = (List<string>)entry.Value;
                            break;
                        case "ElementRangeSpecifications":
                            ElementRangeSpecifications = (List<IElementRangeSpecification>)entry.Value;
                            break;
                        case "TrampLimit":
                            TrampLimit = (float)entry.Value;
                            break;
                        case "TrampLimitUnit":
                            TrampLimitUnit = (Unit)entry.Value;
                            break;
                        default:
                            logger.Warn("Found unexpected SerializationEntry '" + entry.Name + "' with value '" + entry.Value.ToString() + " in material deserialization.");
                            break;
                    }
                }
            } catch (Exception e) {
                logger.Error(e, "Error deserializing material.");
                throw new SerializationException("Error deserializing material.", e);
            }
        }

        //-------------------- Accessors and Mutators --------------------------

        /// <summary>
        /// Returns the first name of the material or
        /// "UNNAMED MATERIAL" if there is no name.
        /// </summary>
        public string Name { get => Names?.FirstOrDefault()?.Name ?? "UNNAMED MATERIAL"; }

        /// <summary>
        /// List of MaterialName objects for this material.
        /// </summary>
        public List<MaterialName> Names { get; protected set; }


        /// <summary>
        /// Gets an enumerable list of norm names (typically standard references for this material)
        /// </summary>
        public List<string> Norms { get; protected set; }

        /// <summary>
        /// Gets or sets the base for the material. Returns null if no base is found
        /// </summary>
        public Element Base { get; set; }

        /// <summary>
        /// Gets or set the remainder element for material. Returns null if no
        /// remainder is found.
        /// </summary>
        public Element Remainder { get; set; }

        /// <summary>
        /// Returns true if this material has a Base element and Base is not null.
        /// </summary>
        public bool HasBase => Base != null;

        /// <summary>
        /// Returns true if this material has a Remainder element and Remainder is
        /// not null.
        /// </summary>
        public bool HasRemainder => Remainder != null;

        /// <summary>
        /// Gets or sets the country description of this material.
        /// </summary>
        public string Country { get; set; }

        public MaterialLibrary ParentLibrary { get; set; }

        /// <summary>
        /// Gets or sets the TRAMP limit value for the material.
        /// </summary>
        public float TrampLimit { get; set; }

        /// <summary>
        /// Gets or sets the unit for the TRAMP limit value.
        /// </summary>
        public Unit TrampLimitUnit { get; set; }

        public List<IElementRangeSpecification> ElementRangeSpecifications { get; protected set; }

        //-------------------- IMaterial Implementation ------------------------

        public bool HasName(string name, MaterialName.NameType nameType) {
            return Names.Any(materialName => materialName.Name.Equals(name) && materialName.Type == nameType);
        }

        public IEnumerable<MaterialNameAssessment> GetMaterialNameAssessments(string value) {
            return Names.Select(name => new MaterialNameAssessment(this, name.Name, name.Type, name.CompareName(value))).OrderByDescending(materialNameAssessment => materialNameAssessment.Assessment);
        }

        public IEnumerable<MaterialNameAssessment> GetMaterialNameContainsAssessments(string value) {
            return Names.Where(name => name.Contains(value)).Select(materialName => new MaterialNameAssessment(this, materialName.Name, materialName.Type, (value.Length + 2f) / (materialName.Name.Length + 2f)));
        }

        public IEnumerable<MaterialNameAssessment> GetMaterialNameIsContainedAssessments(string value) {
            return Names.Where(name => name.IsContained(value)).Select(materialName => new MaterialNameAssessment(this, materialName.Name, materialName.Type, 0.6f + 0.4f * (materialName.Name.Length + 2f) / (value.Length + 2f)));
        }

        public IEnumerable<MaterialNameAssessment> GetMaterialNameEqualAssessments(string value) {
            return Names.Where(name => name.Equals(value)).Select(materialName => new MaterialNameAssessment(this, materialName.Name, materialName.Type, 2f));
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context) {
            info.AddValue("Country", Country);
            if (HasBase)
                info.AddValue("Base", Base);
            if (HasRemainder)
                info.AddValue("Remainder", Remainder);
            info.AddValue("Names", Names);
            info.AddValue("Norms", Norms);
            info.AddValue("ElementRangeSpecifications", ElementRangeSpecifications);
            info.AddValue("TrampLimit", TrampLimit);
            info.AddValue("TrampLimitUnit", TrampLimitUnit);
        }
    }


}
