using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Extentions;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using AdditionalDataEntry = Lanrilio.Elemental.Generalized.Data.AdditionalDataEntry;

namespace Lanrilio.Elemental.Database
{
    /// <summary>
    /// A database device additional data entry.
    /// </summary>
    [Table("device_additional_data")]
    public class DatabaseDeviceAdditionalData : DataTable<Lanrilio.Elemental.Generalized.Data.AdditionalDataEntryId>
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
        /// Additional Data Entry type.
        /// </summary>
        [Column("additional_data_id")]
        [Required]
        public override AdditionalDataEntryId DataId { get; set; }

        /// <summary>
        /// Parent device.
        /// </summary>
        public DatabaseDevice Device { get; set; }

        #endregion


        #region Constructors

        /// <summary>
        /// Create an instance.
        /// </summary>
        public DatabaseDeviceAdditionalData()
        {

        }

        /// <summary>
        /// Create an instance.
        /// </summary>
        /// <param name="dataEntry">The additional data entry.</param>
        public DatabaseDeviceAdditionalData(AdditionalDataEntry dataEntry)
        {
            // A stored entry keeps its id, so the row maps to the existing record instead of a new
            // one.
            if (dataEntry.StorageId.HasValue == true)
            {
                Id = dataEntry.StorageId.Value;
            }

            DataId = dataEntry.Id;
            Index = dataEntry.Index;

            // Same type order as DataTable.Update: integers and enums, then decimals, then string,
            // and everything else is cast to bytes.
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
        public AdditionalDataEntry GetAdditionalDataEntry()
        {
            // The read order int, float, string, bytes matches the order used for writing; a row
            // with every value column null yields an entry with a null value.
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

            return new AdditionalDataEntry(DataId, value, Id, Index);
        }

        /// <summary>
        /// Update from data entry.
        /// </summary>
        /// <param name="additionalDataEntry">The data entry.</param>
        public void Update(AdditionalDataEntry additionalDataEntry)
        {
            // The base result, which tells whether anything changed, is discarded.
            base.Update(additionalDataEntry);
        }

        #endregion

    }

}
