using NLog;
using System;
using System.Linq;
using System.Runtime.Serialization;
using Lanrilio.Elemental.Katana;
using Lanrilio.Elemental.FenXT;
using Lanrilio.Elemental.XL23D;
using static Lanrilio.Elemental.Generalized.Reading;
using static Lanrilio.Elemental.Generalized.Reading.Result;
using static Lanrilio.Elemental.XL23D.Audit;

namespace Lanrilio.Elemental.Generalized.Data
{
    /// <summary>
    /// A data entry, which is simply a type-restricted key-value pair with indexed capability.
    /// 
    /// This also can be listified, which will create an array of entries with the same id.
    /// </summary>
    [KnownType("GetTypes")]
    [Serializable]
    public class DataEntry : Storable, IDataEntry<DataEntryId>, IEquatable<IDataEntry<DataEntryId>>, ISerializable
    {
        /// <summary>
        /// A new data entry for some sample measurement.
        /// </summary>
        /// <param name="id">The Id value of this entry.</param>
        /// <param name="value">The actual value you are associated to a given measurement.</param>
        /// <param name="listIndex">The index in a list of items of the same id, 0-based. If this is not an indexed entry it can either be -1 or omitted.</param>
        public DataEntry(DataEntryId id, object value, int listIndex = -1)
        {
            // Value is dereferenced before the type check, so null throws NullReferenceException.
            // The check is on the exact runtime type against GetTypes.
            if (!GetTypes().Contains(value.GetType())) { logger.Fatal("Type " + value.GetType().FullName + " is not in the list of known types. Serialization would fail."); throw new NotSupportedException("Type " + value.GetType().FullName + " is not in the list of known types. Serialization would fail."); }
            Id    = id;
            Value = value;
            Index = listIndex;
        }

        /// <summary>
        /// Serialization Constructor.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public DataEntry(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Defaults to unindexed, so a stream without an "Index" key restores a non-indexed
            // entry.
            this.Index = -1;

            SerializationInfoEnumerator enumerator = info.GetEnumerator();

            while (enumerator.MoveNext())
            {
                SerializationEntry entry = enumerator.Current;
                switch (entry.Name)
                {
                    case "Id" : this.Id = (DataEntryId)entry.Value; break;
                    case "Value": this.Value = entry.Value; break;
                    case "Index": this.Index = (int)entry.Value; break;
                }
            }
        }

        /// <summary>
        /// Special serialization constructor.
        /// </summary>
        /// <param name="id">The Id value of this entry.</param>
        /// <param name="value">The actual value you are associated to a given measurement.</param>
        /// <param name="storageId">The id of the entry in the database (should be the .Index of the entry).</param>
        /// <param name="listIndex">The index in a list of items of the same id, 0-based. If this is not an indexed entry it can either be -1 or omitted.</param>
        public DataEntry(DataEntryId id, object value, long storageId, int listIndex = -1) : this(id, value, listIndex)
        {
            // Runs after the chained constructor, so the value type has already been validated.
            this.SetStorage(storageId);
        }

        /// <summary>
        /// The Id of the data entry. 
        /// 
        /// </summary>
        public DataEntryId Id { get; protected set; }

        /// <summary>
        /// The Value of the data entry.
        /// 
        /// Can be any type, but are limited to certain types to allow for saving the data in a database. 
        /// 
        /// See GetTypes() for an updated list based on what is supported.
        /// </summary>
        public object Value { get; protected set; }

        /// <summary>
        /// The type of the object. Will be null if the value is null.
        /// </summary>
        public Type ValueType => this.Value?.GetType();

        /// <summary>
        /// The index of the item. 
        /// 
        /// A negative number means no index. 
        /// 
        /// If any entry in that list has an index, all of them must.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Bool representing if this entry has an index.
        /// 
        /// While not all entries in a collection must have an index
        /// any entry with an index MUST have an index for all items 
        /// of the same id in collection.
        /// </summary>
        public bool HasIndex => this.Index >= 0;

        /// <summary>
        /// Returns true if the value's type matches the defined type.
        /// </summary>
        /// <param name="type">The value type to compare to.</param>
        /// <returns>True if the Value inside of the Entry matches the defined type.</returns>
        public bool IsValueTypeOf(Type type) => this.ValueType == type;

        /// <summary>
        /// Returns true if the value's type matches the type of another object.
        /// </summary>
        /// <param name="obj">The object to compare to.</param>
        /// <returns>True if the Value inside of the entry has the same type as the supplied object.</returns>
        public bool IsValueTypeAs(object obj) => this.ValueType == obj.GetType();

        /// <summary>
        /// Indexed entries print as Id[Index], and unindexed entries omit the brackets.
        /// </summary>
        public override string ToString() => this.Index >= 0 ? $"{this.Id}[{this.Index}]: {this.Value?.ToString() ?? "null"} ({this.ValueType})" : $"{this.Id}: {this.Value?.ToString() ?? "null"} ({this.ValueType})";

        #region Equality And Comparison
        /// <summary>
        /// Returns true if the two entry's as objects are the same.
        /// </summary>
        public override bool Equals(object obj) => obj != null && obj.GetType() == typeof(DataEntry) && this.Equals((IDataEntry<DataEntryId>)obj);
        /// <summary>
        /// Returns true if the two entries have the same values for the id, index, and 
        /// func: {(me.Value.Equals(you.Value))} where the values can be any set of system-native 
        /// comparable metrics.
        /// </summary>
        public bool Equals(IDataEntry<DataEntryId> entry) => entry.Id == this.Id && entry.Index == this.Index && Equals(entry.Value, this.Value);

        /// <summary>
        /// The hash of the id, index, and value as a tuple.
        /// </summary>
        public override int GetHashCode() => (this.Id, this.Index, this.Value).GetHashCode();
        #endregion

        #region Serialization Interface
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// This function puts the DataEntry's values into the stream for serialization.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Keys must match the cases in the serialization constructor, or the value is skipped
            // on read.
            base.GetObjectData(info, context);
            info.AddValue("Id", this.Id);
            info.AddValue("Value", this.Value);
            info.AddValue("Index", this.Index);
        }

        /// <summary>
        /// Returns the list of types a data entry's value may have.
        /// </summary>
        /// <returns>A list of the supported value types.</returns>
        public new static Type[] GetTypes() => new[]
        {
            typeof(DataEntryId),
            typeof(string),
            typeof(int),
            typeof(bool),
            typeof(byte),
            typeof(float),
            typeof(double),
            typeof(byte[]),
            typeof(TestResult),
            typeof(CoatingsResult),
            typeof(ResultType),
            typeof(Mode),
            typeof(Filter),
            typeof(XL23D.Audit.Result),
            typeof(Detector),
            typeof(Feature),
            typeof(CalibrationMode),
            typeof(Source),
            typeof(Option),
            typeof(TestAllModeTypes),
            typeof(DrillDown),
            typeof(Unit),
            typeof(Spectrum),
            typeof(Spectrum.Point),
            typeof(DateTime),
            typeof(Image),
            typeof(System.Collections.Generic.List<DataEntry>),
            typeof(BaselineRemovalMethod),
            typeof(PeakResult),
            typeof(PeakResult[]) };
        #endregion
    }
}
