using Lanrilio.Elemental.Generalized;
using System;

namespace Lanrilio.Elemental.Database.Operation
{
    /// <summary>
    /// Update synchronization operation request for the database.
    /// </summary>
    public class UpdateSyncOperation : Operation
    {
        /// <summary>
        /// Update synchronization operation constructor for a `Device`.
        /// </summary>
        /// <param name="device">Instance of the `Device` to synchronize.</param>
        public UpdateSyncOperation(Device device)
        {
            // This carries a Device like UpdateOperation, but its separate UPDATE_DEVICE_SYNC type
            // lets the handler treat synchronization apart from an ordinary device update.
            Data = device;
            Type = OperationType.UPDATE_DEVICE_SYNC;
        }
    }
}
