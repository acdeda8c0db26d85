namespace Lanrilio.Elemental.Downloader.Katana {
	/// <summary>
	/// A filesystem status event handler for when the katana calls
	/// back with a filesystem status.
	/// </summary>
	/// <param name="sender">The downloader that sent the filesystem status.</param>
	/// <param name="args">Filesystem status event arguments.</param>
	public delegate void FilesystemStatusEventHandler(
		object sender, FilesystemStatusEventArgs args);
}
