/*
 * Builds Entity Framework query filters and an existence check over stored readings. The exists
 * method counts reading rows whose index equals the condition's index and whose stored string
 * equals the text of any condition value, and it reports true, false, or null when the query
 * fails. Each of the four compare methods takes an existing user-data query and a single-valued
 * condition, appends one Where clause chosen by the condition's relation, and returns the extended
 * query, so callers can chain them and run the result later. Each filter matches a row by name
 * unless the condition's id is null or empty, and tests both the current and the original value.
 */
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Condition;
using Lanrilio.Elemental.Generalized.Data;
using Microsoft.EntityFrameworkCore;
using NLog;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Lanrilio.Elemental.Database
{
    /// <summary>
    /// A database implementation that is based on Microsoft Entity Framework.
    /// </summary>
    /// <typeparam name="T">The underlying <see cref="DbContext">DbContext</see> sub-type.</typeparam>
    public abstract partial class EntityFrameworkDatabase<T> : IDatabase, IReadingsSource where T : EntityFrameworkDatabaseContext
    {
        /// <summary>
        /// A logger for this class.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Check whether a device exists.
        /// </summary>
        /// <param name="dataEntryCompare">The data entry condition that identifies the device.</param>
        protected async Task<bool?> exists(DataEntryCompare<DataEntryId> dataEntryCompare)
        {
            try
            {
                // Each condition value is turned into text and compared with ValueString, so the
                // match is textual. With an empty Values list no row can match and the count is
                // zero.
                int count = await database.DatabaseReadingData.CountAsync(d => d.Index == dataEntryCompare.Index && dataEntryCompare.Values.Any(v => v.ToString() == d.ValueString));

                // A count of one or more means the device exists, so duplicate rows do not change
                // the answer.
                if (count >= 1) return true;
                else return false;
            }
            catch (Exception exception)
            {
                // Failures are logged rather than rethrown, so the caller gets null instead of an
                // exception and must tell null apart from false.
                logger.Error(exception, "Error checking device exists.");
            }

            // Reached only from the catch path, since both branches inside the try return.
            return null;
        }

        /// <summary>
        /// Filters user data according to conditions.
        /// Supports equal, unequal, smaller and greater for the <see cref="Relation"/>.
        /// </summary>
        /// <param name="queryUserData">The original query.</param>
        /// <param name="dec">The condition to compare with.</param>
        /// <returns>The filtered query.</returns>
        protected IQueryable<DatabaseReadingUserData> compareUserDataInteger(IQueryable<DatabaseReadingUserData> queryUserData, DataEntryCompare<string> dec)
        {
            // Each filter reads dec.Value as a single value, so conditions carrying several values
            // are refused before any filter is added.
            if (dec.HasMultipleValues) throw new InvalidOperationException("User data multiple condition values are not supported.");

            // Every case keeps the same name test: a row qualifies by name when its Name equals
            // dec.Id, or when dec.Id is null or empty, which lets an empty id compare against all
            // user data entries.
            switch (dec.Relation)
            {
                case Relation.EQUAL:
                    // A row matches when either its current or its original integer equals the
                    // condition value, so a row whose ValueInt has changed still matches on its
                    // first value.
                    queryUserData = queryUserData.Where(rud => (rud.Name.Equals(dec.Id) || string.IsNullOrEmpty(dec.Id)) && (rud.ValueInt == ((int)dec.Value) || rud.OriginalValueInt == ((int)dec.Value)));
                    break;
                case Relation.NOT_EQUAL:
                    // Negates the whole EQUAL predicate, name test included, so rows with a
                    // different name also pass, not only rows of the named entry that hold another
                    // value.
                    queryUserData = queryUserData.Where(rud => !((rud.Name.Equals(dec.Id) || string.IsNullOrEmpty(dec.Id)) && (rud.ValueInt == ((int)dec.Value) || rud.OriginalValueInt == ((int)dec.Value))));
                    break;
                case Relation.LESS:
                    // Either value may satisfy the bound. With a condition value of 5, a row
                    // holding ValueInt 7 and OriginalValueInt 3 passes because 3 < 5.
                    queryUserData = queryUserData.Where(rud => (rud.Name.Equals(dec.Id) || string.IsNullOrEmpty(dec.Id)) && (rud.ValueInt < ((int)dec.Value) || rud.OriginalValueInt < ((int)dec.Value)));
                    break;
                case Relation.GREATER:
                    queryUserData = queryUserData.Where(rud => (rud.Name.Equals(dec.Id) || string.IsNullOrEmpty(dec.Id)) && (rud.ValueInt > ((int)dec.Value) || rud.OriginalValueInt > ((int)dec.Value)));
                    break;
                case Relation.LESS_OR_EQUAL:
                    queryUserData = queryUserData.Where(rud => (rud.Name.Equals(dec.Id) || string.IsNullOrEmpty(dec.Id)) && (rud.ValueInt <= ((int)dec.Value) || rud.OriginalValueInt <= ((int)dec.Value)));
                    break;
                case Relation.GREATER_OR_EQUAL:
                    queryUserData = queryUserData.Where(rud => (rud.Name.Equals(dec.Id) || string.IsNullOrEmpty(dec.Id)) && (rud.ValueInt >= ((int)dec.Value) || rud.OriginalValueInt >= ((int)dec.Value)));
                    break;
                default:
                    // String-only relations and any others not listed are rejected here, so
                    // callers must pick the compare method that matches the user data's type.
                    throw new InvalidOperationException($"Cannot compare integers using {dec.Relation}");
            }

            // The query is only extended, not run; the database sees the filter when the caller
            // enumerates the result.
            return queryUserData;
        }

        /// <summary>
        /// Filters user data according to conditions.
        /// Supports equal, unequal, smaller and greater for the <see cref="Relation"/>.
        /// </summary>
        /// <param name="queryUserData">The original query.</param>
        /// <param name="dec">The condition to compare with.</param>
        /// <returns>The filtered query.</returns>
        protected IQueryable<DatabaseReadingUserData> compareUserDataFloat(IQueryable<DatabaseReadingUserData> queryUserData, DataEntryCompare<string> dec)
        {
            // Only a single condition value is accepted. The value is converted to float.
            if (dec.HasMultipleValues) throw new InvalidOperationException("User data multiple condition values are not supported.");

            switch (dec.Relation)
            {
                case Relation.EQUAL:
                    // Convert.ToSingle turns the condition value into a float inside the
                    // predicate. Exact equality on floats means a stored value with a rounding
                    // difference will not match.
                    queryUserData = queryUserData.Where(rud => (rud.Name.Equals(dec.Id) || string.IsNullOrEmpty(dec.Id)) && (rud.ValueFloat == Convert.ToSingle(dec.Value) || rud.OriginalValueFloat == Convert.ToSingle(dec.Value)));
                    break;
                case Relation.NOT_EQUAL:
                    // As with integers, the negation covers the name test too, so entries with
                    // other names are kept.
                    queryUserData = queryUserData.Where(rud => !((rud.Name.Equals(dec.Id) || string.IsNullOrEmpty(dec.Id)) && (rud.ValueFloat == Convert.ToSingle(dec.Value) || rud.OriginalValueFloat == Convert.ToSingle(dec.Value))));
                    break;
                case Relation.LESS:
                    queryUserData = queryUserData.Where(rud => (rud.Name.Equals(dec.Id) || string.IsNullOrEmpty(dec.Id)) && (rud.ValueFloat < Convert.ToSingle(dec.Value) || rud.OriginalValueFloat < Convert.ToSingle(dec.Value)));
                    break;
                case Relation.GREATER:
                    queryUserData = queryUserData.Where(rud => (rud.Name.Equals(dec.Id) || string.IsNullOrEmpty(dec.Id)) && (rud.ValueFloat > Convert.ToSingle(dec.Value) || rud.OriginalValueFloat > Convert.ToSingle(dec.Value)));
                    break;
                case Relation.LESS_OR_EQUAL:
                    queryUserData = queryUserData.Where(rud => (rud.Name.Equals(dec.Id) || string.IsNullOrEmpty(dec.Id)) && (rud.ValueFloat <= Convert.ToSingle(dec.Value) || rud.OriginalValueFloat <= Convert.ToSingle(dec.Value)));
                    break;
                case Relation.GREATER_OR_EQUAL:
                    queryUserData = queryUserData.Where(rud => (rud.Name.Equals(dec.Id) || string.IsNullOrEmpty(dec.Id)) && (rud.ValueFloat >= Convert.ToSingle(dec.Value) || rud.OriginalValueFloat >= Convert.ToSingle(dec.Value)));
                    break;
                default:
                    // Only the six equality and ordering relations are handled for floats.
                    throw new InvalidOperationException($"Cannot compare floats using {dec.Relation}");
            }

            return queryUserData;
        }

        /// <summary>
        /// Filters user data according to conditions.
        /// Supports equal, unequal and contains, also ignoring case, for the <see cref="Relation"/>.
        /// </summary>
        /// <param name="queryUserData">The original query.</param>
        /// <param name="dec">The condition to compare with.</param>
        /// <returns>The filtered query.</returns>
        protected IQueryable<DatabaseReadingUserData> compareUserDataString(IQueryable<DatabaseReadingUserData> queryUserData, DataEntryCompare<string> dec)
        {
            if (dec.HasMultipleValues) throw new InvalidOperationException("User data multiple condition values are not supported.");

            // A null condition value becomes the empty string. EQUAL then matches rows holding an
            // empty string, and CONTAINS matches every row with a non-null string.
            string value = (string)dec.Value ?? string.Empty;

            switch (dec.Relation)
            {
                case Relation.EQUAL:
                    // The null checks come before Equals, so rows without a current or original
                    // string are skipped instead of failing.
                    queryUserData = queryUserData.Where(rud => (string.IsNullOrEmpty(dec.Id) || rud.Name.Equals(dec.Id)) && ((rud.ValueString != null && rud.ValueString.Equals(value)) || (rud.OriginalValueString != null && rud.OriginalValueString.Equals(value))));
                    break;
                case Relation.EQUAL_IGNORE_CASE:
                    // Case is ignored by lowering both sides, and the name test is lowered the
                    // same way.
                    queryUserData = queryUserData.Where(rud => (string.IsNullOrEmpty(dec.Id) || rud.Name.ToLower().Equals(dec.Id.ToLower())) && ((rud.ValueString != null && rud.ValueString.ToLower().Equals(value.ToLower())) || (rud.OriginalValueString != null && rud.OriginalValueString.ToLower().Equals(value.ToLower()))));
                    break;
                case Relation.NOT_EQUAL:
                    // Unlike EQUAL, the negated part requires both strings to be null or equal to
                    // the value. Traced with value "a": ValueString "a" and OriginalValueString
                    // null make the inner test true, so the row is dropped. ValueString "a" and
                    // OriginalValueString "b" make it false, so the row is kept.
                    queryUserData = queryUserData.Where(rud => !((string.IsNullOrEmpty(dec.Id) || rud.Name.Equals(dec.Id)) && (rud.ValueString == null || rud.ValueString.Equals(value)) && (rud.OriginalValueString == null || rud.OriginalValueString.Equals(value))));
                    break;
                case Relation.NOT_EQUAL_IGNORE_CASE:
                    // Same structure as NOT_EQUAL, with the name and both strings lowered before
                    // comparing.
                    queryUserData = queryUserData.Where(rud => !((string.IsNullOrEmpty(dec.Id) || rud.Name.ToLower().Equals(dec.Id.ToLower())) && (rud.ValueString == null || rud.ValueString.ToLower().Equals(value.ToLower())) && (rud.OriginalValueString == null || rud.OriginalValueString.ToLower().Equals(value.ToLower()))));
                    break;
                case Relation.CONTAINS:
                    // A substring test on either string. The name must still match exactly here,
                    // unlike in the ignore-case variant.
                    queryUserData = queryUserData.Where(rud => (string.IsNullOrEmpty(dec.Id) || rud.Name.Equals(dec.Id)) && ((rud.ValueString != null && rud.ValueString.Contains(value)) || (rud.OriginalValueString != null && rud.OriginalValueString.Contains(value))));
                    break;
                case Relation.CONTAINS_IGNORE_CASE:
                    queryUserData = queryUserData.Where(rud => (string.IsNullOrEmpty(dec.Id) || rud.Name.ToLower().Equals(dec.Id.ToLower())) && ((rud.ValueString != null && rud.ValueString.ToLower().Contains(value.ToLower())) || (rud.OriginalValueString != null && rud.OriginalValueString.ToLower().Contains(value.ToLower()))));
                    break;
                default:
                    // Ordering relations have no string form in this method and are rejected.
                    throw new InvalidOperationException($"Cannot compare strings using {dec.Relation}");
            }

            return queryUserData;
        }

        /// <summary>
        /// Filters user data according to conditions.
        /// Supports equal and unequal for the <see cref="Relation"/>.
        /// </summary>
        /// <param name="queryUserData">The original query.</param>
        /// <param name="dec">The condition to compare with.</param>
        /// <returns>The filtered query.</returns>
        protected IQueryable<DatabaseReadingUserData> compareUserDataBytes(IQueryable<DatabaseReadingUserData> queryUserData, DataEntryCompare<string> dec)
        {
            if (dec.HasMultipleValues) throw new InvalidOperationException("User data multiple condition values are not supported.");

            switch (dec.Relation)
            {
                case Relation.EQUAL:
                    // Compares ValueBytes and OriginalValueBytes with the condition value through
                    // Equals, and either one matching is enough.
                    queryUserData = queryUserData.Where(rud => (rud.Name.Equals(dec.Id) || string.IsNullOrEmpty(dec.Id)) && (rud.ValueBytes.Equals(dec.Value) || rud.OriginalValueBytes.Equals(dec.Value)));
                    break;
                case Relation.NOT_EQUAL:
                    // The negation requires both byte values to equal the condition value. A row
                    // is therefore kept when its name differs or when at least one of its byte
                    // values differs.
                    queryUserData = queryUserData.Where(rud => !((rud.Name.Equals(dec.Id) || string.IsNullOrEmpty(dec.Id)) && rud.ValueBytes.Equals(dec.Value) && rud.OriginalValueBytes.Equals(dec.Value)));
                    break;
                default:
                    // Ordering and substring relations have no byte form and are rejected.
                    throw new InvalidOperationException($"Cannot compare bytes using {dec.Relation}");
            }

            return queryUserData;
        }
    }
}
