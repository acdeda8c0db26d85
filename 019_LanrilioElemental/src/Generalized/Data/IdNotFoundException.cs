using System;
using System.Runtime.Serialization;

namespace Lanrilio.Elemental.Generalized.Data
{
    /// <summary>
    /// An exception that represents an id not being found in a list of Data Entries.
    /// 
    /// This applies to a list of DataEntry objects.  It means that a list was queried with an id
    /// that was not found in the list -- meaning that list could not be found. 
    /// The likely cause is that the Id was simply not in the list.
    /// </summary>
	[Serializable()]
    public class IdNotFoundException : Exception
    {
        /// <summary>
        /// See Exception()
        /// </summary>
        public IdNotFoundException() {}
        /// <summary>
        /// See Exception(string)
        /// </summary>
        public IdNotFoundException(string message) : base(message) {}
        /// <summary>
        /// See Exception(string, Exception)
        /// </summary>
        public IdNotFoundException(string message, Exception innerException) : base(message, innerException) {}
        /// <summary>
        /// See Exception(SerializationInfo, StreamingContext)
        /// </summary>
        protected IdNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) {}
    }
}
