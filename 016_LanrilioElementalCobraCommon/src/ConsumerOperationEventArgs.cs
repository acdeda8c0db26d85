/*
 * Event data pairing a consumer Guid with an operation id held by the base class.
 */
using System;

namespace Lanrilio.Elemental.Cobra.Common
{
	public class ConsumerOperationEventArgs : OperationIdEventArgs
	{
		public ConsumerOperationEventArgs(Guid consumerId, Guid operationId) : base(operationId)
		{
			ConsumerId = consumerId;
		}

		public Guid ConsumerId { get; protected set; }
	}
}
