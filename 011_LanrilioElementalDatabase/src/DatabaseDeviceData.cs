using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Extentions;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DataEntry = Lanrilio.Elemental.Generalized.Data.DataEntry;

namespace Lanrilio.Elemental.Database
{
    /// <summary>
    /// A database device data entry.
    /// </summary>
    [Table("device_data")]
    public class DatabaseDeviceData : DataTable<Lanrilio.Elemental.Generalized.Data.DataEntryId>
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
        /// Database Device ID.
        /// Foreign Key to the device.
        /// </summary>
        [Column("device_id")]
        [Required]
        [ForeignKey(nameof(Device))]
        public long DeviceId { get; set; }

        /// <summary>
        /// Data Entry type.
        /// </summary>
        [Column("data_id")]
        [Required]
        public override DataEntryId DataId { get; set; }

        /// <summary>
        /// Parent device.
        /// </summary>
        public DatabaseDevice Device { get; set; }

        #endregion


        #region Constructors

        /// <summary>
        /// Create an instance.
        /// </summary>
        public DatabaseDeviceData()
        {

        }

        /// <summary>
        /// Create an instance.
        /// </summary>
        /// <param name="dataEntry">The data entry.</param>
        public DatabaseDeviceData(DataEntry dataEntry)
        {
            // A stored entry keeps its id, so the row maps to the existing record instead of a new
            // one.
            if (dataEntry.StorageId.HasValue == true)
            {
                Id = dataEntry.StorageId.Value;
            }

            DataId = dataEntry.Id;
            Index = dataEntry.Index;

            // Same type order as DataTable.Update; only one value column ends up set.
            if (dataEntry.Value.IsInteger() == true || dataEntry.Value is Enum)
            {
                ValueInt = Convert.ToInt32(dataEntry.Value);
            }
            else if (dataEntry.Value.IsDecimal() == true)
            {
                ValueFloat = Helpers.CheckAndAdjustFloat(Convert.ToSingle(dataEntry.Value));
            }
            else if (dataEntry.ValueType == typeof(string))
            {
                ValueString = (string)dataEntry.Value;
            }
            else
            {
                ValueBytes = (byte[])dataEntry.Value;
            }
        }


        #endregion

        #region Methods

        /// <summary>
        /// Read the data entry from database.
        /// </summary>
        /// <returns>The data entry.</returns>
        public DataEntry GetDataEntry()
        {
            // A row with all four value columns null yields an entry with a null value.
            object value = null;

            if (ValueInt != null)
            {
                value = (int)ValueInt;
            }
            else if (ValueFloat != null)
            {
                value = (float)ValueFloat;
            }
            else if (ValueString != null)
            {
                value = ValueString;
            }
            else if (ValueBytes != null)
            {
                value = ValueBytes;
            }

            return new DataEntry(DataId, value, Id, Index);
        }

        /// <summary>
        /// Update from data entry.
        /// </summary>
        /// <param name="dataEntry">The data entry.</param>
        public void Update(DataEntry dataEntry)
        {
            // The base result, which tells whether anything changed, is discarded.
            base.Update(dataEntry);
        }

        #endregion

    }

}
