/*
 * Describes a data comparison: an id of type T, a Relation, and one or more values to compare
 * against, as used by Devices.DataIs. Value and HasMultipleValues are read from the Values array.
 * The IDataEntry members let the object sit in a DataCollection, and serialization writes Id,
 * Relation and Values by name for the ISerializable constructor to restore.
 */
using Lanrilio.Elemental.Generalized.Data;
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Lanrilio.Elemental.Generalized.Condition
{
    [Serializable]
    [KnownType("GetTypes")]
    public class DataEntryCompare<T> : IDataEntry<T>
    {
        [Obsolete("Is getting replaced by 'DataEntryCompare(T id, Relation relation, params object[] values)'.")]
        public DataEntryCompare(T id, object value, Relation relation)
        {
            Id = id;
            Values = new object[] { value };
            Relation = relation;
        }
        [Obsolete("Is getting replaced by 'DataEntryCompare(T id, Relation relation, params object[] values)'.")]
        public DataEntryCompare(T id, object[] values, Relation relation)
        {
            Id = id;
            Values = values;
            Relation = relation;
        }
        /// <summary>
        /// Values keeps the array that params builds, so a call with no values gives an empty
        /// array, a null Value and HasMultipleValues false.
        /// </summary>
        public DataEntryCompare(T id, Relation relation, params object[] values)
        {
            Id = id;
            Values = values;
            Relation = relation;
        }

        public DataEntryCompare(SerializationInfo info, StreamingContext context)
        {
            foreach (var entry in info)
            {
                switch (entry.Name)
                {
                    case "Id":
                        Id = (T)entry.Value;
                        break;
                    case "Relation":
                        Relation = (Relation)entry.Value;
                        break;
                    case "Values":
                        Values = (object[])entry.Value;
                        break;
                    default:
                        break;
                }
            }
        }

        public Relation Relation { get; protected set; }
        public T Id { get; protected set; }
        public object[] Values { get; protected set; }
        public object Value
        {
            get
            {
                // Values {5, 7} gives 5 here and HasMultipleValues true, while an empty array
                // gives null.
                if (!Values.Any())
                {
                    return null;
                }
                else
                {
                    return Values[0];
                }
            }
        }
        public bool HasMultipleValues
        {
            get
            {
                return Values.Length > 1;
            }
        }
        public Type ValueType => Value?.GetType();

        #region Implementation IDataEntry

        public int Index { get; set; }
        public bool HasIndex { get; set; }

        /// <summary>
        /// Relation and all values after the first are ignored, and the static object.Equals lets
        /// two null first values match.
        /// </summary>
        public bool Equals(IDataEntry<T> other)
        {
            // Compares only id and first value.
            return other.Id.Equals(this.Id) && Equals(other.Value, this.Value);
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Id", Id);
            info.AddValue("Relation", Relation);
            info.AddValue("Values", Values);
        }

        /// <summary>
        /// Matches the exact runtime type, so an instance of a derived type does not match.
        /// </summary>
        public bool IsValueTypeAs(object obj)
        {
            return ValueType == obj.GetType();
        }

        public bool IsValueTypeOf(Type type)
        {
            return ValueType == type;
        }

        /// <summary>
        /// Collects the known types of the three data entry classes and adds an array type for
        /// each, then object[] and Relation. Base types A and B would give A, B, A[], B[],
        /// object[], Relation.
        /// </summary>
        public static Type[] GetTypes()
        {
            Type[] dataEntryTypes = Data.DataEntry.GetTypes()
                .Concat(Data.AdditionalDataEntry.GetTypes())
                .Concat(UserDataEntry<string>.GetTypes())
                .ToArray();

            Type[] arrayTypes = dataEntryTypes.Select(t => t.MakeArrayType()).ToArray();

            return dataEntryTypes.Concat(arrayTypes).Concat(new Type[] {
                typeof(object[]),
                typeof(Relation)
            }).ToArray();
        }

        #endregion
    }
}
