/*
 * Event data pairing one device synchronisation status container with an operation id. Unlike its
 * siblings it doesn't derive from OperationIdEventArgs, and OperationId has a public setter.
 */
using System;

namespace Lanrilio.Elemental.Cobra.Common
{
	public class DeviceSynchronisationStatusUpdateEventArgs : EventArgs
	{
		public DeviceSynchronisationStatusUpdateEventArgs(Guid operationId, DeviceSynchronisationStatusContainer deviceSynchronisationStatus)
		{
			DeviceSynchronisationStatus = deviceSynchronisationStatus;
			OperationId                 = operationId;
		}

		public DeviceSynchronisationStatusContainer DeviceSynchronisationStatus { get; protected set; }

		public Guid OperationId { get; set; }
	}
}
