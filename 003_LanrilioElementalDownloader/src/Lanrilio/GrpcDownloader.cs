namespace Lanrilio.Elemental.Downloader.Lanrilio {
	/// <summary>
	/// Inherits only the Disconnected event from the Lanrilio Downloader and adds no behaviour.
	/// </summary>
	public class GrpcDownloader : Downloader {
	}
}
