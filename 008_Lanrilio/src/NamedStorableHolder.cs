using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Lanrilio.Extentions;

namespace Lanrilio
{
	/// <summary>
	/// Storage class for a managed storing and loading of <see cref="NamedStorable"/>. Implements also <see cref="ISerializable" />.
	/// </summary>
	/// <seealso cref="Lanrilio.NamedStorable" />
	[Serializable]
	public class NamedStorableHolder : NamedStorable, ISerializable
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NamedStorableHolder" /> class.
		/// </summary>
		/// <param name="name">The name is the name of the holder which is identical to the name of the <see cref="NamedStorable" />.</param>
		/// <param name="type">The type of the underlying <see cref="NamedStorable" /> / <see cref="Type.AssemblyQualifiedName" />.</param>
		/// <param name="data">The serialized data of the holded <see cref="NamedStorable" />.</param>
		/// <param name="storageId">The storage identifier at the database.</param>
		private NamedStorableHolder(string name, string type, byte[] data, long storageId) : base(name, storageId)
		{
			this.setTypeAndData(type, data);
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="NamedStorableHolder" /> class.
		/// </summary>
		/// <param name="name">The name is the name of the holder which is identical to the name of the <see cref="NamedStorable" />.</param>
		/// <param name="type">The type of the underlying <see cref="NamedStorable" /> / <see cref="Type.AssemblyQualifiedName" />.</param>
		/// <param name="data">The serialized data of the holded <see cref="NamedStorable" />.</param>
		private NamedStorableHolder(string name, string type, byte[] data) : base(name)
		{
			this.setTypeAndData(type, data);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="NamedStorableHolder" /> class.
		/// </summary>
		/// <param name="info">The info.</param>
		/// <param name="context">The context.</param>
		/// <exception cref="Exception">Could not deserialize.</exception>
		public NamedStorableHolder(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			Type = null;
			Data = null;

			var enumerator = info.GetEnumerator();

			while (enumerator.MoveNext())
			{
				var entry = enumerator.Current;
				switch (entry.Name)
				{
					case "Type":
						Type = entry.Value as string;
						break;

					case "Data":
						Data = (byte[])entry.Value;
						break;

					default:
						break;
				}
			}

			if (Type == null)
			{
				throw new Exception($"Type was not deserialized in {nameof(NamedStorableHolder)}. Name is {Name ?? "NULL"}");
			}

			if (Data == null)
			{
				throw new Exception($"Data was not deserialized in {nameof(NamedStorableHolder)}. Name is {Name ?? "NULL"}, Type is {Type ?? "NULL"}");
			}
		}

		/// <summary>
		/// Gets the type of the analytic concept which is stored at <see cref="Data"/>.
		/// </summary>
		/// <value>
		/// The type of the analytic concept.
		/// </value>
		[DataMember]
		public string Type { get; protected set; }

		/// <summary>
		/// Gets the serialized data of the analytic concept.
		/// </summary>
		/// <value>
		/// The serialized data of the analytic concept.
		/// </value>
		[DataMember]
		public byte[] Data { get; protected set; }


		/// <summary>
		/// implementing <see cref="ISerializable" /> interface
		/// </summary>
		/// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo" /> to populate with data.</param>
		/// <param name="context">The destination (see <see cref="T:System.Runtime.Serialization.StreamingContext" />) for this serialization.</param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Type", this.Type);
			info.AddValue("Data", Data);
		}

		/// <summary>
		/// Deserializes the holded <see cref="NamedStorable"/> of this <see cref="NamedStorableHolder"/>.
		/// </summary>
		/// <typeparam name="T">Anything convertable into a <see cref="NamedStorable"/>.</typeparam>
		/// <returns>A new deserialized instance.</returns>
		public T Deserialize<T>()
		{
			object deserializedObject;

			using (MemoryStream memoryStream = new MemoryStream(this.Data))
			{
				BinaryFormatter binaryFormatter = new BinaryFormatter()
				{
					AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple
				};

				deserializedObject = binaryFormatter.Deserialize(memoryStream);
			}

			Type type = System.Type.GetType(this.Type);

			if (deserializedObject is T typedObject)
			{
				return typedObject;
			}

			return (T)Convert.ChangeType(deserializedObject, typeof(T));
		}

		/// <summary>
		/// Updates this <see cref="NamedStorableHolder"/> with the given <paramref name="namedStorable"/>.
		/// </summary>
		/// <typeparam name="T"><see cref="NamedStorable"/>.</typeparam>
		/// <param name="namedStorable">The new <see cref="NamedStorable"/>.</param>
		public void Update<T>(T namedStorable) where T : NamedStorable
		{
			this.Data = namedStorable.Serialize();
			this.Type = typeof(T).AssemblyQualifiedName;
			this.Name = namedStorable.Name;
			this.StorageId = namedStorable.StorageId;
		}

		/// <summary>
		/// Creates a new instance of <see cref="NamedStorableHolder"/>.
		/// </summary>
		/// <typeparam name="T">A <see cref="NamedStorable"/>.</typeparam>
		/// <param name="namedStorable">The <see cref="NamedStorable"/> which is holded/converted.</param>
		/// <returns>A new <see cref="NamedStorableHolder"/>.</returns>
		public static NamedStorableHolder CreateNew<T>(T namedStorable) where T : NamedStorable
		{
			byte[] data = namedStorable.Serialize();
			string type = typeof(T).AssemblyQualifiedName;

			return new NamedStorableHolder(namedStorable.Name, type, data);
		}

		/// <summary>
		/// Creates a mew <see cref="NamedStorableHolder"/> which update an existing one.
		/// </summary>
		/// <typeparam name="T">A <see cref="NamedStorable"/>.</typeparam>
		/// <param name="namedStorable">The <see cref="NamedStorable"/> which is holded/converted.</param>
		/// <returns>A new <see cref="NamedStorableHolder"/>.</returns>
		public static NamedStorableHolder CreateUpdate<T>(T namedStorable) where T : NamedStorable
		{
			byte[] data = namedStorable.Serialize();
			string type = typeof(T).AssemblyQualifiedName;

			return new NamedStorableHolder(namedStorable.Name, type, data, (long)namedStorable.StorageId);
		}

		private void setTypeAndData(string type, byte[] data)
		{
			this.Type = type ?? throw new ArgumentNullException("Type must not be null in NamedStorableHolder.");
			this.Data = data ?? throw new ArgumentNullException("Data must not be null in NamedStorableHolder.");
		}
	}
}
