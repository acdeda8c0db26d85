using System;
using Lanrilio.Elemental.Katana;

namespace Lanrilio.Elemental.Downloader {
	/// <summary>
	/// Event handler when an katana is connected.
	/// </summary>
	/// <param name="sender">The sender.</param>
	/// <param name="e">Connection.</param>
	public delegate void ConnectedEventHandler(object sender, ConnectedEventArgs e);

	internal static class ConnectedEventHandlerExtensions {
		/// <summary>
		/// Raises the event on thread-pool threads without waiting. BeginInvoke takes a delegate
		/// with one target only, so each subscriber is begun on its own.
		/// </summary>
		/// <param name="handler">The event to raise, or null when nobody subscribed.</param>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The ConnectedEventArgs handed to each subscriber.</param>
		internal static void BeginInvokeEach(this ConnectedEventHandler handler, object sender, ConnectedEventArgs e) {
			foreach (ConnectedEventHandler subscriber in handler?.GetInvocationList() ?? new Delegate[0]) {
				subscriber.BeginInvoke(sender, e, null, null);
			}
		}
	}
}
