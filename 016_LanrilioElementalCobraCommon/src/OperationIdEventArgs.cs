using System;

namespace Lanrilio.Elemental.Cobra.Common
{
	/// <summary>
	/// Base of the event args that answer a request: carries the id of the operation they belong to.
	/// </summary>
	public class OperationIdEventArgs : EventArgs
	{
		public OperationIdEventArgs(Guid operationId)
		{
			OperationId = operationId;
		}

		public Guid OperationId { get; protected set; }
	}
}
