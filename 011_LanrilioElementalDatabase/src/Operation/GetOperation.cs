using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Condition;
using System;

namespace Lanrilio.Elemental.Database.Operation
{
    /// <summary>
    /// Get operation request for the database.
    /// </summary>
    public class GetOperation : Operation
    {
        /// <summary>
        /// Get operation constructor for `Device`s.
        /// </summary>
        /// <param name="condition">Instance of the `Devices` condition to apply.</param>
        public GetOperation(Devices condition)
        {
            Data = condition;
            Type = OperationType.GET_DEVICES;
        }

        /// <summary>
        /// Get operation constructor for `Reading`s.
        /// </summary>
        /// <param name="condition">Instance of the `Readings` condition to apply.</param>
        public GetOperation(Readings condition)
        {
            Data = condition;
            Type = OperationType.GET_READINGS;
        }

        /// <summary>
        /// Get operation constructor for progresive fetching `Reading`s.
        /// </summary>
        /// <param name="condition">Instance of the `Readings` condition to apply.</param>
        /// <param name="id">Identifier for the current progressive fetching run.</param>
        public GetOperation(Readings condition, Guid id)
        {
            // Data is a value tuple (Readings, Guid), so the handler must unpack both; the Guid
            // keeps successive calls in one progressive run apart.
            Data = (condition, id);
            Type = OperationType.GET_READINGS_PROGRESSIVE;
        }

        /// <summary>
        /// Get operation constructor for a string-identifyable database entry.
        /// </summary>
        /// <param name="identifyer">String-identifyer to operate on.</param>
        /// <param name="operation">String-Identifyable operation type to apply.</param>
        public GetOperation(string identifyer, StringIdentifiedOperations operation)
        {
            // Both accepted values store the same plain string and differ only in Type; any other
            // value throws before anything is set.
            switch (operation)
            {
                case StringIdentifiedOperations.FACTORY_MATERIAL_LIBRARY:
                    Data = identifyer;
                    Type = OperationType.GET_FACTORY_MATERIAL_LIBRARY;
                    break;
                case StringIdentifiedOperations.FACTORY_MATERIAL_LIBRARY_VERSION:
                    Data = identifyer;
                    Type = OperationType.GET_FACTORY_MATERIAL_LIBRARY_VERSION;
                    break;
                default:
                    throw new NotSupportedException("Not a valid string-identifyable get operation.");
            }
        }
    }
}
