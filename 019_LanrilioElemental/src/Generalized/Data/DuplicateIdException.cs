using System;
using System.Runtime.Serialization;

namespace Lanrilio.Elemental.Generalized.Data
{
	/// <summary>
	/// An exception class that is labelled when a duplicate id is found in a list.
	/// 
	/// This applies to a list of DataEntry objects.  It means that a duplicate id was used where the fields:
	///     - Id
	///     - Index
	///     - Value
	///     - ValueType     - this should generally be the type of the value.
	/// were all the same -- indicating that there needs to be something else in the id to distinguish them.
	/// </summary>
	[Serializable]
    public class DuplicateIdException : Exception
    {
        /// <summary>
        /// See Exception()
        /// </summary>
        public DuplicateIdException() {}
        /// <summary>
        /// See Exception(string)
        /// </summary>
        public DuplicateIdException(string message) : base(message) {}
        /// <summary>
        /// See Exception(string, Exception)
        /// </summary>
        public DuplicateIdException(string message, Exception innerException) : base(message, innerException) {}
        /// <summary>
        /// See Exception(SerializationInfo, StreamingContext)
        /// </summary>
        protected DuplicateIdException(SerializationInfo info, StreamingContext context) : base(info, context) {}
    }
}
