/*
 * Holds one typed, validated name for a material. It round-trips through the "Type|Name" text
 * form, which ToString writes and the string constructor parses, and through ISerializable, which
 * GetObjectData writes and the deserialization constructor reads. It also offers fuzzy and
 * case-insensitive matching against plain strings. The Name setter enforces that a name is
 * non-empty and free of the separator, so the text form always splits into exactly two parts.
 */
using System;
using System.Runtime.Serialization;
using NLog;

namespace Lanrilio.Elemental.Materials
{
    [Serializable, KnownType(typeof(NameType))]
    public class MaterialName : ISerializable
    {
        protected const string NAME_TRIM_CHARS = "_ ";
        protected const string TYPE_NAME_STRING_SEPERATOR = "|";

        public enum NameType
        {
            #region texts enum NameType
            NONE = -1,
            OTHER = 0,
            MATERIAL_NUMBER = 1,
            SHORT_NAME = 2,
            OLD_NAME = 3,
            COMPANY_NAME = 4
            #endregion
        }
        private static Logger logger = LogManager.GetCurrentClassLogger();
        protected string name;
        public MaterialName(string name, NameType type)
        {
            Name = name;
            Type = type;
        }
        /// <summary>
        /// Reads entries by key rather than in a fixed order. Unknown keys are logged and skipped.
        /// Any failure is rethrown as a SerializationException. The name goes straight into the
        /// field, so the setter's checks do not run here.
        /// </summary>
        public MaterialName(SerializationInfo info, StreamingContext context)
        {
            try
            {
                var enumer = info.GetEnumerator();
                while(enumer.MoveNext())
                {
                    var entry = enumer.Current;
                    switch(entry.Name)
                    {
                        case "Name":
                            name = (string) entry.Value;
                            break;
                        case "Type":
                            Type = (NameType)entry.Value;
                            break;
                        default:
                            logger.Warn("Found unexpected SerializationEntry '" + entry.Name + "' with value '"+(entry.Value.ToString())+" in material name deserialization.");
                            break;
                    }
                }
            }
            catch(Exception e)
            {
                logger.Error(e, "Error deserializing material.");
                throw new SerializationException("Error deserializing material.", e);
            }
        }
        /// <summary>
        /// Parses the ToString form: "SHORT_NAME|X5" gives Type SHORT_NAME and Name "X5".
        /// Enum.Parse also accepts numbers, so "1|X5" gives MATERIAL_NUMBER. A null input, a
        /// missing separator or an unknown type becomes an ArgumentException that wraps the cause.
        /// </summary>
        public MaterialName(string typeAndName)
        {
            try
            {
                var parts = typeAndName.Split(TYPE_NAME_STRING_SEPERATOR.ToCharArray());
                Type = (NameType) Enum.Parse(typeof(NameType), parts[0]);
                Name = parts[1];
            }
            catch(Exception e)
            {
                logger.Error(e, "Unable to parse MaterialName from '"+(typeAndName??"NULL")+"'.");
                throw new ArgumentException("Unable to parse MaterialName from '" + (typeAndName ?? "NULL") + "'. See inner exception for more.", e);
            }
        }

        public NameType Type { get; set; }
        public string Name
        {
            get { return name; }
            set
            {
                // Forbidding the separator keeps the Type|Name text form unambiguous for the
                // string constructor.
                if(string.IsNullOrEmpty(value))
                    throw new ArgumentException("Name must not be null or empty.");
                if(value.Contains(TYPE_NAME_STRING_SEPERATOR))
                    throw new ArgumentException("Name must not contain '" + TYPE_NAME_STRING_SEPERATOR + "'.");
                name = value;
            }
        }

        /// <summary>
        /// Returns the Jaro-Winkler similarity, from 0 to 1 with 1 for identical strings. A null,
        /// empty or whitespace input scores 0 rather than being compared.
        /// </summary>
        public float CompareName(string nameToCompare)
        {
            if(string.IsNullOrWhiteSpace(nameToCompare))
                return 0.0f;
            var metric = new F23.StringSimilarity.JaroWinkler();
            return (float) metric.Similarity(Name, nameToCompare);
        }

        /// <summary>
        /// Case-insensitive check that the given text occurs inside this name; IsContained below
        /// tests the opposite direction.
        /// </summary>
        public bool Contains(string value)
        {
            return Name.ToLowerInvariant().Contains(value.ToLowerInvariant());
        }
        public bool IsContained(string value)
        {
            return value.ToLowerInvariant().Contains(Name.ToLowerInvariant());
        }

        /// <summary>
        /// Writes the same "Name" and "Type" keys that the deserialization constructor switches on.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", name);
            info.AddValue("Type", Type);
        }

        public override bool Equals(object obj)
        {
            // A MaterialName is equal only when both name and type match. A plain string is
            // compared against the name alone, ignoring the type.
            if(obj is MaterialName other)
                return name.Equals(other.Name) && Type == other.Type;
            if(obj is string otherName)
                return name.Equals(otherName);
            return false;
        }

        public override int GetHashCode()
        {
            return (Name, Type).GetHashCode();
        }

        public override string ToString()
        {
            return Type+TYPE_NAME_STRING_SEPERATOR+Name;
        }
    }
}
