/*
 * Round-trips IXmlSerializable objects through XML strings with an XmlSerializer built for the
 * static type T.
 */
using System.IO;
using System.Xml.Serialization;

namespace Lanrilio.Extentions
{
    public static class XmlSerializableExtentions
    {
        public static string XmlSerialize<T>(this T xmlSerializable) where T : IXmlSerializable
        {
            using (StringWriter str = new StringWriter())
            {
                XmlSerializer xml = new XmlSerializer(typeof(T));
                xml.Serialize(str, xmlSerializable);
                // The text comes from a StringWriter, so its XML declaration names utf-16
                // encoding.
                return str.ToString();
            }
        }

        public static T XmlDeserialize<T>(this string xmlString) where T : IXmlSerializable
        {
            using (StringReader str = new StringReader(xmlString))
            {
                XmlSerializer xml = new XmlSerializer(typeof(T));
                // Deserialize throws InvalidOperationException when the text is not valid XML for
                // T.
                return (T)xml.Deserialize(str);
            }
        }
    }
}
