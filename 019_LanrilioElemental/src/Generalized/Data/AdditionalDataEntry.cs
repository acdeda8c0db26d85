using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Lanrilio.Elemental.Generalized.Data
{
    /// <summary>
    /// A sub-type of the data-entry that deals with additional data indices.
    /// 
    /// An additional data entry can have:
    ///     Id 
    ///         The first association to this data instance.
    ///         
    ///         Any other entries in the list below can have the same type of key.
    ///         
    ///     Index 
    ///         This an additional key to be used on the database when multiple entries have the same id.
    ///         
    ///         Think indexed lists where the Id is "ListId" and the Index is some kind of index in the list.
    ///     Value
    ///         The value of the entry.
    ///      
    /// It is critical that individual AdditionalDataEntries have either A) no Index or B) an Index for all entries with that Id.
    /// </summary>
    [KnownType("GetTypes")]
    [Serializable]
    public class AdditionalDataEntry : Storable, IDataEntry<AdditionalDataEntryId>, IEquatable<IDataEntry<AdditionalDataEntryId>>, ISerializable
    {
        /// <summary>
        /// A new instance of AdditionalDataEntry
        /// 
        /// The value, id, index combination must be unique in the entirety of the owning object.
        /// </summary>
        /// <param name="id">The Id value of this entry.</param>
        /// <param name="value">The actual value you are associated to the parent object.</param>
        /// <param name="listIndex">The index in a list of items of the same id, 0-based. If this is not an indexed entry it can either be -1 or omitted.</param>
        public AdditionalDataEntry(AdditionalDataEntryId id, object value, int listIndex = -1)
        {
            // Value is dereferenced before any check, so a null value throws
            // NullReferenceException here rather than NotSupportedException. The match is on the
            // exact runtime type, so subclasses of an allowed type are rejected.
            if (!GetTypes().Contains(value.GetType())) { logger.Fatal($"Type {value.GetType()} is not in the list of known types. Serialization would fail."); throw new NotSupportedException($"Type {value.GetType()} is not in the list of known types. Serialization would fail."); }

            this.Id    = id;
            this.Value = value;
            // A negative index, the default -1, means the entry is not indexed; see HasIndex.
            this.Index = listIndex;
        }

        /// <summary>
        /// Constructor for deserializing the data entry.
        /// </summary>
        /// <param name="info">The deserialization stream.</param>
        /// <param name="context">Not used.</param>
        public AdditionalDataEntry(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Unlike DataEntry, Index is not preset to -1 here, so a stream without an "Index" key
            // yields Index 0, which counts as indexed.
            SerializationInfoEnumerator enumerator = info.GetEnumerator();

            while (enumerator.MoveNext())
            {
                SerializationEntry entry = enumerator.Current;
                switch (entry.Name)
                {
                    case "Id"    : this.Id = (AdditionalDataEntryId)entry.Value;        break;
                    case "Value" : this.Value = entry.Value; break;
                    // The cast is an unboxing, so the stored value must be a boxed int exactly.
                    case "Index" : this.Index = (int)entry.Value; break;
                }
            }
        }
        
        public AdditionalDataEntry(AdditionalDataEntryId id, object value, long storageId, int listIndex = -1) : this(id, value, listIndex)
        {
            // Runs after the chained constructor, so the type check on value has already passed
            // when storage is set.
            this.SetStorage(storageId);
        }

        /// <summary>
        /// The Id of the data entry. 
        /// 
        /// </summary>
        public AdditionalDataEntryId Id { get; set; }

        /// <summary>
        /// The Value of the data entry.
        /// 
        /// Can be any type, but are limited to certain types to allow for saving the data in a database. 
        /// 
        /// See GetTypes() for an updated list based on what is supported.
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// 0-based amount indicator. 
        /// 
        /// If an entry has an index, all other entries with the same Id must also have an index
        /// </summary>
        public int Index { get; set; }


        #region Access Methods

        /// <summary>
        /// Returns the .NET type of the value as a Type object.
        /// 
        /// Null if the value is null.
        /// </summary>
        public Type ValueType => this.Value?.GetType();
        
        /// <summary>
        /// Bool representing if this entry has an index.
        /// 
        /// While not all entries in a collection must have an index
        /// any entry with an index MUST have an index for all items 
        /// of the same id in collection.
        /// </summary>
        public bool HasIndex => this.Index >= 0;

        /// <summary>
        /// Checks if the values type is equal to the specified type.
        /// </summary>
        /// <param name="type">The type to compare to.</param>
        /// <returns>True if the type equals, false if not.</returns>
        public bool IsValueTypeOf(Type type) => this.ValueType == type;

        /// <summary>
        /// Checks if the values type is equal to a tested objects type.
        /// </summary>
        /// <param name="obj">The object to compare with.</param>
        /// <returns>True if the type equals, false if not.</returns>
        public bool IsValueTypeAs(object obj) => this.ValueType == obj.GetType();

        #endregion

        /// <summary>
        /// A null value prints as "NULL" for both the value and its type.
        /// </summary>
        public override string ToString() => $"{this.Id}: {this.Value?.ToString() ?? "NULL"} ({this.ValueType?.ToString() ?? "NULL"})";

        #region Equality and Compare

        /// <summary>
        /// Returns true if the object is equal (by including all properties of the object).
        /// </summary>
        /// <param name="obj">Another object</param>
        /// <returns>True if equal.</returns>
        public override bool Equals(object obj) => obj != null && obj.GetType() == this.GetType() && this.Equals((IDataEntry<AdditionalDataEntryId>)obj);

        /// <summary>
        /// Returns true if the data entry is equal in value, id and index to another (all properties but the storage id).
        /// </summary>
        /// <param name="other">Another data entry</param>
        /// <returns>True if equal.</returns>
        public bool Equals(IDataEntry<AdditionalDataEntryId> other) => other.Id == this.Id && other.Index == this.Index && Equals(other.Value, this.Value);

        /// <summary>
        /// The hash code of the id, index and value as a tuple.
        /// </summary>
        /// <returns>The hash code of the id, index and value as a tuple.</returns>
        public override int GetHashCode() => (this.Id, this.Index, this.Value).GetHashCode();
        #endregion

        #region Serialization Interface Required Functions
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Put's the properties of the data entry into the stream using keys.
        /// </summary>
        /// <param name="info">The stream to serialize the data entry into.</param>
        /// <param name="context">Not used.</param>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base fields are written first under the same info, so key names here must not
            // collide with those Storable uses.
            base.GetObjectData(info, context);
            info.AddValue("Id", this.Id);
            info.AddValue("Value", this.Value);
            info.AddValue("Index", this.Index);
        }

        /// <summary>
        /// Returns a list of all types supported for serialization.
        /// </summary>
        public static new Type[] GetTypes() => new[]
        {
            typeof(AdditionalDataEntryId),
            typeof(string),
            typeof(int), 
            typeof(bool), 
            typeof(byte),
            typeof(float), 
            typeof(double),
            typeof(byte[]) 
        };
        #endregion
        
        /// <summary>
        /// Transforms the .NET object into a List-type data-entry object.
        /// 
        /// This is used when a data entry should be used as the start of a list of data entries.
        /// </summary>
        [Obsolete("We should remove this.")]
        public IDataEntry<AdditionalDataEntryId> ToList() => new AdditionalDataEntry(Id, value: new List<AdditionalDataEntry> { this }, listIndex: -1);
    }
}
