/*
 * Turns an XmlNode into an object of type T by writing its outer XML to a memory stream and
 * running XmlSerializer over it.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Lanrilio.Extentions
{
    public static class XmlExtentions
    {
        public static T ConvertNode<T>(this XmlNode node) where T : class
        {
            MemoryStream stm = new MemoryStream();

            StreamWriter stw = new StreamWriter(stm);
            stw.Write(node.OuterXml);
            stw.Flush();

            // Rewound after the flush so the serializer reads from the first byte.
            stm.Position = 0;

            XmlSerializer ser = new XmlSerializer(typeof(T));
            T result = (ser.Deserialize(stm) as T);
            return result;
        }
    }
}
