/*
 * Base class for serializable objects with an optional storage id. GetObjectData writes the id
 * only when one is set, and the deserialization constructor reads it only if present, so a missing
 * id round-trips as null.
 */
using System;
using System.Runtime.Serialization;

namespace Lanrilio
{
    [KnownType(typeof(bool))]
    [KnownType(typeof(long))]
    [Serializable]
    public abstract class Storable : IStorable, ISerializable
    {
        public Storable()
        {
            StorageId = null;
        }

        public Storable(long storageId)
        {
            StorageId = storageId;
        }
        public Storable(SerializationInfo info, StreamingContext context)
        {
            SerializationInfoEnumerator e = info.GetEnumerator();
            // Scans the entries instead of calling GetInt64, so an absent "StorageId" leaves the
            // property null rather than throwing.
            while (e.MoveNext())
            {
                SerializationEntry entry = e.Current;

                string name = entry.Name;

                switch (name)
                {
                    case "StorageId":
                        // Unboxes directly to long, matching the long that GetObjectData stores.
                        StorageId = (long)entry.Value;
                        break;
                }
            }
        }

        public long? StorageId { get; protected set; }


        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (GetStorage())
            {
                info.AddValue("StorageId", StorageId.Value);
            }
        }

        public virtual bool GetStorage()
        {
            return StorageId != null;
        }

        public virtual void SetStorage(long storageId)
        {
            StorageId = storageId;
        }
    }
}
