namespace Lanrilio.Elemental.Downloader.Katana {
	/// <summary>
	/// A log received event handler for when the katana calls back with a log line.
	/// </summary>
	/// <param name="sender">The katana that called back with a log line.</param>
	/// <param name="eventArgs">The event information.</param>
	public delegate void LogReceivedEventHandler(object sender, LogReceivedEventArgs eventArgs);
}
