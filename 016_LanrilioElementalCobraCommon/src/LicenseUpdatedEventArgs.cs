using System;
using Lanrilio.Licensing;

namespace Lanrilio.Elemental.Cobra.Common
{
	/// <summary>
	/// A licence update or deletion (License null) with the status the update ended in.
	/// </summary>
	public class LicenseUpdatedEventArgs : OperationIdEventArgs
	{
		public LicenseUpdatedEventArgs(Guid operationId, License license, LicenseUpdateStatus licenseUpdateStatus) : base(operationId)
		{
			License             = license;
			LicenseUpdateStatus = licenseUpdateStatus;
		}

		public License License { get; }

		public LicenseUpdateStatus LicenseUpdateStatus { get; }

		/// <summary>
		/// Both values as one result for callers waiting on the operation id.
		/// </summary>
		public (License License, LicenseUpdateStatus LicenseUpdateStatus) LicenseWithUpdateStatus => (License, LicenseUpdateStatus);
	}
}
