/*
 * Event data carrying a Devices condition object along with the consumer and operation ids handled
 * by ConsumerOperationEventArgs.
 */
using System;
using Lanrilio.Elemental.Generalized.Condition;

namespace Lanrilio.Elemental.Cobra.Common
{
	public class DevicesRequestEventArgs : ConsumerOperationEventArgs
	{
		public DevicesRequestEventArgs(Devices devices, Guid consumerId, Guid operationId) : base(consumerId, operationId)
		{
			Devices = devices;
		}

		public Devices Devices { get; }
	}
}
