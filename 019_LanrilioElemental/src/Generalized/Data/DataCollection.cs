using NLog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace Lanrilio.Elemental.Generalized.Data
{
    /// <summary>
    /// A list of data-entries where some function similarly to a dictionary (aka an event-entry).
    /// 
    /// This encompasses (but is not limited to):
    /// 
    ///     Lists where there is an id and an index
    ///     
    ///     Event data where there only is possible to have one of a given type
    ///     
    ///     "Static" data (like string/static data events? (a new collection type a-la corrected counts)
    ///     
    /// Note that all data entries within the collection must have unique combinations of id and index (if no index, only one id allowed).
    /// </summary>
    /// <typeparam name="Tentry"></typeparam>
    /// <typeparam name="Tid"></typeparam>
    [KnownType("GetTypes")]
    [Serializable]
    public class DataCollection<Tentry, Tid> : ISerializable, IEnumerable, IEnumerable<Tentry> where Tentry : IDataEntry<Tid>
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Internal list of entries.
        /// </summary>
        private List<Tentry> data;
        
        /// <summary>
        /// Create an empty collection.
        /// </summary>
        public DataCollection()
        {
            this.data = new List<Tentry>();
        }

        /// <summary>
        /// Serializable constructor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public DataCollection(SerializationInfo info, StreamingContext context)
        {
            // Restores the list exactly as stored; none of the uniqueness checks from Add or the
            // list constructor are run.
            this.data = (List<Tentry>)info.GetValue("data", typeof(List<Tentry>));
        }

        /// <summary>
        /// Create a new collection from a list of Data Entries.
        /// 
        /// This will validate the list to ensure that the id/index combination of the supplied entries 
        /// enforce a unique index (of id and index) for each entry.
        /// </summary>
        /// <param name="data">The data entries to add to the collection.</param>
        [Obsolete("Evaluate usefullness, then decide about removing this.")]
        public DataCollection(List<Tentry> data)
        {
            // Each item is counted against the whole list, so the check is quadratic in the list
            // length; any id appearing twice throws on its first occurrence.
            int dupes = 0;
            foreach (Tentry item in data)
            {
                if ((dupes = data.Where(di => di.Id.Equals(item.Id)).Count()) > 1) { logger.Error(new DuplicateIdException($"The id '{item.Id.ToString()}' was found {dupes} times."), "Cannot create list."); throw new DuplicateIdException($"The id '{item.Id.ToString()}' was found {dupes} times."); }
                // This path allows only unindexed entries, so at most one entry per id may exist.
                if (item.HasIndex)                                                 { logger.Error(new NotSupportedException("The item with the id '" + item.Id.ToString() + "' had an index."), "Cannot create list."); throw new NotSupportedException("The item with the id '" + item.Id.ToString() + "' had an index. DataCollection entries may not have an index. (use 'DataCollection.Add(Tentry)' for adding list entries)."); }
            }

            // The caller's list is kept, not copied, so later changes to it bypass all checks.
            this.data = data;
        }

        #region Accessors

        /// <summary>
        /// Gets an entry based on it's id only.
        /// 
        /// Will throw an error if the id is not unique *AND* there are multiple entries with that id.
        /// In other words an error is thrown when based on the id alone it is not possible to uniquely query an entry.
        /// If this happens please use DataCollection.Get(Tid, int).
        /// </summary>
        /// <param name="id">The id to get information for.</param>
        /// <returns>The entry with the matching id.</returns>
        /// <exception cref="IdNotFoundException">A member with the id supplied is not found in the collection.</exception>
        /// <exception cref="NotSupportedException">Multiple entries are found with the given id.</exception>
        public Tentry this[Tid id]
        {
            get {
                try
                {
                    // For a value-type Tentry, FirstOrDefault returns the default value rather
                    // than null, so the not-found check depends on Tentry being a reference type.
                    Tentry entry = this.data.FirstOrDefault(e => e.Id.Equals(id));
                    int count = this.data.Where(e => e.Id.Equals(id)).Count();

                    if (entry == null) { logger.Error($"No entry with id '{id}' could be found."); throw new IdNotFoundException($"No entry with id '{id}' could be found."); }
                    // An indexed entry is refused even when it is the only one with that id, so
                    // indexed lists must use [id, index].
                    if (entry.HasIndex || count > 1) { logger.Error($"There are multiple entries with the id '{id}'. " + $"Please use indexer [id, index]."); throw new NotSupportedException($"There are multiple entries with the id '{id}'. " + $"Please use indexer [id, index]."); }
                    return this.data.Where(d => d.Id.Equals(id)).First(); ;
                }
                catch (Exception fatal) { logger.Error(fatal, "Could not get entry with id '" + id.ToString() + "'."); throw; }
            }
        }
        /// <summary>
        /// Gets an entry based on it's id and index.
        /// </summary>
        /// <param name="id">The id of the entry to get.</param>
        /// <param name="index">The index of the entry to get.</param>
        /// <returns>The entry with the matching id and index.</returns>
        public Tentry this[Tid id, int index] 
        {
            get {
                try
                {
                    // Index 0 is allowed; only negative indices are rejected.
                    if (index < 0)                     { logger.Error($"Index must be greater than 0 in indexer for id {id}."); throw new ArgumentOutOfRangeException("index", $"Index must be greater than 0 in indexer for id {id}."); }
                    Tentry entry = this.data.FirstOrDefault(e => e.Id.Equals(id) && e.Index == index);
                    if (entry == null)                 { logger.Error($"No entry with id '{id}' and index '{index}' could be found."); throw new IdNotFoundException($"No entry with id '{id}' and index '{index}' could be found."); }
                    return entry;
                }
                catch (Exception fatal)                { logger.Error(fatal, $"Could not get entry with id '{id}'."); throw; }
            }
        }
        #endregion

        #region List (Count) Functions

        /// <summary>
        /// Returns the number of items in the collection.
        /// </summary>
        /// <returns>The amount of items in the collection.</returns>
        public int Count() => data.Count;

        /// <summary>
        /// Returns the number of items in the collection that have the given id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Count(Tid id) => data.Where(entry => entry.HasIndex && entry.Id.Equals(id)).Count();

        /// <summary>
        /// Adds an item to the collection, with checks for id uniqueness.
        /// 
        /// This also valides the 'index' of the object. 
        /// 
        /// If the index is set, there cannot be more than one item with that id, index combination.
        /// 
        /// Do not set the index when using this function.
        /// </summary>
        /// <param name="entry">The entry to add.</param>
        public void Add(Tentry entry)
        {
            // For example, adding (A,2) when (A,0) and (A,1) exist succeeds; adding a second (A,1)
            // throws. Gaps are not checked, so (A,5) could also be added.
            if (entry.HasIndex)
            {
                if (this.Contains(entry.Id, entry.Index)) { logger.Error($"An entry with id '{entry.Id}' and index '{entry.Index}' already exists."); throw new ArgumentException($"An entry with id '{entry.Id}' and index '{entry.Index}' already exists."); }
                this.data.Add(entry);
            }
            else
            {
                // An unindexed entry is refused if any entry with this id exists, indexed or not.
                // An indexed entry, however, can still be added alongside an existing unindexed
                // one.
                if (!this.Contains(entry.Id)) this.data.Add(entry);
                else throw new ArgumentException($"An entry with id '{entry.Id}' already exists.");
            }
        }

        /// <summary>
        /// Adds a list to the current collection using the add entry command.
        /// </summary>
        /// <param name="entries">An array of entries to add.</param>
        public void AddArray(Tentry[] entries)
        {
            // Entries are added one by one, so if one fails, those before it stay added.
            foreach (var entry in entries)
            {
                this.Add(entry);
            }
        }

        /// <summary>
        /// Whether or not the entry is in the list.
        /// </summary>
        /// <param name="entry">The entry to check for.</param>
        /// <returns>True if this entry already exists in the collection, false otherwise.</returns>
        public bool Contains(Tentry entry) => this.data.Contains(entry);

        /// <summary>
        /// Whether or not the id is contained within the collection.
        /// 
        /// Id check will return true for any entry that has the defined id.
        /// </summary>
        /// <param name="id">The id to check for.</param>
        /// <returns>True if this id is already in the collection, false otherwise.</returns>
        public bool Contains(Tid id) => this.data.Any(entry => entry.Id.Equals(id));

        /// <summary>
        /// Whether or not the id at the index exists in the collection.
        /// </summary>
        /// <param name="id">The Id to check for.</param>
        /// <param name="index">The index of the Id to check for.</param>
        /// <returns>True if the Id and Index already exist in the collection, false otherwise.</returns>
        public bool Contains(Tid id, int index) 
        {
            // Any Contains(id, index) call with a negative index throws rather than returning
            // false.
            if (index < 0) { logger.Error($"Index must be greater than 0 in contains for id {id}."); throw new ArgumentOutOfRangeException($"Index must be greater than 0 in contains for id {id}."); }
            return data.Any(d => d.Id.Equals(id) && d.Index == index);
        }

        /// <summary>
        /// The method to remove an entry if you have the entry object.
        /// It will find any other entries before this one in the collection
        /// and reduce their index if they have the same id as the one being removed.
        /// 
        /// ex. RemoveEntry( (matching A[0]), (A[1], A[2], A[3])) => (matching A[0]], (A[1], A[2])) 
        ///     as opposed to standard list remove
        ///     
        ///     RemoveEntry( (matching A[0]), (A[1], A[2], A[3])) =>                      ( A[1], A[2])
        /// </summary>
        /// <param name="entry">The entry to remove.</param>
        /// <returns>True if the entry was removed, false otherwise.</returns>
        public bool Remove(Tentry entry)
        {
            // Only indexed entries get compaction of the later indices; unindexed entries are
            // removed by equality alone.
            if (entry.HasIndex) return this.removeEntryAndUpdateIndices(entry);
            return data.Remove(entry);
        }

        /// <summary>
        /// Removes an entry from the list based on the id.
        /// Throws an exception if the index is not set AND there are multiple elements of the id in the list.
        /// In other words, if there are multiple elements with that id, the index MUST be defined.
        /// </summary>
        /// <param name="id">The id to look for.</param>
        /// <returns>True if an element with the id was found and removed successfully, false otherwise.</returns>
        public bool Remove(Tid id)
        {
            if (this.data.Any(entry => entry.Id.Equals(id)))
            {
                // Only the first match is inspected, so if the first entry with this id is indexed
                // nothing is removed, even when an unindexed one follows.
                Tentry entry = this.data.First(e => e.Id.Equals(id));
                if (entry.HasIndex) { logger.Error($"Could not remove entry with id '{id}', it has an index."); return false; }
                return data.Remove(entry);
            }
            logger.Error($"Could not remove entry with id '{id}', none found.");
            return false;
        }

        /// <summary>
        /// Removes an entry from the list based on the id and index.
        /// Throws an exception if the index is not set AND there are multiple elements of the id in the list.
        /// In other words, if there are multiple elements with that id, the index MUST be defined.
        /// </summary>
        /// <param name="id">The id to look for.</param>
        /// <param name="index">The index of the id to remove.</param>
        /// <returns>True if an element with the id was found and removed successfully, false otherwise.</returns>
        public bool Remove(Tid id, int index)
        {
            // Any lookup failure is logged and turned into false instead of an exception.
            try {     return removeEntryAndUpdateIndices(this[id, index]);  } 
            catch (Exception fatal) { logger.Error(fatal, $"Could not remove entry with id '{id}' and index '{index}'"); return false; 
            }
        }

        #endregion

        #region Entry Functions
        /// <summary>
        /// Attempts to get an entry given the id.
        /// </summary>
        /// <param name="id">The id of the value to get.</param>
        /// <param name="entry">The entry to store the found data entry in.</param>
        /// <returns>True if the entry is found along with the value as an out-variable, false otherwise.</returns>
        public bool TryGetEntry(Tid id, out Tentry entry)
        {
            // An id with indexed entries (a list) cannot be got by id alone, so it returns false
            // like an absent id instead of letting this[id] throw; use the overload with an index.
            if (this.Contains(id) && this.Count(id) == 0)
            {
                entry = this[id];
                return true;
            }
            entry = default(Tentry);
            return false;
        }

        /// <summary>
        /// Attempts to get an entry given the id and index.
        /// </summary>
        /// <param name="id">The id of the value to get.</param>
        /// <param name="index">The index of the value to get.</param>
        /// <param name="entry">The entry to store the found data entry in.</param>
        /// <returns>True if the entry is found along with the value as an out-variable, false otherwise.</returns>
        public bool TryGetEntry(Tid id, int index, out Tentry entry)
        {
            // A negative index throws from Contains instead of returning false.
            if (this.Contains(id, index))
            {
                entry = this[id, index];
                return true;
            }
            entry = default(Tentry);
            return false;
        }

        #endregion

        #region List Specific Functions
        /// <summary>
        /// Moves one entry in a list from one to another index, and increments or decrements the indices for those between the indices.
        /// 
        /// For example, entries id=(1,1,1,1) at index 2 moved to index 0 (pseudo):
        /// 
        /// current_index = 2
        /// entry_to_move = get(1, current)
        /// if (index-to < current_index)
        ///     for i in range(index-to, current-index): get(1,i).index++
        /// else
        ///     for i in range(current-index+1, index-to): get(1,i).index--
        ///     
        /// entry_to_move.index = index_to;
        /// 
        /// index-to = 0
        /// get(1, 0).index++  ---  array = (2,0,1,1)
        /// get(1, 1).index++  ---  array = (2,1,0,1)
        /// 
        /// index-to = 0
        /// get(1, 2).index = 0 --- array = (0,1,0,1)
        /// 
        /// Error if one of the indices doesn't exist.
        /// </summary>
        /// <param name="id">The id of the items to shift.</param>
        /// <param name="indexFrom">The index of the item to move.</param>
        /// <param name="indexTo">The index to move the item to.</param>
        public void Move(Tid id, int indexFrom, int indexTo)
        {
            if (indexFrom < 0) { logger.Error($"Index 'from' must be greater than 0 for id {id}."); throw new ArgumentOutOfRangeException("indexFrom", $"Index 'from' must be greater than 0 for id {id}."); }
            if (indexTo < 0) { logger.Error($"Index 'to' must be greater than 0 for id {id}."); throw new ArgumentOutOfRangeException("indexTo", $"Index 'to' must be greater than 0 for id {id}."); }
            // indexFrom is not checked against the count here; a missing source makes this[id,
            // indexFrom] throw before any index is changed.
            if (indexTo >= this.Count(id)) { logger.Error($"Index 'to' is too high as a target for id {id}."); throw new ArgumentOutOfRangeException("indexTo", $"Index 'to' is too high as a target for id {id}."); }
            if (indexFrom == indexTo) return;   

            // The entry is fetched before the shift, because its index may momentarily match a
            // shifted neighbour.
            var entry = this[id, indexFrom];

            if (indexFrom < indexTo)
            {
                int low  = indexFrom;
                // For example, moving 1 to 3 shifts indices 2 and 3 down to 1 and 2, then the
                // moved entry takes 3.
                int high = indexTo + 1;                    //   (Id=X,index) -> (Id=X,index-1)  where [indexFrom < index < indexTo+1]
                // ToList fixes the matching set before any index is changed, so each entry is
                // shifted once.
                this.data.Where(de => de.Id.Equals(id) && de.Index > low && de.Index < high).ToList().ForEach(item => item.Index--);
            }
            else if (indexFrom > indexTo)
            {
                // For example, moving 3 to 1 shifts indices 1 and 2 up to 2 and 3, then the moved
                // entry takes 1.
                int low  =  indexTo - 1;                    // (Id=X,index) -> (Id=X,index+1)  where [indexTo-1 < index < indexFrom]
                int high = indexFrom;
                this.data.Where(de => de.Id.Equals(id) && de.Index > low && de.Index < high).ToList().ForEach(item => item.Index++);
            }

            // Set last, so the moved entry is never caught by the shift filters above.
            entry.Index = indexTo;
        }

        /// <summary>
        /// Swaps the indices of two entries of the same id.
        /// </summary>
        /// <param name="id">The id of the list to manipulate.</param>
        /// <param name="firstIndex">The first index.</param>
        /// <param name="secondIndex">The second index.</param>
        public void Swap(Tid id, int firstIndex, int secondIndex)
        {
            // Both are looked up before either index changes; after the first assignment the two
            // would share an index and lookups would be ambiguous.
            Tentry first = this[id, firstIndex];
            Tentry second = this[id, secondIndex];
            // With Tentry a value type, these assignments change local copies only, so the stored
            // entries keep their indices.
            first.Index = secondIndex;
            second.Index = firstIndex;
        }
        #endregion
        #region IEnumerable Interface Implementation
        /// <summary>
        /// Required IEnumerable interface method.
        /// </summary>
        /// <returns></returns>
        IEnumerator IEnumerable.GetEnumerator() => data.GetEnumerator();
        /// <summary>
        /// Required IEnumerable interface method.
        /// </summary>
        /// <returns></returns>
        public IEnumerator<Tentry> GetEnumerator() => data.GetEnumerator();
        #endregion

        /// <summary>
        /// Simple to string prints to new line for each new data entry.
        /// </summary>
        /// <returns>Zero-order string of all data in collection, categorized by new lines for each.</returns>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            foreach (var entry in this.data) { builder.AppendLine(entry.ToString()); }
            return builder.ToString();
        }

        ///<summary>
        /// Defined by it being an exact copy of the entire internal data structure and type to compare to
        ///</summary>
        public override bool Equals(object obj) => obj != null && obj.GetType() == typeof(DataCollection<Tentry, Tid>) && ((DataCollection<Tentry, Tid>)obj).data.Equals(this.data);

        /// <summary>
        /// Returns the same hash code as the internal data, so that the hashes of the objects remain identical for comparison.
        /// </summary>
        /// <returns>The hash of the data structure's internal data object.</returns>
        public override int GetHashCode() => this.data.GetHashCode();
 
        /// <summary>
        /// When the object needs to be serialize, this function puts the objects into a stream for storage (and is called automatically).
        /// </summary>
        /// <param name="info">The stream to serialize to.</param>
        /// <param name="context">Not used.</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only the list is written; the serialization constructor reads it back under the same
            // "data" key.
            info.AddValue("data", this.data);
        }
        
        /// <summary>
        /// Returns the types needed to save these objects into a file-based database.
        /// </summary>
        /// <returns></returns>
        public new static Type[] GetTypes() => new[] { typeof(DataCollection<Tentry, Tid>) };

        /// <summary>
        /// Removes an entry completely from the collection and updates positions of the 
        /// other values to not have any open spaces.
        /// 
        /// This function is used from an "actual-length" list perspective, where no operation that would
        /// normally affect the length (count) of the list does so in an unnatural way.  
        /// Specifically, this function will cause the list length to decrease by 1 *somewhere*.
        /// 
        /// It will not create seperate areas of the list which keep the same id/index. 
        /// 
        /// This is to prevent "empty" positions in the ordered list (that would appear from normal .remove functions),
        /// which would cause errors in indexing later.
        /// for example:
        ///     Initial list    -    [(id Z,0),(id Z,1),(id Z,2)]
        ///     Remove the item in bracket 1 => [(id Z,0),(id Z,2)] - at that point, the data entries are inconsistent internally.
        ///     
        ///     Data access by index-1 will yield the data entries in bracket 1 correctly since the list is in position 0-contiguous.
        ///     Data access by index-2 will yield the data entries in bracket 2 which is now expecting to be in bracket 1 in the actual list.
        ///     
        ///     This function is an attempt to fix that inconsistency.
        /// </summary>
        /// <param name="entry">The entry to remove from the list.</param>
        /// <returns></returns>
        private bool removeEntryAndUpdateIndices(Tentry entry)
        {
            Tid id = entry.Id;
            // Id and index are taken before removal.
            int index = entry.Index;
            if (!this.data.Remove(entry)) return false;
            // Each later entry drops by one, gaps included, so there is never a clash. For
            // example, removing index 1 of 0, 1, 2, 5 turns 2 and 5 into 1 and 4.
            this.data.Where(de => de.Id.Equals(id) && de.Index > index).ToList().ForEach(item => item.Index--);
            return true;
        }
    }
}
