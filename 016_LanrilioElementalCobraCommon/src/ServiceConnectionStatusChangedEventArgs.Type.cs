using System;

namespace Lanrilio.Elemental.Cobra.Common
{
	/// <summary>
	/// The new connection status; FirstTime is set on the first CONNECTED of a communicator.
	/// </summary>
	public class ServiceConnectionStatusChangedEventArgs : EventArgs
	{
		public ServiceConnectionStatusChangedEventArgs(ServiceConnectionStatus connectionStatus, bool firstTime)
		{
			ConnectionStatus = connectionStatus;
			FirstTime        = firstTime;
		}

		public ServiceConnectionStatus ConnectionStatus { get; }

		public bool FirstTime { get; }
	}
}
