using System;

namespace Lanrilio.Elemental.Cobra.Common
{
	/// <summary>
	/// The service's new status, tied to an operation id.
	/// </summary>
	public class ServiceStatusChangedEventArgs : OperationIdEventArgs
	{
		public ServiceStatusChangedEventArgs(ServiceStatus serviceStatus, Guid operationId) : base(operationId)
		{
			ServiceStatus = serviceStatus;
		}

		public ServiceStatus ServiceStatus { get; }
	}
}
