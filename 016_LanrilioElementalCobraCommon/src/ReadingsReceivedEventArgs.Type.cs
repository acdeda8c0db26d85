using System;
using Lanrilio.Elemental.Generalized;

namespace Lanrilio.Elemental.Cobra.Common
{
	/// <summary>
	/// A batch of readings, tied to an operation id.
	/// </summary>
	public class ReadingsReceivedEventArgs : OperationIdEventArgs
	{
		public ReadingsReceivedEventArgs(Reading[] readings, Guid operationId) : base(operationId)
		{
			Readings = readings;
		}

		public Reading[] Readings { get; }
	}
}
