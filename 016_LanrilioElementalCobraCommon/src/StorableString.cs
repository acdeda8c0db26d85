/*
 * A named storable item that carries one string value next to the name and storage id kept by
 * NamedStorable.
 */
using System;
using System.Runtime.Serialization;

namespace Lanrilio.Elemental.Cobra.Common
{
    [Serializable]
    public class StorableString : NamedStorable, ISerializable
    {

        public StorableString(string name) : base(name)
        {
            Data = string.Empty;
        }

        public StorableString(string name, long storageId) : base(name, storageId)
        {
            Data = string.Empty;
        }

        /// <summary>
        /// The base constructor restores name and storage data. If the Data entry is missing or
        /// unreadable, Data falls back to an empty string instead of failing.
        /// </summary>
        public StorableString(SerializationInfo info, StreamingContext context) : base(info, context)
        {

            try
            {
                Data = info.GetString(nameof(Data));
            }
            catch
            {
                Data = string.Empty;
            }
        }

        public string Data { get; set; }


        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(nameof(Data), Data);
        }
    }
}
