using System;

namespace Lanrilio.Elemental.Cobra.Common
{
	/// <summary>
	/// Stored settings (named storable holders), tied to an operation id.
	/// </summary>
	public class NamedStorableHoldersEventArgs : OperationIdEventArgs
	{
		public NamedStorableHoldersEventArgs(NamedStorableHolder[] namedStorableHolders, Guid operationId) : base(operationId)
		{
			NamedStorableHolders = namedStorableHolders;
		}

		public NamedStorableHolder[] NamedStorableHolders { get; }
	}
}
