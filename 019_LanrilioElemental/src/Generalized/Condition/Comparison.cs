/*
 * Pairs a value of type T with a Relation and carries both through .NET serialization as the named
 * entries "Value" and "Relation". GetObjectData writes them, the serialization constructor reads
 * them back, and the KnownType attribute points a data contract serializer at GetTypes for the
 * concrete types that may appear.
 */
using NLog;
using System;
using System.Runtime.Serialization;

namespace Lanrilio.Elemental.Generalized.Condition
{
    [Serializable]
    [KnownType("GetTypes")]
    public class Comparison<T> : ISerializable
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        public Comparison(T value, Relation relation)
        {
            this.Value = value;
            this.Relation = relation;
        }

        /// <summary>
        /// Entries are matched by name, so their order does not matter. An absent entry leaves
        /// default(T) or the default Relation, and a stored value of another type makes the cast
        /// throw InvalidCastException.
        /// </summary>
        public Comparison(SerializationInfo info, StreamingContext context)
        {
            foreach (var entry in info)
            {
                switch (entry.Name)
                {
                    case "Value":
                        Value = (T)entry.Value;
                        break;
                    case "Relation":
                        Relation = (Relation)entry.Value;
                        break;
                    default:
                        break;
                }
            }
        }

        public T Value { get; private set; }
        public Relation Relation { get; private set; }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Value", Value);
            info.AddValue("Relation", Relation);
        }

        public static Type[] GetTypes()
        {
            return new Type[] {
                typeof(Relation),
                typeof(string),
                typeof(int),
                typeof(bool),
                typeof(byte),
                typeof(float),
                typeof(double),
                typeof(DateTime)
            };
        }
    }
}
