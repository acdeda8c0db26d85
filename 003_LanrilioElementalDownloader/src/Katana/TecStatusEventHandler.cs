namespace Lanrilio.Elemental.Downloader.Katana {
	/// <summary>
	/// A tec status event handler for when the katana calls back with a TEC status.
	/// </summary>
	/// <param name="sender">The downloader that sent the TEC status.</param>
	/// <param name="args">TEC status event arguments.</param>
	public delegate void TecStatusEventHandler(object sender, TecStatusEventArgs args);
}
