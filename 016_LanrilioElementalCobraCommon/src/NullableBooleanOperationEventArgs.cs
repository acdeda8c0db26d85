using System;

namespace Lanrilio.Elemental.Cobra.Common
{
	/// <summary>
	/// A result that may be true, false or unknown (null), tied to an operation id.
	/// </summary>
	public class NullableBooleanOperationEventArgs : OperationIdEventArgs
	{
		public NullableBooleanOperationEventArgs(bool? value, Guid operationId) : base(operationId)
		{
			Value = value;
		}

		public bool? Value { get; }
	}
}
