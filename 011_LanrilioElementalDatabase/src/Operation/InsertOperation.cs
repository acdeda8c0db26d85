using System;
using Lanrilio.Elemental.Materials;
using Lanrilio.Elemental.Generalized;

namespace Lanrilio.Elemental.Database.Operation
{
    /// <summary>
    /// Insert operation request for the database.
    /// </summary>
    public class InsertOperation : Operation
    {
        /// <summary>
        /// Insert operation constructor for a `Reading`.
        /// </summary>
        /// <param name="reading">Instance of the `Reading` to insert.</param>
        public InsertOperation(Reading reading)
        {
            Data = reading;
            Type = OperationType.INSERT_READING;
        }

        /// <summary>
        /// Insert operation constructor for a `Device`.
        /// </summary>
        /// <param name="device">Instance of the `Device` to insert.</param>
        public InsertOperation(Device device)
        {
            Data = device;
            Type = OperationType.INSERT_DEVICE;
        }

        /// <summary>
        /// Insert operation constructor for a `NamedStorableHolder`.
        /// </summary>
        /// <param name="namedStorableHolder">Instance of the `NamedStorableHolder` to insert.</param>
        public InsertOperation(NamedStorableHolder namedStorableHolder)
        {
            // Inserting a NamedStorableHolder always means report settings, matching the delete
            // and update overloads.
            Data = namedStorableHolder;
            Type = OperationType.INSERT_REPORT_SETTINGS;
        }

        /// <summary>
        /// Insert operation constructor for a `MaterialLibrary`.
        /// </summary>
        /// <param name="materialLibrary">Instance of the `MaterialLibrary` to insert.</param>
        public InsertOperation(MaterialLibrary materialLibrary)
        {
            // The library object itself is stored, while delete, exists and get address a factory
            // library only by its string name.
            Data = materialLibrary;
            Type = OperationType.INSERT_FACTORY_MATERIAL_LIBRARY;
        }
    }
}
