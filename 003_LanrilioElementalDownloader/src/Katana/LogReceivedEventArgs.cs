using System;

namespace Lanrilio.Elemental.Downloader.Katana {
	/// <summary>Log received event args for a katana when it calls back with a log line.</summary>
	public class LogReceivedEventArgs : EventArgs {
		/// <summary>The log line that the katana called back with.</summary>
		public string LogLine { get; protected set; }


		/// <summary>Initializes a new instance of the LogReceivedEventArgs class.</summary>
		/// <param name="logLine">Log line.</param>
		public LogReceivedEventArgs(string logLine) {
			LogLine = logLine;
		}
	}
}
