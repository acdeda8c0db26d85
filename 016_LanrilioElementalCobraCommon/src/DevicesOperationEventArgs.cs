/*
 * Event data carrying an array of Device objects with the operation id kept by the base class.
 */
using System;
using Lanrilio.Elemental.Generalized;

namespace Lanrilio.Elemental.Cobra.Common
{
	public class DevicesOperationEventArgs : OperationIdEventArgs
	{
		public DevicesOperationEventArgs(Device[] devices, Guid operationId) : base(operationId)
		{
			Devices = devices;
		}

		public Device[] Devices { get; }
	}
}
