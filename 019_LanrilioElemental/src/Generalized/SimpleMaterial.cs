using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanrilio.Elemental.Generalized
{
    /// <summary>
    /// Hard class intended to be extended by the DataLayer
    /// 
    /// Always has a name, and is directly based on the element range specifications
    /// </summary>
    [KnownType(typeof(List<IElementRangeSpecification>))]
    [KnownType(typeof(SimpleElementRangeSpecification))]
    [Serializable]
    public class SimpleMaterial : ISerializable, IMaterial
    {
        /// <summary>
        /// Required
        /// </summary>
        /// <param name="name"></param>
        public SimpleMaterial(string name) : this(name, new List<IElementRangeSpecification>())
        {
        }

        /// <summary>
        /// Required
        /// </summary>
        /// <param name="name"></param>
        /// <param name="specifications"></param>
        public SimpleMaterial(string name, List<IElementRangeSpecification> specifications)
        {
            this.Name                        = name;
            // A null list is replaced with an empty one, so ElementRangeSpecifications is never
            // null after construction through this path.
            this.ElementRangeSpecifications = specifications ?? new List<IElementRangeSpecification>();
        }

        /// <summary>
        /// Serializable
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public SimpleMaterial(SerializationInfo info, StreamingContext context)
        {
            // Entries are matched by name rather than read with GetValue, so a missing key leaves
            // that property at its default instead of throwing; unknown keys are ignored.
            SerializationInfoEnumerator enumerator = info.GetEnumerator();

            while (enumerator.MoveNext())
            {
                SerializationEntry entry = enumerator.Current;
                switch (entry.Name)
                {
                    case "Name":
                        this.Name = (string)entry.Value;
                    break;
                    case "ElementRangeSpecifications":
                        // The cast requires the stored object to be exactly a List of
                        // IElementRangeSpecification; the KnownType attributes on the class cover
                        // this list and the simple specification type.
                        this.ElementRangeSpecifications = (List<IElementRangeSpecification>)entry.Value;
                    break;
                }
            }
        }

        public virtual string Name { get; protected set; }

        /// <summary>
        /// Required
        /// </summary>
        public virtual List<IElementRangeSpecification> ElementRangeSpecifications { get; protected set; }

        /// <summary>
        /// Contaminant limit
        /// </summary>
        public float TrampLimit => 100.0f;

        /// <summary>
        /// The unit of measure for tramp limit.
        /// </summary>
        public Unit TrampLimitUnit => Unit.PERCENT;

        /// <summary>
        /// This does not have to be overriden
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // These key names must match the cases in the serialization constructor, or the value
            // is silently skipped when read back.
            info.AddValue("Name", this.Name);
            info.AddValue("ElementRangeSpecifications", this.ElementRangeSpecifications);
        }
    }
}
