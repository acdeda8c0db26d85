using System;
using Lanrilio.Elemental.Katana;

namespace Lanrilio.Elemental.Downloader {
	/// <summary>Event arguments when something is connected/disconnecting.</summary>
	public class ConnectedEventArgs : EventArgs {
		/// <summary>Gets the device connection that connected or disconnected.</summary>
		public Connection Connection { get; }


		/// <summary>Constructor for this instance.</summary>
		/// <param name="connection">The current connection</param>
		public ConnectedEventArgs(Connection connection) {
			// Stored as given without a null check, so subscribers may receive a null connection.
			Connection = connection;
		}
	}
}
