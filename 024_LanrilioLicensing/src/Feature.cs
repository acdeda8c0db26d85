/*
 * Holds one licensed key/value pair that serializes as XML attributes or through ISerializable,
 * compares by value, and renders as "Key|Value" inside the text a License signs.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanrilio.Licensing
{
	[XmlRoot("Feature")]
	[Serializable]
	[KnownType(typeof(string))]
	public class Feature : ISerializable
	{
		#region Ctors
		
		/// <summary>
		/// Leaves both parts empty rather than null, so a fresh instance still compares and prints.
		/// </summary>
		public Feature()
		{
			Key = string.Empty;
			Value = string.Empty;
		}
		
		public Feature(string key, string value)
		{
			if ((key == null) || (key == string.Empty))
				throw new ArgumentException("Key of feature must not be null or empty.", "key");
			if ((value == null) || (value == string.Empty))
				throw new ArgumentException("Value of feature must not be null or empty.", "value");
			Key = key;
			Value = value;
		}
		
		/// <summary>
		/// Reads entries by name and ignores unknown ones; it does not chain to the parameterless
		/// constructor, so a missing Key or Value stays null.
		/// </summary>
		public Feature(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			var enumerator = info.GetEnumerator();
			while (enumerator.MoveNext()) {
				var current = enumerator.Current;
				switch (current.Name) {
					case nameof(Key):
						Key = (string)current.Value;
						break;
					case nameof(Value):
						Value = (string)current.Value;
						break;
				}
			}
		}
		
		#endregion
		
		#region Properties

		[XmlAttribute(AttributeName = "Key")]
		public string Key { get; set; }

		[XmlAttribute(AttributeName = "Value")]
		public string Value { get; set; }

		#endregion
		
		#region Public Methods
        
		/// <summary>
		/// This text becomes part of the string License signs, so changing the separator breaks
		/// signatures of licenses that carry features.
		/// </summary>
		public override string ToString()
        {
            return Key + "|" + Value;
        }

        /// <summary>
        /// Both parts must match by ordinal, case-sensitive comparison; a null Key or Value on this
        /// instance makes the result false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is Feature f)
                return Key?.Equals(f?.Key) == true && Value?.Equals(f?.Value) == true;
            return false;
        }

        /// <summary>
        /// Hashes the same two fields Equals compares, so equal features hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return (Key, Value).GetHashCode();
        }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue(nameof(Key), Key);
            info.AddValue(nameof(Value), Value);
        }
        
        #endregion
	}
}
