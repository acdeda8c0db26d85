using Lanrilio.Elemental.Katana;

namespace Lanrilio.Elemental.Downloader {
	/// <summary>
	/// Event handler when an katana is connected.
	/// </summary>
	/// <param name="sender">The sender.</param>
	/// <param name="e">Connection.</param>
	public delegate void ConnectedEventHandler(object sender, ConnectedEventArgs e);
}
