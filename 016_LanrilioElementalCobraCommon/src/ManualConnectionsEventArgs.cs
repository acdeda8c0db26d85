using System;

namespace Lanrilio.Elemental.Cobra.Common
{
	/// <summary>
	/// The manually entered device connections, tied to an operation id.
	/// </summary>
	public class ManualConnectionsEventArgs : OperationIdEventArgs
	{
		public ManualConnectionsEventArgs(string[] connections, Guid operationId) : base(operationId)
		{
			Connections = connections;
		}

		public string[] Connections { get; }
	}
}
