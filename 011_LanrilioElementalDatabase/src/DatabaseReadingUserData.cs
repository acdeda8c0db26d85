/*
 * Maps one user data entry of a reading to a row of the reading_user_data table and back. The
 * constructor stores the entry's value in exactly one of four typed columns (int, float, text or
 * bytes), chosen from the value's runtime type. User-added entries fill only the Value columns,
 * unchanged predefined entries fill only the OriginalValue columns, and changed predefined entries
 * fill both. GetUserDataEntry rebuilds the entry from whichever columns are set. Update rewrites
 * just the Value columns and the change indicators of an existing row through update, resetUpdate
 * and setChangeIndicators, leaving the OriginalValue columns as first written.
 */
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Extentions;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanrilio.Elemental.Database
{
    /// <summary>
    /// Table for a reading's user data.
    /// </summary>
    [Table("reading_user_data")]
    public class DatabaseReadingUserData
    {
        /// <summary>
        /// Create instance.
        /// </summary>
        public DatabaseReadingUserData()
        {
        }

        /// <summary>
        /// Create instance from user <paramref name="userDataEntry"/> entry.
        /// </summary>
        /// <param name="userDataEntry"></param>
        /// <param name="order"></param>
        public DatabaseReadingUserData(UserDataEntry<string> userDataEntry, int order)
        {
            // Without a storage ID the entry is new, so Id keeps its default of 0 and the key is
            // left to the identity column.
            if (userDataEntry.StorageId != null) Id = (long)userDataEntry.StorageId;

            OrderId = order;
            Name = userDataEntry.Id;
            // Stored as 1 or 0; GetUserDataEntry turns it back into a boolean with
            // Convert.ToBoolean, where any nonzero value reads as true.
            UserAdded = Convert.ToInt32(userDataEntry.IsUserAdded);
            UserChanged = userDataEntry.UserWhoLastChanged;
            EntryType = userDataEntry.EntryType;

            // A null timestamp leaves ChangedTimeStamp null rather than storing a default date.
            if (userDataEntry.LastChangedTimeStamp != null) ChangedTimeStamp = (DateTime)userDataEntry.LastChangedTimeStamp;

            // User-added entries have no original value, so only the Value columns are written in
            // this branch.
            if (userDataEntry.IsUserAdded)
            {
                // Enums and booleans share the integer column; for example true is stored as 1 and
                // comes back from GetUserDataEntry as the integer 1, not as a boolean or enum.
                if (userDataEntry.Value.IsInteger() || 
                    userDataEntry.Value is Enum ||
                    userDataEntry.Value is Boolean)
                
                {
                    ValueInt = Convert.ToInt32(userDataEntry.Value);
                }
                else if (userDataEntry.Value.IsDecimal())
                {
                    // Convert.ToSingle accepts any boxed float, double or decimal that IsDecimal
                    // accepts.
                    ValueFloat = Helpers.CheckAndAdjustFloat(Convert.ToSingle(userDataEntry.Value));
                }
                else if (userDataEntry.ValueType == typeof(string))
                {
                    // Strings are recognised by the entry's declared ValueType rather than the
                    // runtime type of the value.
                    ValueString = (string)userDataEntry.Value;
                }
                else
                {
                    // Any other value is expected to be a byte array; the cast throws for any
                    // other type.
                    ValueBytes = (byte[])userDataEntry.Value;
                }
            }
            else if (!userDataEntry.IsUserAdded && userDataEntry.WasChanged)
            {
                // A changed predefined entry keeps both the new value and the original, so the row
                // can later be reset to the original.
                if (userDataEntry.Value.IsInteger() ||
                    userDataEntry.Value is Enum ||
                    userDataEntry.Value is Boolean)

                {
                    ValueInt = Convert.ToInt32(userDataEntry.Value);
                }
                else if (userDataEntry.Value.IsDecimal())
                {
                    ValueFloat = Helpers.CheckAndAdjustFloat(Convert.ToSingle(userDataEntry.Value));
                }
                else if (userDataEntry.ValueType == typeof(string))
                {
                    ValueString = (string)userDataEntry.Value;
                }
                else
                {
                    ValueBytes = (byte[])userDataEntry.Value;
                }

                // The original value is classified on its own, so an original of 3 and a new value
                // of 3.5 end up in OriginalValueInt and ValueFloat; the string test still uses the
                // shared ValueType.
                if (userDataEntry.OriginalValue.IsInteger() ||
                    userDataEntry.OriginalValue is Enum ||
                    userDataEntry.OriginalValue is Boolean)

                {
                    OriginalValueInt = Convert.ToInt32(userDataEntry.OriginalValue);
                }
                else if (userDataEntry.OriginalValue.IsDecimal())
                {
                    OriginalValueFloat = Helpers.CheckAndAdjustFloat(Convert.ToSingle(userDataEntry.OriginalValue));
                }
                else if (userDataEntry.ValueType == typeof(string))
                {
                    OriginalValueString = (string)userDataEntry.OriginalValue;
                }
                else
                {
                    OriginalValueBytes = (byte[])userDataEntry.OriginalValue;
                }
            }
            else if (!userDataEntry.IsUserAdded && !userDataEntry.WasChanged)
            {
                // An unchanged predefined entry writes only the OriginalValue columns; all Value
                // columns stay null, which GetUserDataEntry turns into a null value.
                if (userDataEntry.Value.IsInteger() ||
                     userDataEntry.Value is Enum ||
                    userDataEntry.Value is Boolean)

                {
                    OriginalValueInt = Convert.ToInt32(userDataEntry.Value);
                }
                else if (userDataEntry.Value.IsDecimal())
                {
                    OriginalValueFloat = Helpers.CheckAndAdjustFloat(Convert.ToSingle(userDataEntry.Value));
                }
                else if (userDataEntry.ValueType == typeof(string))
                {
                    OriginalValueString = (string)userDataEntry.Value;
                }
                else
                {
                    OriginalValueBytes = (byte[])userDataEntry.Value;
                }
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
        /// The reading ID.
        /// </summary>
        [Column("reading_id")]
        [Required]
        [ForeignKey("Reading")]
        public long ReadingId { get; set; }

        /// <summary>
        /// Entry name.
        /// </summary>
        [Column("name")]
        [Required]
        public string Name { get; set; }

        /// <summary>
        /// <c>True</c> if user added.
        /// </summary>
        [Column("user_added")]
        public int UserAdded { get; set; }

        /// <summary>
        /// Changing user name. Name of the user that was last changed.
        /// </summary>
        [Column("user_changed")]
        public string UserChanged { get; set; }

        /// <summary>
        /// Time stamp of last change.
        /// </summary>
        [Column("changed_time_stamp", TypeName = "DATETIME")]
        public DateTime? ChangedTimeStamp { get; set; }

        /// <summary>
        /// Original integer value of changed values.
        /// </summary>
        [Column("original_value_int")]
        public int? OriginalValueInt { get; set; }

        /// <summary>
        /// Value of user added or changed values.
        /// </summary>
        [Column("value_int")]
        public int? ValueInt { get; set; }

        /// <summary>
        /// Original string value of changed values.
        /// </summary>
        [Column("original_value_text")]
        public string OriginalValueString { get; set; }

        /// <summary>
        /// Value of user added or changed values.
        /// </summary>
        [Column("value_text")]
        public string ValueString { get; set; }

        /// <summary>
        /// Original floating point value of changed values.
        /// </summary>
        [Column("original_value_float")]
        public float? OriginalValueFloat { get; set; }

        /// <summary>
        /// Value of user added or changed values.
        /// </summary>
        [Column("value_float")]
        public float? ValueFloat { get; set; }

        /// <summary>
        /// Original bytes value of changed values.
        /// </summary>
        [Column("original_value_bytes")]
        public byte[] OriginalValueBytes { get; set; }

        /// <summary>
        /// Value value of user added or changed values.
        /// </summary>
        [Column("value_bytes")]
        public byte[] ValueBytes { get; set; }

        /// <summary>
        /// Id of entry rank ordering.
        /// </summary>
        [Column("order_id")]
        public int OrderId { get; set; }

        /// <summary>
        /// Entry result type.
        /// </summary>
        [Column("entry_type")]
        public UserDataEntryType EntryType { get; set; }

        /// <summary>
        /// The reading.
        /// </summary>
        public DatabaseReading Reading { get; set; }

        #endregion

        /// <summary>
        /// Get the serialized object data.
        /// </summary>
        /// <returns></returns>
        public (UserDataEntry<string> userDataEntry, int orderId) GetUserDataEntry()
        {
            // The first non-null column wins, in the order int, float, string, bytes; for example
            // ValueFloat 2.5 with the others null gives a boxed float 2.5.
            object value = null;

            if (ValueInt != null) value = ValueInt;
            else if (ValueFloat != null) value = ValueFloat;
            else if (ValueString != null) value = ValueString;
            else if (ValueBytes != null) value = ValueBytes;

            object originalValue = null;

            // Same precedence as for the current value, applied to the OriginalValue columns.
            if (OriginalValueInt != null) originalValue = OriginalValueInt;
            else if (OriginalValueFloat != null) originalValue = OriginalValueFloat;
            else if (OriginalValueString != null) originalValue = OriginalValueString;
            else if (OriginalValueBytes != null) originalValue = OriginalValueBytes;

            // Id is passed back as the storage ID, so a later Update of the returned entry can be
            // matched to this row.
            return (new UserDataEntry<string>(EntryType, Name, originalValue, value, Convert.ToBoolean(UserAdded), UserChanged, ChangedTimeStamp, Id), OrderId);
        }
        /// <summary>
        /// Update this instance user data storage.
        /// </summary>
        /// <param name="userDataEntry"></param>
        public void Update(UserDataEntry<string> userDataEntry)
        {
            // A user-added entry always gets its new value written, whether or not it differs from
            // the stored one.
            if (userDataEntry.IsUserAdded)  
            {
                update(userDataEntry.Value); 
                setChangeIndicators(userDataEntry);
            }
            else 
            {
                // A predefined entry that is no longer changed but still has a value in the row
                // has been reverted, so its Value columns are cleared.
                if (!userDataEntry.WasChanged)
                {
                    if (ValueInt != null ||
                        ValueFloat != null ||
                        ValueString != null ||
                        ValueBytes != null)
                    {
                        // After clearing, only the OriginalValue columns remain set, so reading
                        // the row back gives the original with a null current value.
                        resetUpdate();
                        setChangeIndicators(userDataEntry);
                    }
                    else if (userDataEntry.IsUserAdded || userDataEntry.WasChanged)
                    {
                        update(userDataEntry.Value);
                        setChangeIndicators(userDataEntry);
                    }
                }
                else
                {
                    // A changed predefined entry gets its new value written; the original stays in
                    // the OriginalValue columns from construction.
                    update(userDataEntry.Value);
                    setChangeIndicators(userDataEntry);
                }
            }
        }
        /// <summary>
        /// Writes the value into the column of its kind and clears the other three, so at most one
        /// Value column is non-null; nothing is written when the same kind already holds an equal
        /// value.
        /// </summary>
        private void update(object value)
        {
            if (value.IsInteger() || value is Enum)
            {
                var valueInt = Convert.ToInt32(value);

                if (ValueInt == null || ValueInt != valueInt)
                {
                    ValueInt = valueInt;
                    ValueFloat = null;
                    ValueString = null;
                    ValueBytes = null;
                }
            }
            else if (value.IsDecimal())
            {
                // The decimal value goes through its text form to become a float, and unlike the
                // constructor it does not pass through Helpers.CheckAndAdjustFloat.
                var valueFloat = float.Parse(value.ToString());

                if (ValueFloat == null || ValueFloat != valueFloat)
                {
                    ValueInt = null;
                    ValueFloat = valueFloat;
                    ValueString = null;
                    ValueBytes = null;
                }
            }
            else if (value.GetType() == typeof(string))
            {
                // The string test uses the runtime type of the value, not a declared ValueType as
                // in the constructor.
                var valueString = (string)value;

                if (ValueString == null || ValueString != valueString)
                {
                    ValueInt = null;
                    ValueFloat = null;
                    ValueString = valueString;
                    ValueBytes = null;
                }
            }
            else
            {
                var valueBytes = (byte[])value;

                // Byte arrays are compared by reference, so a new array with equal contents still
                // replaces the stored one.
                if (ValueBytes == null || ValueBytes != valueBytes)
                {
                    ValueInt = null;
                    ValueFloat = null;
                    ValueString = null;
                    ValueBytes = valueBytes;
                }
            }
        }
        /// <summary>
        /// Clears only the Value columns; the OriginalValue columns are kept.
        /// </summary>
        private void resetUpdate()
        {
            ValueInt = null;
            ValueString = null;
            ValueFloat = null;
            ValueBytes = null;
        }
        /// <summary>
        /// Copies the timestamp and user from the entry as they are, so null values here overwrite
        /// earlier ones.
        /// </summary>
        private void setChangeIndicators(UserDataEntry<string> userDataEntry)
        {
            ChangedTimeStamp = userDataEntry.LastChangedTimeStamp;
            UserChanged = userDataEntry.UserWhoLastChanged;
        }
    }
}
