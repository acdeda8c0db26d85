/*
 * Stores one data entry of a reading as a row, using the same typed-column scheme as additional
 * data. Spectra and images are also serialized into the byte column. GetReadingDataEntry reverses
 * the mapping and turns bytes back into an Image only for the camera image ids. Update forwards to
 * the base update and records no change time.
 */
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Extentions;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanrilio.Elemental.Database
{
    [Table("reading_data")]
    public class DatabaseReadingData : DataTable<DataEntryId>
    {
        public DatabaseReadingData() : base()
        {
        }

        public DatabaseReadingData(DataEntry dataEntry) : base()
        {
            Index = dataEntry.Index;

            if (dataEntry.StorageId.HasValue)
                Id = dataEntry.StorageId.Value;

            DataId = dataEntry.Id;

            // Integers, enums and bools are stored as int, so true becomes 1; a value outside the
            // int range makes Convert.ToInt32 throw OverflowException.
            if(dataEntry.Value.IsInteger() || dataEntry.Value is Enum || dataEntry.Value is bool)
            {
                ValueInt = Convert.ToInt32(dataEntry.Value);
            }
            else if(dataEntry.Value.IsDecimal())
            {
                // Decimal values are converted to float before being stored.
                ValueFloat = Helpers.CheckAndAdjustFloat(Convert.ToSingle(dataEntry.Value));
            }
            else if(dataEntry.ValueType == typeof(string))
            {
                ValueString = (string)dataEntry.Value;
            }
            else if(dataEntry.ValueType == typeof(Katana.Spectrum))
            {
                ValueBytes = ((Katana.Spectrum)dataEntry.Value).Serialize();
            }
            else if(dataEntry.ValueType == typeof(Image))
            {
                ValueBytes = ((Image)dataEntry.Value).Serialize();
            }
            else
            {
                // Any remaining value must be a byte array, or the cast throws
                // InvalidCastException.
                ValueBytes = (byte[])dataEntry.Value;
            }
        }

        public DataEntry GetReadingDataEntry()
        {
            object value = null;
            // Columns are read in the same order the constructor fills them, so a stored bool or
            // enum is returned as an int.
            if (ValueInt != null)
                value = ValueInt;
            else if (ValueFloat != null)
                value = ValueFloat;
            else if (ValueString != null)
                value = ValueString;
            else if (ValueBytes != null)
            {
                // Only these camera image ids are turned back into an Image; other byte values,
                // including serialized spectra, are returned as raw bytes.
                if (DataId == DataEntryId.CAMERA_IMAGE || DataId == DataEntryId.CAMERA_MICRO_IMAGE || DataId == DataEntryId.CAMPERA_MACRO_IMAGE)
                {
                    value = ValueBytes.Deserialize<Image>();
                }
                else
                {
                    value = ValueBytes;
                }
            }

            return new DataEntry(DataId, value, Id, Index);
        }

        public void Update(DataEntry dataEntry)
        {
            // The bool result of base.Update is discarded, because this row has no change time to
            // refresh.
            base.Update(dataEntry);
        }

        [Key]
        [Column("id")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        /// <summary>
        /// Foreign key to the owning reading, tied to the Reading navigation property below.
        /// </summary>
        [Required]
        [Column("reading_id")]
        [ForeignKey("Reading")]
        public long ReadingId { get; set; }

        [Required]
        [Column("data_id")]
        public override DataEntryId DataId { get; set; }

        public DatabaseReading Reading { get; set; }
    }
}
