using System.IO;

namespace Lanrilio.Elemental.Database.Properties
{
    /// <summary>
    /// Resources shipped inside the assembly.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The factory alloy material library, serialized (MaterialLibrary.GetSerializedData);
        /// seeded into every database.
        /// </summary>
        internal static byte[] factoryMaterialLibraryAlloy
        {
            get
            {
                using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("Lanrilio.Elemental.Database.Properties.factoryMaterialLibraryAlloy"))
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    stream.CopyTo(memoryStream);
                    return memoryStream.ToArray();
                }
            }
        }
    }
}
