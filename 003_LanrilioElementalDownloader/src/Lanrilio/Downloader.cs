using NLog;

namespace Lanrilio.Elemental.Downloader.Lanrilio {
	/// <summary>
	/// Holds only a Disconnected event, which no code in this class raises.
	/// </summary>
	public class Downloader {
		private static Logger logger = LogManager.GetCurrentClassLogger();

		/// <summary>Event handler for when the device is disconnected.</summary>
		public event ConnectedEventHandler Disconnected;
	}
}
