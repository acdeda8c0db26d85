/*
 * Event data carrying an array of device synchronisation status containers together with the
 * operation id kept by the base class.
 */
using System;

namespace Lanrilio.Elemental.Cobra.Common
{
	public class DevicesSynchronisationStatusUpdateEventArgs : OperationIdEventArgs
	{
		public DevicesSynchronisationStatusUpdateEventArgs(DeviceSynchronisationStatusContainer[] devicesSynchronisationStatus, Guid operationId) : base(operationId)
		{
			DevicesSynchronisationStatus = devicesSynchronisationStatus;
		}

		public DeviceSynchronisationStatusContainer[] DevicesSynchronisationStatus { get; protected set; }
	}
}
