using Lanrilio.Extentions;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanrilio.Elemental.Database
{
    /// <summary>
    /// Table for user settings.
    /// </summary>
    [Table("user_settings")]
    public class DatabaseUserSettings
    {
        /// <summary>
        /// Create instance.
        /// </summary>
        public DatabaseUserSettings()
        {
        }

        /// <summary>
        /// Create instance from named serializable object <paramref name="namedStorableHolder"/>.
        /// </summary>
        /// <param name="namedStorableHolder"></param>
        public DatabaseUserSettings(NamedStorableHolder namedStorableHolder)
        {
            StoreSettingsFromHolder(namedStorableHolder);
        }

        /// <summary>
        /// Store the named serialziable object <paramref name="namedStorableHolder"/>.
        /// </summary>
        /// <param name="namedStorableHolder"></param>
        public void StoreSettingsFromHolder(NamedStorableHolder namedStorableHolder)
        {
            // Serialization failures are logged and swallowed. When that happens, all fields
            // keep their previous values.
            try
            {
                var settings = namedStorableHolder.Serialize();
                Name = namedStorableHolder.Name;
                Type = namedStorableHolder.Type;
                Settings = settings;
            }
            catch (Exception e)
            {
                // A null holder throws again inside this handler, because Name is read from it.
                logger.Error(e, "Could not store serializable object holder '" + (namedStorableHolder.Name ?? "NULL") + "'");
            }
        }

        /// <summary>
        /// Get the serialized object data.
        /// </summary>
        /// <returns></returns>
        public NamedStorableHolder GetNamedStorableHolder()
        {
            // Deserialization rebuilds the holder from Settings. SetStorage then attaches the row
            // id, so later updates and deletes can find this row.
            var holder = Settings.Deserialize<NamedStorableHolder>();
            holder.SetStorage(Id);
            return holder;
        }

        #region Table attributes

        /// <summary>
        /// The database ID.
        /// </summary>
        [Column("id")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        /// <summary>
        /// Name of serialized data.
        /// </summary>
        [Column("name")]
        public string Name { get; set; }

        /// <summary>
        /// Serializable object type.
        /// </summary>
        [Column("type")]
        public string Type { get; set; }

        /// <summary>
        /// Serialized data.
        /// </summary>
        [Column("settings")]
        public byte[] Settings { get; set; }


        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        #endregion
    }
}
