/*
 * Serializes ISerializable objects with BinaryFormatter and reads them back from byte arrays or
 * streams, either cast to a requested type or as a plain object. Every formatter uses simple
 * assembly style, so the assembly version recorded at serialization does not have to match the one
 * loaded when reading back.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

namespace Lanrilio.Extentions
{
    public static class SerializableExtentions
    {
        public static void Serialize<T>(this T source, out Stream stream) where T : ISerializable
        {
            // The caller owns this MemoryStream and is responsible for disposing it.
            stream = new MemoryStream();
            BinaryFormatter formatter = new BinaryFormatter
            {
                AssemblyFormat = FormatterAssemblyStyle.Simple
            };
            formatter.Serialize(stream, source);
            // Rewound so the caller can read or deserialize the stream from its start right away.
            stream.Position = 0;
        }

        public static T Deserialize<T>(this byte[] source) where T : ISerializable
        {
            // The temporary stream is disposed once deserialization returns.
            using (MemoryStream ms = new MemoryStream(source))
            {
                return deserialize<T>(ms);
            }
        }

        public static T Deserialize<T>(this Stream source) where T : ISerializable
        {
            // Reads from the stream's current position and leaves the stream open.
            return deserialize<T>(source);
        }

        public static object Deserialize(this byte[] source)
        {
            using (MemoryStream ms = new MemoryStream(source))
            {
                return deserialize(ms);
            }
        }

        public static object Deserialize(this Stream source)
        {
            return deserialize(source);
        }

        private static T deserialize<T>(Stream source) where T : ISerializable
        {
            BinaryFormatter formatter = new BinaryFormatter
            {
                AssemblyFormat = FormatterAssemblyStyle.Simple
            };

            // Throws InvalidCastException if the stored object is not a T.
            return (T)(formatter.Deserialize(source));
        }

        private static object deserialize(Stream source)
        {
            BinaryFormatter formatter = new BinaryFormatter
            {
                AssemblyFormat = FormatterAssemblyStyle.Simple
            };

            return (formatter.Deserialize(source));
        }
    }
}
