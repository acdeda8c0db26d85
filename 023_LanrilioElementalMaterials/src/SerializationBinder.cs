/*
 * Controls the assembly names written to and read from serialized streams. On write, types from an
 * assembly whose simple name matches the MaterialLibrary assembly are tagged with that assembly's
 * full name. On read, every type name is resolved in the executing assembly regardless of the
 * stored assembly name.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace Lanrilio.Elemental.Materials
{
    public sealed class SerializationBinder : System.Runtime.Serialization.SerializationBinder
    {
        public override void BindToName(Type serializedType, out string assemblyName, out string typeName)
        {
            if(serializedType.Assembly.GetName().Name.Equals(typeof(MaterialLibrary).Assembly.GetName().Name))
                assemblyName = typeof(MaterialLibrary).Assembly.FullName;
            else
                assemblyName = serializedType.Assembly.FullName;
            typeName = serializedType.FullName;
        }
        public override Type BindToType(string assemblyName, string typeName)
        {
            assemblyName = Assembly.GetExecutingAssembly().FullName;
            // Type.GetType returns null when the type is not found in that assembly.
            return Type.GetType(typeName + ", " + assemblyName);
        }
    }
}
