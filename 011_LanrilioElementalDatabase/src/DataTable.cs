/*
 * Stores one typed value per row in one of four nullable columns and keeps it in step with an
 * IDataEntry. Update copies the entry's Index, then picks the column by the value's kind. Integers
 * and enums go to value_int, decimals to value_float after Helpers.CheckAndAdjustFloat, strings to
 * value_string and anything else to value_bytes. When a branch writes its column it clears the
 * other three, and the return value tells the caller whether any field changed.
 */
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Extentions;
using System;

namespace Lanrilio.Elemental.Database
{
    /// <summary>
    /// Base class for database tables holding a single data value.
    /// </summary>
    public abstract class DataTable<T> where T : struct, IComparable, IFormattable, IConvertible
    {

        #region Database Table Fields

        [System.ComponentModel.DataAnnotations.Schema.Column("value_int")]
        public int? ValueInt { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("value_string")]
        public string ValueString { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("value_float")]
        public float? ValueFloat { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("value_bytes")]
        public byte[] ValueBytes { get; set; }

        /// <summary>
        /// Position of the value among entries with the same DataId; DatabaseDevice.Update matches
        /// rows by the pair of DataId and Index.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("index")]
        [System.ComponentModel.DataAnnotations.Required]
        public int Index { get; set; }

        #endregion


        #region Properties

        /// <summary>
        /// Each derived table maps this to its own column, such as data_id or additional_data_id.
        /// </summary>
        public abstract T DataId { get; set; }

        #endregion


        #region Update Methods

        #pragma warning disable S4275

        /// <summary>
        /// Update with a new DataEntryBundle.
        /// </summary>
        /// <param name="dataEntry">DataEntry</param>
        /// <returns></returns>
        public bool Update(IDataEntry<T> dataEntry)
        {
            bool updated = false;

            // An index change alone makes Update return true, even when the value is unchanged.
            if (this.Index != dataEntry.Index)
            {
                this.Index = dataEntry.Index;
                updated = true;
            }

            if (dataEntry.Value.IsInteger() == true || dataEntry.Value is Enum)
            {
                // Enums are stored as their int value; an integer outside the int range makes
                // Convert.ToInt32 throw OverflowException.
                int i = Convert.ToInt32(dataEntry.Value);
                if (this.ValueInt != i)
                {
                    this.ValueInt = i;
                    this.ValueFloat = null;
                    this.ValueString = null;
                    this.ValueBytes = null;
                    updated = true;
                }
            }
            else if (dataEntry.Value.IsDecimal() == true)
            {
                // Infinities and NaN are mapped before comparing, so positive infinity is stored
                // and compared as float.MaxValue and NaN as 0.
                float f = Helpers.CheckAndAdjustFloat(Convert.ToSingle(dataEntry.Value));
                if (this.ValueFloat != f)
                {
                    this.ValueInt = null;
                    this.ValueFloat = f;
                    this.ValueString = null;
                    this.ValueBytes = null;
                    updated = true;
                }
            }
            else if (dataEntry.ValueType == typeof(string))
            {
                string b = (string)dataEntry.Value;
                // A null stored string always counts as a change, so writing a null value over a
                // null column still returns true.
                if (this.ValueString == null || this.ValueString != b)
                {
                    this.ValueInt = null;
                    this.ValueFloat = null;
                    this.ValueString = b;
                    this.ValueBytes = null;
                    updated = true;
                }
            }
            else
            {
                // Every value that is not an integer, enum, decimal or string is cast to byte[];
                // any other type throws InvalidCastException.
                byte[] b = (byte[])dataEntry.Value;
                if (this.ValueBytes == null || this.ValueBytes != b)
                {
                    this.ValueInt = null;
                    this.ValueFloat = null;
                    this.ValueString = null;
                    this.ValueBytes = b;
                    updated = true;
                }
            }

            return updated;
        }

        #pragma warning restore S4275

        #endregion
    }
}
