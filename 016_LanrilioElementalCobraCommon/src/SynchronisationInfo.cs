/*
 * Holds three reading numbers for a synchronisation step. It can be serialized under the property
 * names and rebuilt from them.
 */
using System;
using System.Runtime.Serialization;

namespace Lanrilio.Elemental.Cobra.Common
{
    [Serializable]
    public class SynchronisationInfo : ISerializable
    {

        public SynchronisationInfo(int firstReadingNumber,
            int currentReadingNumber,
            int lastReadingNumber)
        {
            FirstReadingNumber = firstReadingNumber;
            CurrentReadingNumber = currentReadingNumber;
            LastReadingNumber = lastReadingNumber;
        }

        /// <summary>
        /// Entries are matched by name, and unknown names are ignored. A number missing from the
        /// stream stays at its default of zero.
        /// </summary>
        public SynchronisationInfo(SerializationInfo info, StreamingContext context)
        {
            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case nameof(FirstReadingNumber):
                        FirstReadingNumber = (int)entry.Value;
                        break;
                    case nameof(CurrentReadingNumber):
                        CurrentReadingNumber = (int)entry.Value;
                        break;
                    case nameof(LastReadingNumber):
                        LastReadingNumber = (int)entry.Value;
                        break;
                }
            }
        }

        /// <summary>
        /// The setters are protected, so outside a subclass the numbers are fixed once the object
        /// is built.
        /// </summary>
        public int FirstReadingNumber { get; protected set; }
        public int CurrentReadingNumber { get; protected set; }
        public int LastReadingNumber { get; protected set; }

        /// <summary>
        /// Writes the same three names that the deserializing constructor looks for.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(nameof(FirstReadingNumber), FirstReadingNumber);
            info.AddValue(nameof(CurrentReadingNumber), CurrentReadingNumber);
            info.AddValue(nameof(LastReadingNumber), LastReadingNumber);
        }
    }
}
