namespace Lanrilio.Elemental.Downloader.Katana {
	/// <summary>
	/// A battery status event handler for when the katana calls back with a battery status.
	/// </summary>
	/// <param name="sender">The downloader that sent the battery status.</param>
	/// <param name="args">The event information.</param>
	public delegate void BatteryStatusEventHandler(object sender, BatteryStatusEventArgs args);
}
