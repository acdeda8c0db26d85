/*
 * Event data reporting that a Device was selected or deselected, with IsSelected telling which.
 */
using System;
using Lanrilio.Elemental.Generalized;

namespace Lanrilio.Elemental.Cobra.Common
{
	public class DeviceSelectionChangedEventArgs : EventArgs
	{
		public DeviceSelectionChangedEventArgs(Device device, bool isSelected)
		{
			Device = device;
			IsSelected = isSelected;
		}

		public Device Device { get; }

		public bool IsSelected { get; }
	}
}
