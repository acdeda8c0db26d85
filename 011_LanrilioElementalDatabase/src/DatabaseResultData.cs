using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Extentions;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using static Lanrilio.Elemental.Generalized.Reading;

namespace Lanrilio.Elemental.Database
{
    /// <summary>
    /// Table for result data.
    /// </summary>
    [Table("result_data")]
    public class DatabaseResultData : DataTable<DataEntryId>
    {
        /// <summary>
        /// Create instance.
        /// </summary>
        public DatabaseResultData()
        {
        }

        /// <summary>
        /// Create instance from result <paramref name="result"/> and data entry <paramref name="dataEntry"/>.
        /// </summary>
        /// <param name="result"></param>
        /// <param name="dataEntry"></param>
        public DatabaseResultData(Result result, DataEntry dataEntry)
            : base()
        {
            // Index is copied before the ids so that every row keeps its position within the
            // result's data.
            Index = dataEntry.Index;

            if (dataEntry.StorageId != null) Id = (long)dataEntry.StorageId;
            if (result.StorageId != null) ResultId = (long)result.StorageId;

            DataId = dataEntry.Id;

            // Booleans and enums are stored as ints and read back as ints.
            if (dataEntry.Value.IsInteger() || 
                dataEntry.Value is Enum ||
                dataEntry.Value is Boolean)
            
            {
                ValueInt = Convert.ToInt32(dataEntry.Value);
            }
            else if (dataEntry.Value.IsDecimal())
            {
                // Any boxed decimal type is converted to float.
                ValueFloat = Helpers.CheckAndAdjustFloat(Convert.ToSingle(dataEntry.Value));
            }
            else if (dataEntry.ValueType == typeof(string))
            {
                ValueString = (string)dataEntry.Value;
            }
            else if (dataEntry.ValueType == typeof(FenXT.PeakResult))
            {
                // A peak result is stored in serialized form. On read, GetResultDataEntry returns
                // the raw bytes, not a PeakResult.
                ValueBytes = ((FenXT.PeakResult)dataEntry.Value).Serialize();
            }
            else if (dataEntry.ValueType == typeof(FenXT.PeakResult[]))
            {
                // Every element is stored in serialized form, one after another; an empty array
                // stores empty bytes.
                ValueBytes = ((FenXT.PeakResult[])dataEntry.Value).SelectMany(peakResult => peakResult.Serialize()).ToArray();
            }
            else
            {
                ValueBytes = (byte[])dataEntry.Value;
            }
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
        /// The unique ID of the related result.
        /// </summary>
        [Column("result_id")]
        [Required]
        [ForeignKey("Result")]
        public long ResultId { get; set; }

        /// <summary>
        /// Data entry ID.
        /// </summary>
        [Column("data_id")]
        [Required]
        public override DataEntryId DataId { get; set; }

        /// <summary>
        /// The result.
        /// </summary>
        public DatabaseResult Result { get; set; }

        #endregion

        /// <summary>
        /// Get the serialized object data.
        /// </summary>
        /// <returns></returns>
        public DataEntry GetResultDataEntry()
        {
            // The first non-null column wins, in the order int, float, string, bytes. If all are
            // null, the entry value is null.
            object value = null;

            if (ValueInt != null) value = ValueInt;
            else if (ValueFloat != null) value = ValueFloat;
            else if (ValueString != null) value = ValueString;
            else if (ValueBytes != null) value = ValueBytes;

            return new DataEntry(DataId, value, Id, Index);
        }
    }
}
