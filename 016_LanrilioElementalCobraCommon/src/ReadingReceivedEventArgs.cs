using System;
using Lanrilio.Elemental.Generalized;

namespace Lanrilio.Elemental.Cobra.Common
{
	/// <summary>
	/// One reading, tied to an operation id; IsNew tells a newly stored reading from a known one.
	/// </summary>
	public class ReadingReceivedEventArgs : OperationIdEventArgs
	{
		public ReadingReceivedEventArgs(Reading reading, Guid operationId, bool isNew) : base(operationId)
		{
			Reading = reading;
			IsNew   = isNew;
		}

		public Reading Reading { get; }

		public bool IsNew { get; }
	}
}
