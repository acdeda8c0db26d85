/*
 * Records how well a Reading matched a material: a raw score, a quality value, and per-element
 * assessments split into regular and tramp elements. It is serializable through matching keys and
 * comparable so that the best scores sort first.
 */
using System;
using System.Runtime.Serialization;
using Lanrilio.Elemental.Generalized;

namespace Lanrilio.Elemental.Materials
{
    [Serializable, KnownType(typeof(Material)), KnownType(typeof(ElementAssessment)), KnownType(typeof(ElementAssessment[]))]
    public class ReadingMaterialAssessment : ISerializable, IComparable<ReadingMaterialAssessment>
    {
        public ReadingMaterialAssessment(SerializationInfo info, StreamingContext context)
        {
            Reading = (Reading) info.GetValue("Reading", typeof(Reading));
            // Deserialization casts to the concrete Material type, although the constructor below
            // accepts any IMaterial.
            Material = (Material) info.GetValue("Material", typeof(Material));
            Assessment = info.GetSingle("Assessment");
            Quality = info.GetSingle("Quality");
            ElementAssessments = (ElementAssessment[]) info.GetValue("ElementAssessments", typeof(ElementAssessment[]));
            TrampElementAssessments = (ElementAssessment[]) info.GetValue("TrampElementAssessments", typeof(ElementAssessment[]));
        }
        public ReadingMaterialAssessment(Reading reading, IMaterial material, float assessment, float normalizedAssessmanet, ElementAssessment[] elementAssessments = null, ElementAssessment[] trampElementAssessments = null)
        {
            Reading = reading;
            Material = material;
            Assessment = assessment;
            Quality = normalizedAssessmanet;
            // Missing element lists become empty arrays, so callers can iterate without null
            // checks.
            ElementAssessments = elementAssessments ?? new ElementAssessment[0];
            TrampElementAssessments = trampElementAssessments ?? new ElementAssessment[0];
        }

        public Reading Reading { get; protected set; }
        public IMaterial Material { get; protected set; }
        /// <summary>
        /// Only a concrete Material has a ParentLibrary; any other IMaterial, or a null material,
        /// yields null.
        /// </summary>
        public MaterialLibrary Library { get { return (this.Material as Material)?.ParentLibrary; } }
        public float Assessment { get; protected set; }
        public float Quality { get; protected set; }
        public ElementAssessment[] ElementAssessments { get; protected set; }
        public ElementAssessment[] TrampElementAssessments { get; protected set; }

        public int CompareTo(ReadingMaterialAssessment other)
        {
            // The negation gives a descending order, so the highest Assessment comes first.
            // Against null, CompareTo returns 1, which is negated to -1.
            return -Assessment.CompareTo(other?.Assessment);
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Reading", Reading);
            info.AddValue("Material", Material);
            info.AddValue("Assessment", Assessment);
            info.AddValue("Quality", Quality);
            info.AddValue("ElementAssessments", ElementAssessments);
            info.AddValue("TrampElementAssessments", TrampElementAssessments);
        }
    }
}
