using Lanrilio.Elemental.Generalized;
using System;

namespace Lanrilio.Elemental.Database.Operation
{
    /// <summary>
    /// Delete operation request for the database.
    /// </summary>
    public class DeleteOperation : Operation
    {
        /// <summary>
        /// Delete operation constructor for a `Reading`.
        /// </summary>
        /// <param name="reading">Instance of the `Reading` to delete.</param>
        public DeleteOperation(Reading reading)
        {
            // Data is typed as object, so whoever handles DELETE_READING must cast it back to
            // Reading; the Type set here is what tells it which cast applies.
            Data = reading;
            Type = OperationType.DELETE_READING;
        }

        /// <summary>
        /// Delete operation constructor for a `Device`.
        /// </summary>
        /// <param name="device">Instance of the `Device` to delete.</param>
        public DeleteOperation(Device device)
        {
            Data = device;
            Type = OperationType.DELETE_DEVICE;
        }

        /// <summary>
        /// Delete operation constructor for a `NamedStorableHolder`.
        /// </summary>
        /// <param name="serializableObject">Instance of the `NamedStorableHolder` to delete.</param>
        public DeleteOperation(NamedStorableHolder serializableObject)
        {
            // The holder is always filed as report settings; no other kind of NamedStorableHolder
            // can be deleted through this constructor.
            Data = serializableObject;
            Type = OperationType.DELETE_REPORT_SETTINGS;
        }

        /// <summary>
        /// Delete operation constructor for a string-identifyable database entry.
        /// </summary>
        /// <param name="identifyer">String-identifyer to operate on.</param>
        /// <param name="operation">String-Identifyable operation type to apply.</param>
        public DeleteOperation(string identifyer, StringIdentifiedOperations operation)
        {
            // Only FACTORY_MATERIAL_LIBRARY is accepted here; any other StringIdentifiedOperations
            // value throws before Data or Type is set, so no half-built request escapes.
            switch (operation)
            {
                case StringIdentifiedOperations.FACTORY_MATERIAL_LIBRARY:
                    Data = identifyer;
                    Type = OperationType.DELETE_FACTORY_MATERIAL_LIBRARY;
                    break;
                default:
                    throw new NotSupportedException("Not a valid string-identifyable delete operation.");
            }
        }
    }
}
