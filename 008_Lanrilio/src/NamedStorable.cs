using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Serialization;

namespace Lanrilio
{
	/// <summary>
	/// Base class for named storables implements also <see cref="ISerializable" />.
	/// te: backing field is at deserialized instance somehow destroyed by the <see cref="ISerializable" /> implementation the Name cannot normally deserialized by attributed DataMembers and XmlSerializer
	/// </summary>
	/// <seealso cref="Lanrilio.Storable" />
	[Serializable]
	public abstract class NamedStorable : Storable, ISerializable
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NamedStorable" /> class.
		/// </summary>
		/// <param name="name">The name of this named storable.</param>
		/// <exception cref="System.ArgumentNullException">Name for a named storable must not ne null.</exception>
		public NamedStorable(string name)
		{
			this.Name = name ?? throw new ArgumentNullException("Name for a named storable must not ne null.");
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="NamedStorable" /> class.
		/// </summary>
		/// <param name="name">The name of the named storable.</param>
		/// <param name="storageId">The storage identifier.</param>
		public NamedStorable(string name, long storageId) : this(name)
		{
			this.SetStorage(storageId);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="NamedStorable" /> class with serialized data.
		/// </summary>
		/// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo" /> that holds the serialized object data about the exception being thrown.</param>
		/// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext" /> that contains contextual information about the source or destination.</param>
		/// <exception cref="T:System.Runtime.Serialization.SerializationException">The class name is null or <see cref="P:System.Exception.HResult" /> is zero (0).</exception>
		/// <exception cref="T:System.ArgumentNullException">The <paramref name="info" /> parameter is null.</exception>
		public NamedStorable(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			this.Name = null;
			var enumerator = info.GetEnumerator();

			while (enumerator.MoveNext())
			{
				var entry = enumerator.Current;
				var entryName = entry.Name;
				switch (entryName)
				{
					case "Name":
						this.Name = entry.Value as string;
						break;

					default:
						break;
				}
			}

			if (this.Name == null)
			{
				throw new Exception("Name is null after deserialization in NamedStorable.");
			}
		}

		/// <summary>
		/// Gets or sets the name of the analytic concept.
		/// </summary>
		/// <value>
		/// The name of the analytic concept.
		/// </value>
		[DataMember]
		public string Name { get; set; }

		/// <summary>
		/// implementing <see cref="ISerializable" /> interface
		/// </summary>
		/// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo" /> to populate with data.</param>
		/// <param name="context">The destination (see <see cref="T:System.Runtime.Serialization.StreamingContext" />) for this serialization.</param>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Name", this.Name);
		}
	}
}
