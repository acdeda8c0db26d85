/*
 * Exception raised for an unsupported firmware version, which can carry that version text beside
 * the message. Version survives serialization: GetObjectData adds it under the entry name
 * "Version", and the protected serialization constructor finds the same entry and restores it.
 */
using System;
using System.Runtime.Serialization;

namespace Lanrilio.Elemental.Downloader
{
    public class FirmwareVersionNotSupportedException : Exception, ISerializable
    {
        public FirmwareVersionNotSupportedException()
        {
        }

        public FirmwareVersionNotSupportedException(string message)
            : base(message)
        {
        }

        public FirmwareVersionNotSupportedException(string version, string message)
            : base(message)
        {
            Version = version;
        }

        public FirmwareVersionNotSupportedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public FirmwareVersionNotSupportedException(string version, string message, Exception innerException)
            : base(message, innerException)
        {
            Version = version;
        }

        /// <summary>
        /// Walks every serialized entry instead of asking for "Version" directly, so data without
        /// that entry leaves Version null rather than failing the deserialization.
        /// </summary>
        protected FirmwareVersionNotSupportedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            SerializationInfoEnumerator enumerator = info.GetEnumerator();

            while (enumerator.MoveNext())
            {
                SerializationEntry entry = enumerator.Current;

                string name = entry.Name;

                if (name == "Version")
                {
                    Version = (string)entry.Value;
                }
            }
        }

        public string Version { get; protected set; }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            // The entry name must stay equal to the one the serialization constructor compares
            // against, or Version comes back null.
            info.AddValue("Version", Version);
        }

    }
}
