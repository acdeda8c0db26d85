/*
 * Records how well one name of a material scored as a match, along with the name's text and type.
 * The values are fixed after construction and survive serialization through matching keys.
 * Instances order by their score.
 */
using System;
using System.Runtime.Serialization;
using Lanrilio.Elemental.Generalized;

namespace Lanrilio.Elemental.Materials
{
    [Serializable, KnownType(typeof(Material)), KnownType(typeof(MaterialName.NameType))]
    public class MaterialNameAssessment : ISerializable, IComparable<MaterialNameAssessment>
    {
        public MaterialNameAssessment(Material material, string name, MaterialName.NameType nameType, float assessment)
        {
            Material = material;
            Name = name;
            NameType = nameType;
            Assessment = assessment;
        }
        public MaterialNameAssessment(SerializationInfo info, StreamingContext context)
        {
            Material = (Material) info.GetValue("Material", typeof(Material));
            Name = info.GetString("Name");
            NameType = (MaterialName.NameType) info.GetValue("NameType", typeof(MaterialName.NameType));
            Assessment = info.GetSingle("Assessment");
        }

        public Material Material { get; protected set; }
        /// <summary>
        /// Derived from the material and not serialized, so it is null when the material is null or
        /// has no parent library.
        /// </summary>
        public MaterialLibrary Library { get { return Material?.ParentLibrary; } }

        public MaterialName.NameType NameType { get; protected set; }
        public float Assessment { get; protected set; }
        public string Name { get; protected set; }

        /// <summary>
        /// Sorts ascending by score. A null other boxes to null, and float.CompareTo returns 1 for
        /// null, so null sorts first.
        /// </summary>
        public int CompareTo(MaterialNameAssessment other)
        {
            return Assessment.CompareTo(other?.Assessment);
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Material", Material);
            info.AddValue("Name", Name);
            info.AddValue("NameType", NameType);
            info.AddValue("Assessment", Assessment);
        }
    }
}
