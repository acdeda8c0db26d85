using Lanrilio.Elemental.Materials;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.IO;

namespace Lanrilio.Elemental.Database
{
    /// <summary>
    /// Table for submitted material libraries.
    /// </summary>
    [Table("factory_material_libraries")]
    public class DatabaseFactoryMaterialLibrary
    {
        /// <summary>
        /// Create instance.
        /// </summary>
        public DatabaseFactoryMaterialLibrary()
        {
        }

        /// <summary>
        /// Create instance from <see cref="MaterialLibrary"/> <paramref name="materialLibrary"/>.
        /// </summary>
        /// <param name="materialLibrary"></param>
        public DatabaseFactoryMaterialLibrary(MaterialLibrary materialLibrary)
        {
            Update(materialLibrary);
        }

        /// <summary>
        /// Update this instance from <see cref="MaterialLibrary"/> <paramref name="materialLibrary"/>.
        /// </summary>
        /// <param name="materialLibrary"></param>
        public void Update(MaterialLibrary materialLibrary)
        {
            // Name is the primary key. Changing it on a tracked entity conflicts with Entity
            // Framework key tracking.
            Name = materialLibrary.Name;
            Version = materialLibrary.Version;

            using (MemoryStream ms = new MemoryStream())
            {
                // The library writes itself into the stream, and ToArray copies the whole buffer,
                // whatever the stream position is.
                materialLibrary.GetSerializedData(ms);
                MaterialLibraryData = ms.ToArray();
            }
        }

        /// <summary>
        /// Load a material library from this instance.
        /// </summary>
        /// <returns></returns>
        public MaterialLibrary GetMaterialLibrary()
        {
            // The stream is read-only over the stored bytes. A null MaterialLibraryData makes the
            // MemoryStream constructor throw ArgumentNullException.
            using (MemoryStream ms = new MemoryStream(MaterialLibraryData, false))
            {
                return MaterialLibrary.FromSerializedData(ms);
            }
        }

        /// <summary>
        /// Material library name.
        /// </summary>
        [Column("name")]
        [Key]
        public string Name { get; set; }

        /// <summary>
        /// Material library version string.
        /// </summary>
        [Column("version")]
        public string VersionString { get; set; }

        /// <summary>
        /// Material library.
        /// </summary>
        [Column("material_library")]
        public byte[] MaterialLibraryData { get; set; }

        /// <summary>
        /// Material library version.
        /// </summary>
        [NotMapped]
        public Version Version 
        { 
            get
            {
                // The Version is parsed on every read. A null or malformed VersionString throws.
                return new Version(VersionString);
            }
            set
            {
                VersionString = value.ToString();
            }
        }
    }
}
