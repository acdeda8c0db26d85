/*
 * Stores an object as its assembly-qualified type name plus XML text and rebuilds it later. The
 * defining assembly is loaded by name without its version, so an older or newer build of it still
 * resolves.
 */
using Lanrilio.Extentions;
using System;
using System.IO;
using System.Xml.Serialization;

namespace Lanrilio
{
    public class XmlObjectHolder
    {
        private XmlObjectHolder(string type, string data)
        {
            Type = type;
            Data = data;
        }
        public string Type { get; set; }
        public string Data { get; set; }

        public object GetObject()
        {
            // The resolver clears the version before Assembly.Load; if the type still cannot be
            // found, type is null and the lines below throw.
            System.Type type = System.Type.GetType(Type, name => { name.Version = null; return System.Reflection.Assembly.Load(name); }, null);

            // need to remove version as its a shaky way to match the 
            // object type if assembly version has changed.
            object o;
            System.Reflection.AssemblyName assemblyName = type.Assembly.GetName();
            assemblyName.Version = null;
            // Rebuilds the type name with the versionless assembly name, so the serializer binds
            // to whichever build was loaded.
            System.Type deserializeType = System.Type.GetType(type.FullName + ", " + assemblyName.FullName); // this is ugly, but functional.
            using (StringReader str = new StringReader(Data))
            {
                XmlSerializer xml = new XmlSerializer(deserializeType);
                o = xml.Deserialize(str);
            }

            return Convert.ChangeType(o, deserializeType);
        }

        public static XmlObjectHolder Create<T>(T serializableObject) where T : IXmlSerializable
        {
            var serialized = serializableObject.XmlSerialize();

            // Records typeof(T), the static type used for serialization, not the object's runtime
            // type.
            return new XmlObjectHolder(typeof(T).AssemblyQualifiedName, serialized);
        }
    }
}
