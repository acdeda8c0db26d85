using System;
using Lanrilio.Elemental.Katana.Universal;

namespace Lanrilio.Elemental.Downloader.Katana {
	/// <summary>
	/// Battery status event arguments to pass the current
	/// battery status back to subscribers of the katana downloader.
	/// </summary>
	public class BatteryStatusEventArgs : EventArgs {
		/// <summary> Battery Status </summary>
		public BatteryStatus BatteryStatus { get; }


		/// <summary>Initializes a new instance of the BatteryStatusEventArgs class.</summary>
		/// <param name="batteryStatus">Battery status.</param>
		public BatteryStatusEventArgs(BatteryStatus batteryStatus) {
			BatteryStatus = batteryStatus;
		}
	}
}
