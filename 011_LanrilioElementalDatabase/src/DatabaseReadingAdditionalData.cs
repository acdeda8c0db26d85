/*
 * Stores one additional data entry of a reading as a row, putting its value into one of the typed
 * value columns inherited from DataTable. The constructor chooses the column by the value's
 * runtime type. GetReadingAdditionalDataEntry reads back the first non-null column, and Update
 * refreshes ChangedTimeStamp only when the base update reports a change.
 */
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Extentions;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanrilio.Elemental.Database
{
    [Table("reading_additional_data")]
    public class DatabaseReadingAdditionalData : DataTable<AdditionalDataEntryId>
    {
        public DatabaseReadingAdditionalData() : base()
        {
        }

        public DatabaseReadingAdditionalData(AdditionalDataEntry additionalDataEntry) : base()
        {
            Index = additionalDataEntry.Index;

            // A saved entry keeps its StorageId as the key, so it maps to its existing row.
            if (additionalDataEntry.StorageId.HasValue)
                Id = additionalDataEntry.StorageId.Value;

            DataId = additionalDataEntry.Id;

            // Integers, enums and bools all go to the int column, so true becomes 1 and an enum
            // becomes its number; an integer outside the int range makes Convert.ToInt32 throw
            // OverflowException.
            if (additionalDataEntry.Value.IsInteger() || additionalDataEntry.Value is Enum || additionalDataEntry.Value is bool)
            {
                ValueInt = Convert.ToInt32(additionalDataEntry.Value);
            }
            else if (additionalDataEntry.Value.IsDecimal())
            {
                // Other numeric values are narrowed to float and passed through
                // Helpers.CheckAndAdjustFloat before they are stored.
                ValueFloat = Helpers.CheckAndAdjustFloat(Convert.ToSingle(additionalDataEntry.Value));
            }
            else if (additionalDataEntry.ValueType == typeof(string))
            {
                ValueString = (string)additionalDataEntry.Value;
            }
            else
            {
                // Any remaining value must be a byte array, or the cast throws
                // InvalidCastException.
                ValueBytes = (byte[])additionalDataEntry.Value;
            }

            ChangedTimeStamp = DateTime.Now;
        }


        public AdditionalDataEntry GetReadingAdditionalDataEntry()
        {
            object value = null;
            // Columns are checked in the same order the constructor fills them, so a bool or enum
            // comes back as a plain int (true returns 1); if every column is null, the value is
            // null.
            if (ValueInt != null)
                value = ValueInt;
            else if (ValueFloat != null)
                value = ValueFloat;
            else if (ValueString != null)
                value = ValueString;
            else if (ValueBytes != null)
                value = ValueBytes;

            return new AdditionalDataEntry(DataId, value, Id, Index);
        }

        public void Update(AdditionalDataEntry dataEntry)
        {
            // ChangedTimeStamp moves only when base.Update returns true, so an unchanged entry
            // keeps its earlier time.
            if(base.Update(dataEntry))
            {
                ChangedTimeStamp = DateTime.Now;
            }
        }

        [Key]
        [Column("id")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        [Required]
        [Column("data_id")]
        public override AdditionalDataEntryId DataId { get; set; }
        [Column("changed_time_stamp", TypeName = "DATETIME")]
        public DateTime? ChangedTimeStamp { get; set; }
        [Required]
        [Column("reading_id")]
        [ForeignKey("Reading")]
        public long ReadingId { get; set; }

        public DatabaseReading Reading { get; set; }
    }
}
