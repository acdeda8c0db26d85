using System;
using System.Runtime.Serialization;

namespace Lanrilio
{
	/// <summary>
	/// Exception type for invalid ranges.
	/// </summary>
	/// <seealso cref="System.Exception" />
	public class InvalidRangeException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="InvalidRangeException"/> class.
		/// </summary>
		/// <param name="source">The source of this exception.</param>
		public InvalidRangeException(object source)
		{
			this.ExceptionSource = source;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="InvalidRangeException" /> class.
		/// </summary>
		/// <param name="source">The source of this exception.</param>
		/// <param name="message">The message that describes the error.</param>
		public InvalidRangeException(object source, string message) : base(message)
		{
			this.ExceptionSource = source;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="InvalidRangeException" /> class.
		/// </summary>
		/// <param name="source">The source of this exception.</param>
		/// <param name="message">The error message that explains the reason for the exception.</param>
		/// <param name="innerException">The exception that is the cause of the current exception, or a null reference (Nothing in Visual Basic) if no inner exception is specified.</param>
		public InvalidRangeException(object source, string message, Exception innerException) : base(message, innerException)
		{
			this.ExceptionSource = source;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="InvalidRangeException" /> class with serialized data.
		/// </summary>
		/// <param name="source">The source of this exception.</param>
		/// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo" /> that holds the serialized object data about the exception being thrown.</param>
		/// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext" /> that contains contextual information about the source or destination.</param>
		/// <exception cref="T:System.Runtime.Serialization.SerializationException">The class name is null or <see cref="P:System.Exception.HResult" /> is zero (0).</exception>
		/// <exception cref="T:System.ArgumentNullException">The <paramref name="info" /> parameter is null.</exception>
		protected InvalidRangeException(object source, SerializationInfo info, StreamingContext context) : base(info, context)
		{
			this.ExceptionSource = source;
		}

		/// <summary>
		/// Gets the source of this exception.
		/// </summary>
		/// <value>
		/// The exception source.
		/// </value>
		public object ExceptionSource { get; }
	}
}
