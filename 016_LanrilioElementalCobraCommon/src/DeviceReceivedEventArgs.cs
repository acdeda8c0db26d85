/*
 * Event data carrying a received Device together with an operation id from the base class.
 */
using System;
using Lanrilio.Elemental.Generalized;

namespace Lanrilio.Elemental.Cobra.Common
{
	public class DeviceReceivedEventArgs : OperationIdEventArgs
	{
		public DeviceReceivedEventArgs(Device device, Guid operationId) : base(operationId)
		{
			Device = device;
		}

		public Device Device { get; }
	}
}
