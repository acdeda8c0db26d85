using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Condition;
using Lanrilio.Elemental.Generalized.Data;
using System;

namespace Lanrilio.Elemental.Database.Operation
{
    /// <summary>
    /// Contains a operation to check if a database object exists already.
    /// </summary>
    public class ExistsOperation : Operation
    {
        /// <summary>
        /// Constructor for existing a `Reading`.
        /// </summary>
        /// <param name="reading">Instance of the `Reading` to check.</param>
        public ExistsOperation(Reading reading)
        {
            // A Reading passed here is checked as a whole object, which differs from the
            // IQueryReading overload below that carries only a query.
            Data = reading;
            Type = OperationType.EXISTS_READING;
        }

        /// <summary>
        /// Constructor for existing a `DataEntryCompare&lt;DataEntryId&gt;`.
        /// </summary>
        /// <param name="dataEntryCompare">Instance of the `DataEntryCompare&lt;DataEntryId&gt;` to check.</param>
        public ExistsOperation(DataEntryCompare<DataEntryId> dataEntryCompare)
        {
            // Only the DataEntryId form of DataEntryCompare is accepted; other type arguments have
            // no constructor and will not compile.
            Data = dataEntryCompare;
            Type = OperationType.EXISTS_DATA_ENTRY_COMPARE;
        }

        /// <summary>
        /// Constructor for existing a `QueryReading`.
        /// </summary>
        /// <param name="queryReading">Instance of the `QueryReading` to check.</param>
        public ExistsOperation(IQueryReading queryReading)
        {
            // The query interface is stored as given, so the handler for EXISTS_QUERY_READING must
            // cast to IQueryReading, not Reading.
            Data = queryReading;
            Type = OperationType.EXISTS_QUERY_READING;
        }

        /// <summary>
        /// Constructor for existing a `Device`.
        /// </summary>
        /// <param name="device">Instance of the `Device` to check.</param>
        public ExistsOperation(Device device)
        {
            Data = device;
            Type = OperationType.EXISTS_DEVICE;
        }

        /// <summary>
        /// Constructor for existing a string-identifyable database entry.
        /// </summary>
        /// <param name="identifyer">String-identifyer to operate on.</param>
        /// <param name="operation">String-Identifyable operation type to apply.</param>
        public ExistsOperation(string identifyer, StringIdentifiedOperations operation)
        {
            // Same rule as for delete: any value other than FACTORY_MATERIAL_LIBRARY throws
            // NotSupportedException and leaves nothing set.
            switch (operation)
            {
                case StringIdentifiedOperations.FACTORY_MATERIAL_LIBRARY:
                    Data = identifyer;
                    Type = OperationType.EXISTS_FACTORY_MATERIAL_LIBRARY;
                    break;
                default:
                    throw new NotSupportedException("Not a valid string-identifyable exists operation.");
            }
        }
    }
}
