using System;

namespace Lanrilio.Elemental.Generalized.Data
{
    /// <summary>
    /// An entry of data for a specific data key in a data set.
    /// </summary>
    /// <typeparam name="Tid">The type of the ID.</typeparam>
    public interface IDataEntry<Tid> : IEquatable<IDataEntry<Tid>>
    {
        /// <summary>
        /// The ID of the data entry.
        /// </summary>
        Tid Id { get; }

        /// <summary>
        /// The value of the data entry.
        /// </summary>
        object Value { get; }

        /// <summary>
        /// The index of the data entry.
        /// </summary>
        int Index { get; set; }

        /// <summary>
        /// Whether or not the data entry has an index.
        /// </summary>
        bool HasIndex { get; }

        /// <summary>
        /// Gets the type of the value of the data entry.
        /// </summary>
        Type ValueType { get; }

        /// <summary>
        /// Redeclared with new so the interface requires an object equality separate from the
        /// IEquatable overload.
        /// </summary>
        new bool Equals(object obj);

        /// <summary>
        /// Compares the value's type with that of the given object.
        /// </summary>
        bool IsValueTypeAs(object obj);

        bool IsValueTypeOf(Type type);
    }
}
