/*
 * Builds reading queries from a condition and turns data entry terms into filters on a data table.
 * readingPerCondition starts from every reading and narrows the query once for each non-empty part
 * of the condition, so the parts combine with AND. Each compare method picks a value column by the
 * term's type and a predicate by its relation, then hands one or more predicates to whereData.
 * whereData ORs them, negates the result for NOT relations, ANDs it with a match on the data entry
 * id and rebinds the predicates to the table's row type through RowParameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Condition;

namespace Lanrilio.Elemental.Database
{
    /// <summary>
    /// Translation of data entry terms of a condition (<see cref="DataEntryCompare{T}"/>) into
    /// queries on the value columns of a data table, and of a reading condition into a reading query.
    /// A term keeps the rows of its data entry id whose value meets the relation with any of its
    /// values, as <see cref="Readings.MeetsCondition"/> does in memory; NOT_EQUAL keeps the rows
    /// whose value differs from all of them.
    /// </summary>
    public abstract partial class EntityFrameworkDatabase<T> : IDatabase, IReadingsSource where T : EntityFrameworkDatabaseContext
    {
        /// <summary>
        /// Query readings matching every term of the condition except its user data terms.
        /// </summary>
        protected async Task<IQueryable<DatabaseReading>> readingPerCondition(Readings condition)
        {
            // Each step below wraps this query in a further filter; the additional data step also
            // runs queries of its own to collect reading ids.
            IQueryable<DatabaseReading> queryReading = database.DatabaseReading.AsQueryable();
            // AllReadings overrides every other term: the unfiltered query is returned even if
            // devices, types or data terms are set.
            if (condition.AllReadings)
                return queryReading;

            // An empty list means no restriction rather than an empty result, which is why each
            // list filter is guarded by Any().
            if (condition.DeviceTypes.Any())
                queryReading = queryReading.Where(qr => condition.DeviceTypes.Contains(qr.Device.DeviceType));
            if (condition.Devices.Any())
            {
                // The check covers all devices before any id is read, so one device without a
                // storage id aborts the whole query.
                if (condition.Devices.Any(device => !device.StorageId.HasValue))
                    throw new Exception("Device has no storage id.");
                // Devices are reduced to their long ids so the query compares the DeviceId column
                // against plain values.
                List<long> deviceIds = condition.Devices.Select(device => device.StorageId.Value).ToList();
                queryReading = queryReading.Where(qr => deviceIds.Contains(qr.DeviceId));
            }
            // Each time stamp term is applied in turn to the query built so far, so the terms
            // chain rather than alternate.
            foreach (var timeStamp in condition.TimeStamps)
                queryReading = readingTimeStampCondition(queryReading, timeStamp);
            // The stored integer column is cast to the enum, so listed values match by their
            // number.
            if (condition.ReadingTypes.Any())
                queryReading = queryReading.Where(qr => condition.ReadingTypes.Contains((Reading.ReadingType)qr.Type));
            // Contains matches whole flag values: a condition listing one flag misses a reading
            // stored with that flag combined with another.
            if (condition.Flags.Any())
                queryReading = queryReading.Where(qr => condition.Flags.Contains((Reading.ReadingFlags)qr.Flags));
            // Device numbers and device time stamps chain term by term like the time stamps above.
            foreach (var number in condition.DeviceNumbers)
                queryReading = readingDeviceNumberCondition(queryReading, number);
            foreach (var deviceTimeStamp in condition.DeviceTimeStamps)
                queryReading = readingDeviceTimeStampCondition(queryReading, deviceTimeStamp);
            if (condition.Sources.Any())
                queryReading = queryReading.Where(qr => condition.Sources.Contains((ReadingSource)qr.Source));
            // Both data steps are awaited because they are asynchronous; the additional data step
            // looks up matching reading ids before filtering.
            if (condition.Data.Any())
                queryReading = await readingDataCondition(queryReading, condition);
            // User data terms are left out here; readingUserCondition takes them from the
            // condition on its own.
            if (condition.AdditionalData.Any())
                queryReading = await readingAdditionalDataCondition(queryReading, condition);
            return queryReading;
        }

        /// <summary>
        /// Integer term with one value.
        /// </summary>
        protected IQueryable<T1> compareDataIntegerSingle<T1, T2>(IQueryable<T1> queryData, DataEntryCompare<T2> dec) where T1 : DataTable<T2>, new()
                                                                                                                      where T2 : struct, IComparable, IFormattable, IConvertible
        {
            // Convert.ToInt32 accepts integers and enums alike; a value outside the int range
            // throws OverflowException, and null gives 0.
            int? value = Convert.ToInt32(dec.Value);
            // NOT_EQUAL reuses the equality test and lets whereData negate it.
            switch (dec.Relation)
            {
                case Relation.EQUAL:
                    return whereData(queryData, dec.Id, false, d => d.ValueInt == value);
                case Relation.NOT_EQUAL:
                    return whereData(queryData, dec.Id, true, d => d.ValueInt == value);
                case Relation.LESS:
                    return whereData(queryData, dec.Id, false, d => d.ValueInt < value);
                case Relation.GREATER:
                    return whereData(queryData, dec.Id, false, d => d.ValueInt > value);
                case Relation.LESS_OR_EQUAL:
                    return whereData(queryData, dec.Id, false, d => d.ValueInt <= value);
                case Relation.GREATER_OR_EQUAL:
                    return whereData(queryData, dec.Id, false, d => d.ValueInt >= value);
                default:
                    // CONTAINS and the IGNORE_CASE relations land here, since they have no integer
                    // meaning.
                    throw new InvalidOperationException($"Cannot compare integers using {dec.Relation}");
            }
        }

        /// <summary>
        /// Integer term with several values: a row meets an order relation with any value when it
        /// meets it with the largest (LESS...) or the smallest (GREATER...) of them.
        /// </summary>
        protected IQueryable<T1> compareDataIntegerMulti<T1, T2>(IQueryable<T1> queryData, DataEntryCompare<T2> dec) where T1 : DataTable<T2>, new()
                                                                                                                     where T2 : struct, IComparable, IFormattable, IConvertible
        {
            // Values are converted as in the single case; e.g. values {3, 7, 5} give largest 7 and
            // smallest 3.
            List<int?> values = dec.Values.Select(v => (int?)Convert.ToInt32(v)).ToList();
            int? largest = values.Max(), smallest = values.Min();
            switch (dec.Relation)
            {
                case Relation.EQUAL:
                    return whereData(queryData, dec.Id, false, d => values.Contains(d.ValueInt));
                case Relation.NOT_EQUAL:
                    return whereData(queryData, dec.Id, true, d => values.Contains(d.ValueInt));
                case Relation.LESS:
                    // With values {3, 7, 5}, LESS keeps rows below 7: a stored 6 is not less than
                    // 3 but is less than 7, so it meets LESS with some value.
                    return whereData(queryData, dec.Id, false, d => d.ValueInt < largest);
                case Relation.GREATER:
                    // GREATER likewise keeps rows above the smallest value, 3.
                    return whereData(queryData, dec.Id, false, d => d.ValueInt > smallest);
                case Relation.LESS_OR_EQUAL:
                    return whereData(queryData, dec.Id, false, d => d.ValueInt <= largest);
                case Relation.GREATER_OR_EQUAL:
                    return whereData(queryData, dec.Id, false, d => d.ValueInt >= smallest);
                default:
                    throw new InvalidOperationException($"Cannot compare integers using {dec.Relation}");
            }
        }

        /// <summary>
        /// Float term (one or several values).
        /// </summary>
        protected IQueryable<T1> compareDataFloat<T1, T2>(IQueryable<T1> queryData, DataEntryCompare<T2> dec) where T1 : DataTable<T2>, new()
                                                                                                              where T2 : struct, IComparable, IFormattable, IConvertible
        {
            // Unlike the integer case, single and several values share this path: the list is
            // always built from Values.
            List<float?> values = dec.Values.Select(v => (float?)Helpers.CheckAndAdjustFloat(Convert.ToSingle(v))).ToList();
            float? largest = values.Max(), smallest = values.Min();
            switch (dec.Relation)
            {
                case Relation.EQUAL:
                    // EQUAL and NOT_EQUAL test exact float equality with no tolerance.
                    return whereData(queryData, dec.Id, false, d => values.Contains(d.ValueFloat));
                case Relation.NOT_EQUAL:
                    return whereData(queryData, dec.Id, true, d => values.Contains(d.ValueFloat));
                case Relation.LESS:
                    // Order relations use the largest and smallest value, as in
                    // compareDataIntegerMulti.
                    return whereData(queryData, dec.Id, false, d => d.ValueFloat < largest);
                case Relation.GREATER:
                    return whereData(queryData, dec.Id, false, d => d.ValueFloat > smallest);
                case Relation.LESS_OR_EQUAL:
                    return whereData(queryData, dec.Id, false, d => d.ValueFloat <= largest);
                case Relation.GREATER_OR_EQUAL:
                    return whereData(queryData, dec.Id, false, d => d.ValueFloat >= smallest);
                default:
                    throw new InvalidOperationException($"Cannot compare floats using {dec.Relation}");
            }
        }

        /// <summary>
        /// String term (one or several values); the IGNORE_CASE relations compare lowered text.
        /// </summary>
        protected IQueryable<T1> compareDataString<T1, T2>(IQueryable<T1> queryData, DataEntryCompare<T2> dec) where T1 : DataTable<T2>, new()
                                                                                                               where T2 : struct, IComparable, IFormattable, IConvertible
        {
            // Null values become empty strings so the ToLower below cannot throw.
            List<string> values = dec.Values.Select(v => (string)v ?? string.Empty).ToList();
            // Search values are lowered here in memory with the current culture; the stored side
            // is lowered inside the query by d.ValueString.ToLower().
            List<string> lowered = values.Select(v => v.ToLower()).ToList();
            switch (dec.Relation)
            {
                case Relation.EQUAL:
                    return whereData(queryData, dec.Id, false, d => values.Contains(d.ValueString));
                case Relation.EQUAL_IGNORE_CASE:
                    return whereData(queryData, dec.Id, false, d => lowered.Contains(d.ValueString.ToLower()));
                case Relation.NOT_EQUAL:
                    return whereData(queryData, dec.Id, true, d => values.Contains(d.ValueString));
                case Relation.NOT_EQUAL_IGNORE_CASE:
                    return whereData(queryData, dec.Id, true, d => lowered.Contains(d.ValueString.ToLower()));
                case Relation.CONTAINS:
                    // CONTAINS builds one predicate per value, each capturing its own v, and
                    // whereData ORs them; e.g. values {"Fe", "Cu"} keep rows whose text contains
                    // either. A relation without a case here, such as a negated CONTAINS, falls to
                    // the default and throws.
                    return whereData(queryData, dec.Id, false, values.Select(v => (Expression<Func<DataTable<T2>, bool>>)(d => d.ValueString.Contains(v))).ToArray());
                case Relation.CONTAINS_IGNORE_CASE:
                    return whereData(queryData, dec.Id, false, lowered.Select(v => (Expression<Func<DataTable<T2>, bool>>)(d => d.ValueString.ToLower().Contains(v))).ToArray());
                default:
                    throw new InvalidOperationException($"Cannot compare strings using {dec.Relation}");
            }
        }

        /// <summary>
        /// Byte term (one or several values), compared as whole values.
        /// </summary>
        protected IQueryable<T1> compareDataBytes<T1, T2>(IQueryable<T1> queryData, DataEntryCompare<T2> dec) where T1 : DataTable<T2>, new()
                                                                                                              where T2 : struct, IComparable, IFormattable, IConvertible
        {
            // The (byte[]) cast throws InvalidCastException for a value of another type. In C# ==
            // on arrays compares references, so the whole-value comparison relies on how the query
            // provider translates this expression.
            Expression<Func<DataTable<T2>, bool>>[] equalsAny = dec.Values.Select(v => (byte[])v).Select(v => (Expression<Func<DataTable<T2>, bool>>)(d => d.ValueBytes == v)).ToArray();
            // Order and text relations have no meaning for bytes and throw.
            switch (dec.Relation)
            {
                case Relation.EQUAL:
                    return whereData(queryData, dec.Id, false, equalsAny);
                case Relation.NOT_EQUAL:
                    return whereData(queryData, dec.Id, true, equalsAny);
                default:
                    throw new InvalidOperationException($"Cannot compare bytes using {dec.Relation}");
            }
        }

        /// <summary>
        /// Rows of data entry id <paramref name="id"/> where any of <paramref name="anyOf"/> holds
        /// (none of them, if <paramref name="not"/>). Values reach the query as parameters.
        /// </summary>
        private static IQueryable<T1> whereData<T1, T2>(IQueryable<T1> queryData, T2 id, bool not, params Expression<Func<DataTable<T2>, bool>>[] anyOf)
            where T1 : DataTable<T2>, new()
            where T2 : struct, IComparable, IFormattable, IConvertible
        {
            // The row parameter is typed as T1 because queryData.Where needs a predicate over T1,
            // while the terms are written over DataTable<T2>.
            ParameterExpression row = Expression.Parameter(typeof(T1), "row");
            int dataId = Convert.ToInt32(id);
            // Taking the body of a lambda over the captured local gives a closure field access
            // instead of a constant, which is what makes the id a query parameter.
            Expression<Func<int>> dataIdParameter = () => dataId;
            // DataId is converted to int so both sides of the Equal have the same type whatever T2
            // is, e.g. an enum id.
            Expression sameId = Expression.Equal(Expression.Convert(Expression.Property(row, nameof(DataTable<T2>.DataId)), typeof(int)), dataIdParameter.Body);

            // Each term gets its own RowParameter because each lambda has its own parameter
            // object. The OR chain is seeded with false, so with no terms it is false: the query
            // keeps no rows, or with not set every row of the id.
            Expression values = anyOf.Select(condition => new RowParameter(condition.Parameters[0], row).Visit(condition.Body))
                                     .Aggregate((Expression)Expression.Constant(false), Expression.OrElse);
            // The Not wraps the whole OR but not the id check, so a NOT relation still keeps only
            // rows of the given id; e.g. NOT_EQUAL {3, 5} keeps rows of that id holding neither 3
            // nor 5.
            if (not)
                values = Expression.Not(values);
            return queryData.Where(Expression.Lambda<Func<T1, bool>>(Expression.AndAlso(sameId, values), row));
        }

        /// <summary>
        /// Puts the row of the queried table in place of the data table parameter of a term.
        /// </summary>
        private class RowParameter : ExpressionVisitor
        {
            /// <summary>
            /// from is the term's own parameter, to is the row parameter of the built lambda.
            /// </summary>
            private readonly ParameterExpression from;
            private readonly ParameterExpression to;

            public RowParameter(ParameterExpression from, ParameterExpression to)
            {
                this.from = from;
                this.to = to;
            }

            protected override Expression VisitParameter(ParameterExpression node)
            {
                // Only that exact parameter instance is swapped; member accesses on it are rebuilt
                // over the T1 row, which works because T1 derives from DataTable<T2>.
                return node == from ? to : base.VisitParameter(node);
            }
        }
    }
}
