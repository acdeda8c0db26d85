using Lanrilio.Elemental.Generalized.Data;

namespace Lanrilio.Elemental.Cobra.Common
{
	/// <summary>
	/// The result data entries the front-end reads, under the names it reads them by.
	/// </summary>
	public static class DataEntries
	{
		/// <summary>
		/// Coatings state of a result (Reading.Result.CoatingsResult), set by XL23D metal coatings
		/// readings.
		/// </summary>
		public const DataEntryId TypeOfCoatings = DataEntryId.XL23D_COATINGS_RESULT;

		/// <summary>
		/// Whether a Katana result lies below its detection limit.
		/// </summary>
		public const DataEntryId NonDetect = DataEntryId.KATANA_NON_DETECT;

		/// <summary>
		/// The test result (Reading.TestResult) of a single result.
		/// </summary>
		public const DataEntryId Remarks = DataEntryId.TEST_RESULT;
	}
}
