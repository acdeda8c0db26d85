/*
 * Maps a Device to a row of the device table with its data and additional data rows, and back. The
 * Device constructor builds a new row tree for inserting, and GetDevice rebuilds a Device from
 * loaded rows. Update merges a Device's entries into the existing child rows, and UpdateSync
 * copies only the sync columns. In EntityFrameworkDatabase, WriteDataForDevice calls Update and
 * WriteSyncDataForDevice calls UpdateSync on a row found by storage id, then save the context.
 */
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using AdditionalDataEntry = Lanrilio.Elemental.Generalized.Data.AdditionalDataEntry;
using DataEntry = Lanrilio.Elemental.Generalized.Data.DataEntry;

namespace Lanrilio.Elemental.Database
{
    /// <summary>
    /// A database device.
    /// </summary>
    [Table("device")]
    public class DatabaseDevice
    {
        #region Properties

        /// <summary>
        /// Database ID.
        /// </summary>
        [Column("id")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        /// <summary>
        /// Device Type.
        /// </summary>
        [Column("device")]
        [Required]
        public DeviceType DeviceType { get; set; }

        /// <summary>
        /// Device Serial Number.
        /// </summary>
        [Column("serial_number")]
        [Required]
        public string SerialNumber { get; set; }

        /// <summary>
        /// First Sync identifier.
        /// </summary>
        [Column("first_reading_id")]
        public long? FirstSyncReadingId { get; set; }

        /// <summary>
        /// Last Sync identifier.
        /// </summary>
        [Column("last_reading_id")]
        public long? LastSyncReadingId { get; set; }

        /// <summary>
        /// Last Sync timestamp.
        /// </summary>
        [Column("last_time_stamp", TypeName = "DATETIME")]
        public DateTime? LastSyncReadingTimeStamp { get; set; }

        /// <summary>
        /// Last Sync timestamp.
        /// </summary>
        [Column("last_sync", TypeName = "DATETIME")]
        public DateTime? LastSyncTimeStamp { get; set; }

        /// <summary>
        /// Synchronization of readings completed successfully.
        /// </summary>
        [Column("sync_completed")]
        public bool SyncCompleted { get; set; }

        /// <summary>
        /// Device data.
        /// </summary>
        [InverseProperty("Device")]
        public ICollection<DatabaseDeviceData> DeviceData { get; set; }

        /// <summary>
        /// Device additional data.
        /// </summary>
        [InverseProperty("Device")]
        public ICollection<DatabaseDeviceAdditionalData> DeviceAdditionalData { get; set; }

        /// <summary>
        /// Readings.
        /// </summary>
        [InverseProperty("Device")]
        public ICollection<DatabaseReading> Readings { get; set; }


        #endregion

        #region Constructors

        /// <summary>
        /// Create an instance.
        /// </summary>
        public DatabaseDevice()
        {
            // DeviceAdditionalData is left null here; GetDevice treats a null collection as empty.
            DeviceData = new HashSet<DatabaseDeviceData>();
            Readings = new HashSet<DatabaseReading>();
        }

        /// <summary>
        /// Create an instance.
        /// </summary>
        /// <param name="device">The device.</param>
        public DatabaseDevice(Device device)
        {
            // Without a storage id, Id keeps 0, the default that an identity key leaves for the
            // database to generate on insert.
            if (device.StorageId.HasValue == true)
            {
                Id = device.StorageId.Value;
            }

            DeviceType = device.DeviceType;
            FirstSyncReadingId = device.FirstSyncReadingId;
            LastSyncReadingId = device.LastSyncReadingId;
            LastSyncReadingTimeStamp = device.LastSyncReadingTimeStamp;
            LastSyncTimeStamp = device.LastSyncTimeStamp;
            SerialNumber = device.SerialNumber;

            // Each child row picks its value column from the value's type; ToList gives
            // collections that Update can later add to and remove from.
            DeviceData = device.Data.Select(de => new DatabaseDeviceData(de)).ToList();
            DeviceAdditionalData = device.AdditionalData.Select(de => new DatabaseDeviceAdditionalData(de)).ToList();
            SyncCompleted = device.LastSyncCompleted;
        }

        #endregion


        #region Methods

        /// <summary>
        /// Read the device from the database.
        /// </summary>
        /// <returns>The device.</returns>
        public Device GetDevice()
        {
            // Both collections start empty, so a device with no loaded rows still gets non-null
            // data collections.
            DataCollection<DataEntry, Generalized.Data.DataEntryId> deviceData = new DataCollection<Generalized.Data.DataEntry, Generalized.Data.DataEntryId>();

            if (DeviceData != null)
            {
                // Rows are sorted by Index before AddArray, so entries come back in index order
                // whatever order the database returned them in.
                deviceData.AddArray(DeviceData.Select(databaseEntry => databaseEntry.GetDataEntry()).OrderBy(entry => entry.Index).ToArray());
            }

            DataCollection<AdditionalDataEntry, Generalized.Data.AdditionalDataEntryId> deviceAdditionalData = new DataCollection<AdditionalDataEntry, Generalized.Data.AdditionalDataEntryId>();

            if (DeviceAdditionalData != null)
            {
                deviceAdditionalData.AddArray(DeviceAdditionalData.Select(databaseEntry => databaseEntry.GetAdditionalDataEntry()).OrderBy(entry => entry.Index).ToArray());
            }

            // Id becomes the storage id, which the write methods later use to find this row again.
            Device device = new Device(SerialNumber, DeviceType, deviceData, deviceAdditionalData, Id);
            
            // Sync state is restored only when all four nullable values are set; if any is
            // missing, none is applied, SyncCompleted included.
            if (LastSyncReadingId.HasValue == true && LastSyncReadingTimeStamp.HasValue == true && LastSyncTimeStamp.HasValue == true && FirstSyncReadingId.HasValue == true)
            {
                device.SetLastSync(LastSyncReadingId.Value, FirstSyncReadingId.Value, LastSyncReadingTimeStamp.Value, LastSyncTimeStamp.Value, SyncCompleted);
            }

            return device;
        }

        /// <summary>
        /// Update from a device.
        /// </summary>
        public void Update(Lanrilio.Elemental.Generalized.Device device)
        {
            // Sync columns are not touched here; UpdateSync handles them.
            DeviceType = device.DeviceType;
            SerialNumber = device.SerialNumber;

            foreach (DataEntry entry in device.Data)
            {
                // Rows are keyed by DataId and Index together; with duplicate keys only the first
                // match is updated. For example, device entries (A,0) and (A,1) against stored
                // rows (A,0) and (B,0) update (A,0), add (A,1) here and remove (B,0) below.
                DatabaseDeviceData dd = DeviceData.Where(d => d.DataId == entry.Id && d.Index == entry.Index).FirstOrDefault();

                if (dd != null)
                {
                    dd.Update(entry);
                }
                else
                {
                    DeviceData.Add(new DatabaseDeviceData(entry));
                }
            }

            // Removing items from DeviceData inside the foreach over it would break the
            // enumeration, so rows to drop are collected into a list first.
            List<DatabaseDeviceData> deleteData = new List<DatabaseDeviceData>();
            foreach (DatabaseDeviceData databaseEntry in DeviceData)
            {
                // Rows added by the loop above always find their entry here, so they are kept.
                if (device.Data.Any(entry => entry.Id == databaseEntry.DataId && entry.Index == databaseEntry.Index) == false)
                {
                    deleteData.Add(databaseEntry);
                }
            }

            foreach (DatabaseDeviceData databaseEntry in deleteData)
            {
                DeviceData.Remove(databaseEntry);
            }


            // Additional data goes through the same update, add and remove passes, keyed by DataId
            // and Index.
            foreach (AdditionalDataEntry entry in device.AdditionalData)
            {
                DatabaseDeviceAdditionalData dd = DeviceAdditionalData.Where(d => d.DataId == entry.Id && d.Index == entry.Index).FirstOrDefault();

                if (dd != null)
                {
                    dd.Update(entry);
                }
                else
                {
                    DeviceAdditionalData.Add(new DatabaseDeviceAdditionalData(entry));
                }
            }

            List<DatabaseDeviceAdditionalData> deleteAdditionalData = new List<DatabaseDeviceAdditionalData>();
            foreach (DatabaseDeviceAdditionalData databaseEntry in DeviceAdditionalData)
            {
                if (device.AdditionalData.Any(entry => entry.Id == databaseEntry.DataId && entry.Index == databaseEntry.Index) == false)
                {
                    deleteAdditionalData.Add(databaseEntry);
                }
            }

            foreach (DatabaseDeviceAdditionalData databaseEntry in deleteAdditionalData)
            {
                DeviceAdditionalData.Remove(databaseEntry);
            }
        }

        /// <summary>
        /// Update the sync state from a device.
        /// </summary>
        public void UpdateSync(Lanrilio.Elemental.Generalized.Device device)
        {
            // Copies the five sync values as they are, without the all-set check that GetDevice
            // applies when reading them back.
            FirstSyncReadingId = device.FirstSyncReadingId;
            LastSyncReadingId = device.LastSyncReadingId;
            LastSyncReadingTimeStamp = device.LastSyncReadingTimeStamp;
            LastSyncTimeStamp = device.LastSyncTimeStamp;
            SyncCompleted = device.LastSyncCompleted;
        }


        #endregion

    }

}
