/*
 * Event data carrying the Device whose change is being reported.
 */
using System;
using Lanrilio.Elemental.Generalized;

namespace Lanrilio.Elemental.Cobra.Common
{
	public class DeviceChangedEventArgs : EventArgs
	{
		public DeviceChangedEventArgs(Device device)
		{
			Device = device;
		}

		public Device Device { get; }
	}
}
