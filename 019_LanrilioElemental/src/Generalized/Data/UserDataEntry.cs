/*
 * Keeps one value for an id, holding what was loaded apart from what a user set, along with who
 * changed it and when. An entry is either user-added, with its value in changedValue and no
 * original, or loaded, with its value in originalValue until a change is stored. Value reads the
 * change when present, its setter stores differing values and stamps the environment user and
 * time, and ResetToOriginal drops a change. Serialization writes the Storable base first and then
 * each field by name for the ISerializable constructor to read back.
 */
using Lanrilio.Extentions;
using System;
using System.Runtime.Serialization;

namespace Lanrilio.Elemental.Generalized.Data
{
    [Serializable]
    [KnownType("GetTypes")]
    public class UserDataEntry<Tid> : Storable, IDataEntry<Tid>, IEquatable<IDataEntry<Tid>>, ISerializable
    {
        /// <summary>
        /// For user-added entries originalValue stays null; for loaded ones a null changedValue
        /// means no change is recorded.
        /// </summary>
        protected object originalValue;
        protected object changedValue;

        /// <summary>
        /// Only a user-added entry is stamped at construction; a loaded one keeps a null user and
        /// timestamp. EntryType starts as LEGACY.
        /// </summary>
        public UserDataEntry(Tid id, object value, bool userAdded)
        {
            Id = id;
            IsUserAdded = userAdded;

            if (userAdded)
            {
                originalValue = null;
                changedValue = value;
                LastChangedTimeStamp = DateTime.Now;
                UserWhoLastChanged = Environment.UserName;
            }
            else
            {
                originalValue = value;
                changedValue = null;
            }

            this.EntryType = UserDataEntryType.LEGACY;
        }

        /// <summary>
        /// The chained constructor sets LEGACY first, and this body then replaces it.
        /// </summary>
        public UserDataEntry(UserDataEntryType entryType, Tid id, object value, bool userAdded) : this(id, value, userAdded)
        {
            this.EntryType = entryType;
        }

        /// <summary>
        /// Takes both values and the change stamp as given without stamping anew, and passes
        /// storageId to SetStorage.
        /// </summary>
        public UserDataEntry(UserDataEntryType entryType, Tid id, object originalValue, object changedValue, bool isUserAdded, string userWhoLastChanged, DateTime? lastChangedTimeStamp, long storageId)
        {
            Id = id;
            this.changedValue = changedValue;
            this.originalValue = originalValue;
            IsUserAdded = isUserAdded;
            UserWhoLastChanged = userWhoLastChanged;
            LastChangedTimeStamp = lastChangedTimeStamp;
            EntryType = entryType;
            this.SetStorage(storageId);
        }

        public UserDataEntry(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            foreach (var entry in info)
            {
                switch (entry.Name)
                {
                    case "IsUserAdded":
                        IsUserAdded = (bool)entry.Value;
                        break;
                    case "Id":
                        Id = (Tid)entry.Value;
                        break;
                    case "changedValue":
                        changedValue = entry.Value;
                        break;
                    case "originalValue":
                        originalValue = entry.Value;
                        break;
                    case "LastChangedTimeStamp":
                        LastChangedTimeStamp = (DateTime?)entry.Value;
                        break;
                    case "UserWhoLastChanged":
                        UserWhoLastChanged = (string)entry.Value;
                        break;
                    case "EntryType":
                        EntryType = (UserDataEntryType)entry.Value;
                        break;
                    default:
                        break;
                }
            }
        }

        public Tid Id { get; set; }
        public bool IsUserAdded { get; set; }
        public string UserWhoLastChanged { get; set; }
        public DateTime? LastChangedTimeStamp { get; set; }

        /// <summary>
        /// For a user-added entry the added value is reported as the original, since originalValue
        /// is null there.
        /// </summary>
        public object OriginalValue
        {
            get
            {
                if (IsUserAdded)
                {
                    return changedValue;
                }
                else
                {
                    return originalValue;
                }
            }
        }

        /// <summary>
        /// A loaded entry with original 10 reads 10 until a change of 12 is stored, then reads 12.
        /// </summary>
        public object Value
        {
            get
            {
                if (IsUserAdded)
                {
                    return changedValue;
                }
                else
                {
                    if (changedValue == null)
                    {
                        return originalValue;
                    }
                    else
                    {
                        return changedValue;
                    }
                }
            }
            // On a loaded entry with original 10 and change 12, setting null stores null, so Value
            // reads 10 again while the stamp still moves to now.
            set
            {
                // A null current value is compared safely. Setting an equal
                // value leaves the change stamp untouched.
                if (!object.Equals(Value, value))
                {
                    changedValue = value;
                    LastChangedTimeStamp = DateTime.Now;
                    UserWhoLastChanged = Environment.UserName;
                }
            }
        }

        /// <summary>
        /// Every user-added entry with a non-null value counts as changed, because its value lives
        /// in changedValue.
        /// </summary>
        public bool WasChanged
        {
            get
            {
                return changedValue != null;
            }
        }

        /// <summary>
        /// User-added entries have no original to return to. An entry without a change returns
        /// early, so its stamp is not rewritten.
        /// </summary>
        public void ResetToOriginal()
        {
            if (IsUserAdded || changedValue == null)
            {
                return;
            }

            changedValue = null;
            LastChangedTimeStamp = DateTime.Now;
            UserWhoLastChanged = Environment.UserName;
        }

        public Type ValueType => Value?.GetType();

        #region Implementaton IDataEntry<T>

        /// <summary>
        /// Entries have no position: the getter always gives -1 and the setter throws
        /// NotSupportedException, matching HasIndex false.
        /// </summary>
        public int Index
        {
            get
            {
                return -1;
            }
            set
            {
                throw new NotSupportedException("UserData has no Index to set.");
            }
        }

        public bool HasIndex
        {
            get
            {
                return false;
            }
        }

        public UserDataEntryType EntryType { get; set; }

        public bool IsValueTypeOf(Type type)
        {
            return ValueType == type;
        }

        public bool IsValueTypeAs(object obj)
        {
            return ValueType == obj.GetType();
        }

        /// <summary>
        /// A loaded entry with Id 3 holding int 5 renders as 3: 5 (System.Int32), False.
        /// </summary>
        public override string ToString()
        {
            return $"{Id}: {Value?.ToString() ?? "NULL"} ({ValueType?.ToString() ?? "NULL"}), {IsUserAdded}";
        }

        public override int GetHashCode()
        {
            return (Id, Value, IsUserAdded, UserWhoLastChanged, LastChangedTimeStamp).GetHashCode();
        }

        /// <summary>
        /// The exact type check means an instance of a derived type never equals this type.
        /// </summary>
        public override bool Equals(object obj)
        {
            Type userDataEntryType = typeof(UserDataEntry<Tid>);
            if (obj == null || obj.GetType() != userDataEntryType)
            {
                return false;
            }

            return this.Equals((IDataEntry<Tid>)obj);
        }

        /// <summary>
        /// Matches on Id, Value, OriginalValue, user and timestamp in that order; IsUserAdded and
        /// EntryType are not compared. Calling with null throws NullReferenceException at GetType.
        /// </summary>
        public bool Equals(IDataEntry<Tid> userDataEntry)
        {
            Type userDataEntryType = typeof(UserDataEntry<Tid>);
            if (userDataEntry.GetType() != userDataEntryType)
            {
                return false;
            }

            var userData = (UserDataEntry<Tid>)userDataEntry;

            if (userDataEntry.Id.Equals(this.Id))
            {
                // Values are compared by content, so boxed numbers or strings held as object
                // with equal content compare equal.
                if (object.Equals(userDataEntry.Value, this.Value))
                {
                    if (object.Equals(userData.OriginalValue, this.OriginalValue))
                    {
                        if (userData.UserWhoLastChanged == this.UserWhoLastChanged)
                        {
                            if (userData.LastChangedTimeStamp == this.LastChangedTimeStamp)
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The new modifier hides the Storable method, but because the class lists ISerializable
        /// again, calls through that interface reach this one. Base data is written before the
        /// entry fields.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.CheckAddValue("Id", Id);
            info.CheckAddValue("IsUserAdded", IsUserAdded);
            info.CheckAddValue("changedValue", changedValue);
            info.CheckAddValue("LastChangedTimeStamp", LastChangedTimeStamp);
            info.CheckAddValue("UserWhoLastChanged", UserWhoLastChanged);
            info.CheckAddValue("originalValue", originalValue);
            info.CheckAddValue("EntryType", EntryType);

        }
        /// <summary>
        /// Hides the Storable list; the known types here are the id type, string,
        /// UserDataEntryState, UserDataEntryType and nullable DateTime.
        /// </summary>
        public static new Type[] GetTypes()
        {
            return new Type[]
            {
                typeof(Tid),
                typeof(string),
                typeof(UserDataEntryState),
                typeof(UserDataEntryType),
                typeof(DateTime?)
            };
        }

        #endregion
    }
}
