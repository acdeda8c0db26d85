/*
 * Event data pairing a boolean value with the operation id kept by the base class.
 */
using System;

namespace Lanrilio.Elemental.Cobra.Common
{
	public class BooleanOperationEventArgs : OperationIdEventArgs
	{
		public BooleanOperationEventArgs(bool value, Guid operationId) : base(operationId)
		{
			Value = value;
		}

		public bool Value { get; protected set; }
	}
}
