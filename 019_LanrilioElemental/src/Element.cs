/*
 * Represents a chemical element as an index z into one symbol table made of the BALANCE entries
 * followed by ELEMENT_SYMBOLS. Z and Symbol are two views of that single field, and their setters
 * check against the table and throw when a value is out of range. Ordering, equality and hashing
 * all use z. Binary serialization stores only z, and XML stores the symbol as text.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using static Lanrilio.Elemental.Definitions;

namespace Lanrilio.Elemental
{
    [Serializable]
    [KnownType(typeof(int))]
    [XmlRoot("Element")]
    public class Element : IComparable, ISerializable
    {
        /// <summary>
        /// Z is a position in this array, so valid values run from 0 to Length - 1 and the BALANCE
        /// entries take the lowest indices.
        /// </summary>
        protected static readonly string[] elementSymbols = BALANCE.Concat(ELEMENT_SYMBOLS).ToArray();
        protected const string zName = "z";

        protected int z;

        public Element()
        {
            Z = 0;        
        }

        /// <summary>
        /// After the loop, z is read again by name; GetInt32 throws a SerializationException if the
        /// "z" entry is missing.
        /// </summary>
        public Element(SerializationInfo info, StreamingContext context) {
            foreach (var entry in info) {
                switch (entry.Name) {
                    case zName:
                        z = (int)entry.Value;
                        break;
                }

            }

            z = info.GetInt32(zName);
        }

        public Element(int atomicNumber)
        {
            Z = atomicNumber;
        }

        public Element(string symbol)
        {
            Symbol = symbol;
        }

        /// <summary>
        /// Copies the source's index directly, skipping the Z setter's range check.
        /// </summary>
        public Element(Element element)
        {
            z = element.Z;
        }

        [XmlIgnore]
        public int Z
        {
            get { return z; }
            set
            {
                if (IsValidElementZ(value))
                {
                    z = value;
                }
                else
                {
                    throw new ArgumentOutOfRangeException(nameof(Z), value, "Element Z is out of valid range.");
                }
            }
        }

        /// <summary>
        /// As XmlText, the symbol becomes the element's text content and Z is ignored, so XML
        /// reading sets z through this setter.
        /// </summary>
        [XmlText]
        public string Symbol
        {
            get { return symbolFromZ(z); }
            set
            {
                // The match is case-insensitive; the getter then returns the table's own spelling.
                if (IsValidElementSymbol(value))
                {
                    z = zFromSymbol(value);
                }
                else
                {
                    throw new ArgumentException("Not a vaild element symbol.", nameof(Symbol));
                }
            }
        }

        public int CompareTo(object obj)
        {
            return Z.CompareTo((obj as Element).Z);
        }


        [XmlIgnore]
        public static string[] ElementSymbols => elementSymbols;


        public static bool IsValidElementSymbol(string Symbol) => elementSymbols.Contains(Symbol, StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// For example, with a 10-entry table, 0 through 9 are valid and -1 or 10 are rejected.
        /// </summary>
        public static bool IsValidElementZ(int Z) => !(Z<0 || Z >= elementSymbols.Length);

        /// <summary>
        /// Null-conditional access makes two nulls equal, since both sides are null int?, while
        /// null against a real element is unequal.
        /// </summary>
        public static bool IsSameElement(Element elementA, Element elementB) => elementA?.Z == elementB?.Z;

        public bool Equals(Element Element) => IsSameElement(this, Element);

        public override bool Equals(object obj) => Equals(obj as Element);

        public override int GetHashCode() => z.GetHashCode();

        public override string ToString() => Symbol;

        protected int zFromSymbol(string symbol)
        {
            if (IsValidElementSymbol(symbol))
            {
                // The check above guarantees a match, so FindIndex never returns -1. The first
                // case-insensitive match wins, so "fe" gives the index of an "Fe" entry.
                return Array.FindIndex(elementSymbols, (t) => t.Equals(symbol, StringComparison.InvariantCultureIgnoreCase));
            }
            else
            {
                throw new ArgumentException($"Invalid element symbol {symbol}.", nameof(symbol));
            }
        }

        protected string symbolFromZ(int z)
        {
            if (IsValidElementZ(z))
            {
                return elementSymbols[z];
            }
            else
            {
                throw new ArgumentException($"Invalid element z {z}.", nameof(z));
            }
        }
      
        /// <summary>
        /// Only z is written; the symbol is always derived from it.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context) {
            info.AddValue(zName, z);
        }
    }
}
