using Lanrilio.Elemental.Generalized;
using System;

namespace Lanrilio.Elemental.Database.Operation
{
    /// <summary>
    /// Update operation request for the database.
    /// </summary>
    public class UpdateOperation : Operation
    {
        /// <summary>
        /// Update operation constructor for a `Reading`.
        /// </summary>
        /// <param name="reading">Instance of the `Reading` to update.</param>
        public UpdateOperation(Reading reading)
        {
            // Mirrors InsertOperation: the same payload types, but tagged with UPDATE types so the
            // handler changes an existing entry.
            Data = reading;
            Type = OperationType.UPDATE_READING;
        }

        /// <summary>
        /// Update operation constructor for a `Device`.
        /// </summary>
        /// <param name="device">Instance of the `Device` to update.</param>
        public UpdateOperation(Device device)
        {
            Data = device;
            Type = OperationType.UPDATE_DEVICE;
        }

        /// <summary>
        /// Update operation constructor for a `NamedStorableHolder`.
        /// </summary>
        /// <param name="namedStorableHolder">Instance of the `NamedStorableHolder` to update.</param>
        public UpdateOperation(NamedStorableHolder namedStorableHolder)
        {
            // As with insert and delete, a NamedStorableHolder here is always handled as report
            // settings.
            Data = namedStorableHolder;
            Type = OperationType.UPDATE_REPORT_SETTINGS;
        }

        /// <summary>
        /// Update operation constructor for a `MaterialLibrary`.
        /// </summary>
        /// <param name="materialLibrary">Instance of the `MaterialLibrary` to update.</param>
        public UpdateOperation(Lanrilio.Elemental.Materials.MaterialLibrary materialLibrary)
        {
            // The fully qualified name resolves MaterialLibrary since this file does not import
            // the Materials namespace.
            Data = materialLibrary;
            Type = OperationType.UPDATE_FACTORY_MATERIAL_LIBRARY;
        }
    }
}
