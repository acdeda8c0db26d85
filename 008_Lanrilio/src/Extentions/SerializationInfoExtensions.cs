using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

namespace Lanrilio.Extentions
{
    public static class SerializationInfoExtensions
    {
        /// <summary>
        /// Adds the value. Doesn't do it if it's null.
        /// </summary>
        /// <returns><c>true</c>, if adding the value if it is not null. But don't add it if it is. <c>false</c> otherwise.</returns>
        /// <param name="serializationInfo">Serialization info. Where the data is stored.</param>
        /// <param name="name">Name. the name of the data</param>
        /// <param name="value">Value. The value itself to add.</param>
        /// <typeparam name="T">The type of value.</typeparam>
        public static bool CheckAddValue<T>(this SerializationInfo serializationInfo, string name, T value)
        {
            if (value == null)
                return false;

            serializationInfo.AddValue(name, value, typeof(T));

            return true;
        }

        public static byte[] Serialize<T>(this T source) where T : ISerializable
        {
            byte[] bytes = new byte[0];

            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter
                {
                    AssemblyFormat = FormatterAssemblyStyle.Simple
                };
                formatter.Serialize(ms, source);
                bytes = ms.ToArray();
            }

            return bytes;
        }
    }
}
