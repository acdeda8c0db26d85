using System;

namespace Lanrilio.Elemental.Cobra.Common
{
	/// <summary>
	/// One updated or deleted setting, tied to an operation id.
	/// </summary>
	public class SettingsUpdatedEventArgs : OperationIdEventArgs
	{
		public SettingsUpdatedEventArgs(Guid operationId, NamedStorableHolder namedStorableHolder) : base(operationId)
		{
			NamedStorableHolder = namedStorableHolder;
		}

		public NamedStorableHolder NamedStorableHolder { get; }
	}
}
