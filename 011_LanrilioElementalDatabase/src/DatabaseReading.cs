/*
 * Maps a reading and its child rows to the reading table and converts between that entity and the
 * domain Reading. The device-and-reading constructor builds the full row graph for a first save.
 * Store appends only child entries that have no StorageId yet. Update reconciles the stored
 * additional data and user data against a Reading by matching keys, then updates, adds and removes
 * rows. GetReading goes the other way, rebuilding a Reading from whichever child collections are
 * non-null, ordered by their stored index or order.
 */
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Extentions;
using NLog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Lanrilio.Elemental.Database
{
    [Table("reading")]
    public class DatabaseReading
    {
        /// <summary>
        /// Shared by all instances and written to only by GetReading, when a reading has no device.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Starts every child collection as an empty HashSet, so Store and Update can call Add on a
        /// fresh entity without a null check.
        /// </summary>
        public DatabaseReading()
        {
            Data = new HashSet<DatabaseReadingData>();
            AdditionalData = new HashSet<DatabaseReadingAdditionalData>();
            UserData = new HashSet<DatabaseReadingUserData>();
            Results = new HashSet<DatabaseResult>();
        }

        /// <summary>
        /// device.StorageId is copied only when it has a value; otherwise GetStorage decides whether
        /// a new device row is created.
        /// </summary>
        public DatabaseReading(Device device, Reading reading)
            : this()
        {
            // A reading that was already saved keeps its StorageId as the key, so it maps to its
            // existing row; otherwise Id stays 0 for the identity column to fill.
            if (reading.StorageId.HasValue)
                Id = reading.StorageId.Value;
            if (reading.StorageTimeStamp.HasValue)
                TimeStamp = reading.StorageTimeStamp.Value;

            if (device.StorageId.HasValue)
                DeviceId = device.StorageId.Value;
            // The enums are stored as their integer values, and GetReading casts them back.
            Type = (int)reading.Type;
            Flags = (int)reading.Flags;
            DeviceNumber = reading.Number;
            DeviceTimeStamp = reading.TimeStamp;
            Source = (int)reading.Source;
            TimeStamp = DateTime.Now;

            if (device.GetStorage())
                DeviceId = device.StorageId.Value;
            else
                Device = new DatabaseDevice(device);

            // The child collections are rebuilt from the reading, replacing the empty sets made by
            // the parameterless constructor.
            Data = reading.Data.Select(entry => new DatabaseReadingData(entry)).ToArray();
            AdditionalData = reading.AdditionalData.Select(entry => new DatabaseReadingAdditionalData(entry)).ToArray();
            UserData = new List<DatabaseReadingUserData>();
            // Each user entry is stored with the order value that For passes alongside it, so
            // GetReading can restore the sequence.
            reading.UserData.For((userEntry, order) => {
                UserData.Add(new DatabaseReadingUserData(userEntry, order));
            });

            Results = reading.Results.Select(result => new DatabaseResult(result)).ToArray();
        }

        public Reading GetReading()
        {
            DateTime? timeStamp = DeviceTimeStamp;
            if (!timeStamp.HasValue)
                throw new Exception("Error getting the device time stamp for the reading.");

            // Each collection is checked for null so that a navigation that was not loaded gives
            // an empty DataCollection, not an error. Entries are sorted by Index before being
            // added, so rows read back with indexes 2, 0, 1 are added as 0, 1, 2.
            var data = new DataCollection<DataEntry, DataEntryId>();
            if (Data != null)
                data.AddArray(Data.Select(databaseDataEntry => databaseDataEntry.GetReadingDataEntry()).OrderBy(entry => entry.Index).ToArray());
            var additionalData = new DataCollection<AdditionalDataEntry, AdditionalDataEntryId>();
            if (AdditionalData != null)
                additionalData.AddArray(AdditionalData.Select(databaseDataEntry => databaseDataEntry.GetReadingAdditionalDataEntry()).OrderBy(entry => entry.Index).ToArray());
            var userData = new DataCollection<UserDataEntry<string>, string>();
            if(UserData != null)
                userData.AddArray(UserData.Select(ud => ud.GetUserDataEntry()).OrderBy(ud => ud.Item2).Select(ud => ud.Item1).ToArray());

            // A null Results collection gives an empty array.
            Reading.Result[] results = Results?.Select(r => r.GetResult()).ToArray() ?? new Reading.Result[0];

            // A missing Device does not stop the conversion: the warning goes to the console and
            // the log, and the reading is built with device type 0 and an empty serial number.
            if (Device == null)
            {
                Console.WriteLine($"WARNING! DEVICE IS EMPTY FOR READING ON STORAGEID {Id}!");
                logger.Error($"WARNING! DEVICE IS EMPTY FOR READING ON STORAGEID {Id}!");
            }

            return new Reading(DeviceNumber, timeStamp.Value, Device?.DeviceType ?? 0, Device?.SerialNumber ?? string.Empty, (Reading.ReadingType)Type, (Reading.ReadingFlags)Flags, (ReadingSource)Source, data, userData, additionalData, results, Id);
        }

        public void Store(Reading reading)
        {
            // Only entries without a StorageId, which have not been saved yet, are appended, and i
            // is counted over this filtered sequence rather than the full list.
            reading.UserData.Where(img => !img.StorageId.HasValue).For((item, i) =>
            {
                UserData.Add(new DatabaseReadingUserData(item, i));
            });

            foreach (AdditionalDataEntry d in reading.AdditionalData.Where(img => !img.StorageId.HasValue))
            {
                // A value that is a list of additional data entries is flattened: each nested
                // entry becomes its own row, and the container itself is not stored.
                if (d.ValueType == typeof(List<AdditionalDataEntry>))
                {
                    (d.Value as List<AdditionalDataEntry>).ForEach(ad =>
                    {
                        AdditionalData.Add(new DatabaseReadingAdditionalData(ad));
                    });
                }
                else
                {
                    AdditionalData.Add(new DatabaseReadingAdditionalData(d));
                }
            }
        }
        public void Update(Reading reading)
        {

            // Rows are matched on the pair of DataId and Index, so one id can have several rows at
            // different indexes. A matched row is updated in place, and an unmatched entry becomes
            // a new row.
            foreach (AdditionalDataEntry entry in reading.AdditionalData)
            {
                DatabaseReadingAdditionalData additionalData = AdditionalData.Where(d => d.DataId == entry.Id && d.Index == entry.Index).FirstOrDefault();
                if (additionalData != null)
                {
                    additionalData.Update(entry);
                }
                else
                {
                    AdditionalData.Add(new DatabaseReadingAdditionalData(entry));
                }
            }

            // Rows to delete are gathered first and removed in a second loop, because removing
            // from the collection while enumerating it would break the enumeration.
            List<DatabaseReadingAdditionalData> deleteAdditionalData = new List<DatabaseReadingAdditionalData>();
            foreach (DatabaseReadingAdditionalData databaseEntry in AdditionalData)
            {
                // Rows added just above always have a match, so only stored rows whose DataId and
                // Index pair is gone from the reading are removed.
                if (!reading.AdditionalData.Any(entry => entry.Id == databaseEntry.DataId && entry.Index == databaseEntry.Index))
                {
                    deleteAdditionalData.Add(databaseEntry);
                }
            }

            foreach (DatabaseReadingAdditionalData databaseEntry in deleteAdditionalData)
            {
                AdditionalData.Remove(databaseEntry);
            }

            foreach (UserDataEntry<string> entry in reading.UserData)
            {
                // User data is matched by its Name against the entry Id.
                DatabaseReadingUserData userData = UserData.Where(d => d.Name == entry.Id).FirstOrDefault();
                if (userData != null)
                {
                    userData.Update(entry);
                }
                else
                {
                    // userData is null in this branch, so the order is the count of
                    // reading.UserData; with three entries, every entry added in this call gets
                    // order 3.
                    UserData.Add(new DatabaseReadingUserData(entry, userData?.OrderId ?? reading.UserData?.Count() ?? -1));
                }
            }

            List<DatabaseReadingUserData> deleteUserData = new List<DatabaseReadingUserData>();
            foreach (DatabaseReadingUserData databaseEntry in UserData)
            {
                // Stored user data whose Name no longer appears in the reading is removed, and is
                // gathered first for the same reason as above.
                if (!reading.UserData.Any(entry => entry.Id == databaseEntry.Name))
                {
                    deleteUserData.Add(databaseEntry);
                }
            }

            foreach (DatabaseReadingUserData databaseEntry in deleteUserData)
            {
                UserData.Remove(databaseEntry);
            }
        }

        /// <summary>
        /// The constructor sets this only when the reading already carries a StorageId.
        /// </summary>
        [Key]
        [Column("id")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        /// <summary>
        /// For a first save that attaches a new DatabaseDevice, this is left unset and is filled
        /// through the Device navigation.
        /// </summary>
        [Required]
        [Column("device_id")]
        [ForeignKey("Device")]
        public long DeviceId { get; set; }

        /// <summary>
        /// The local time when the entity was built, unlike DeviceTimeStamp, which holds the time
        /// the device reported.
        /// </summary>
        [Column("time_stamp", TypeName = "DATETIME")]
        public DateTime TimeStamp { get; set; }

        [Column("type")]
        public int Type { get; set; }

        [Column("flags")]
        public int Flags { get; set; }

        [Column("device_number")]
        public int DeviceNumber { get; set; }

        [Column("device_time_stamp", TypeName = "DATETIME")]
        public DateTime DeviceTimeStamp { get; set; }

        [Column("source")]
        public int Source { get; set; }


        public DatabaseDevice Device { get; set; }
        public ICollection<DatabaseReadingData> Data { get; set; }
        public ICollection<DatabaseReadingAdditionalData> AdditionalData { get; set; }
        public ICollection<DatabaseReadingUserData> UserData { get; set; }
        public ICollection<DatabaseResult> Results { get; set; }
    }
}
