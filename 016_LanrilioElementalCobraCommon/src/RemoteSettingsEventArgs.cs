using System;

namespace Lanrilio.Elemental.Cobra.Common
{
	/// <summary>
	/// The three remote settings of a service, sent together, tied to an operation id.
	/// </summary>
	public class RemoteSettingsEventArgs : OperationIdEventArgs
	{
		public RemoteSettingsEventArgs(bool isUsingRemoteService, bool isRemoteServer, int remoteServerPort, Guid operationId) : base(operationId)
		{
			IsUsingRemoteService = isUsingRemoteService;
			IsRemoteServer       = isRemoteServer;
			RemoteServerPort     = remoteServerPort;
		}

		public bool IsUsingRemoteService { get; }

		public bool IsRemoteServer { get; }

		public int RemoteServerPort { get; }
	}
}
