using System;

namespace Lanrilio.Elemental.Cobra.Common
{
	/// <summary>
	/// The service's mail server details, tied to an operation id.
	/// </summary>
	public class SmtpInfoEventArgs : OperationIdEventArgs
	{
		public SmtpInfoEventArgs(SMTPInfo smtpInfo, Guid operationId) : base(operationId)
		{
			SMTPInfo = smtpInfo;
		}

		public SMTPInfo SMTPInfo { get; }
	}
}
