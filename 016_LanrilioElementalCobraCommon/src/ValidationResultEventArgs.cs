/*
 * Event data carrying a ValidationResult together with the operation id kept by the base class.
 */
using System;

namespace Lanrilio.Elemental.Cobra.Common
{
	public class ValidationResultEventArgs : OperationIdEventArgs
	{
		public ValidationResultEventArgs(ValidationResult validationResult, Guid operationId) : base(operationId)
		{
			ValidationResult = validationResult;
		}

		public ValidationResult ValidationResult { get; }
	}
}
