using System;
using Lanrilio.Elemental.Generalized.Data;

namespace Lanrilio.Elemental.Cobra.Common
{
	/// <summary>
	/// Maps a zero-based spectrum slot index to its DataEntryId: index 0 is SpectrumOutput1 and 9
	/// is SpectrumOutput10. Every getter accepts only 0 to 9. Any other index, negatives included,
	/// throws NotImplementedException, so callers handling a bad index must catch that type.
	/// </summary>
	public class FEnXTSpectrumDataEntryIds
	{
		/// <summary>
		/// Index 4 yields SpectrumOutput5LiveTime, because the enum names count from one while the
		/// index counts from zero.
		/// </summary>
		public static DataEntryId GetLiveTime(int index)
		{
			switch (index)
			{
			case 0:
				return DataEntryId.SpectrumOutput1LiveTime;
			case 1:
				return DataEntryId.SpectrumOutput2LiveTime;
			case 2:
				return DataEntryId.SpectrumOutput3LiveTime;
			case 3:
				return DataEntryId.SpectrumOutput4LiveTime;
			case 4:
				return DataEntryId.SpectrumOutput5LiveTime;
			case 5:
				return DataEntryId.SpectrumOutput6LiveTime;
			case 6:
				return DataEntryId.SpectrumOutput7LiveTime;
			case 7:
				return DataEntryId.SpectrumOutput8LiveTime;
			case 8:
				return DataEntryId.SpectrumOutput9LiveTime;
			case 9:
				return DataEntryId.SpectrumOutput10LiveTime;
			default:
					// All sixteen getters share this limit; an eleventh slot needs a new case in
					// every switch.
					throw new NotImplementedException("There are only 10 slots for spectra!");
			}
		}

		/// <summary>
		/// Condition name entry for the slot; index 0 gives SpectrumOutput1ConditionName.
		/// </summary>
		public static DataEntryId GetConditionName(int index)
		{
			switch (index)
			{
			case 0:
				return DataEntryId.SpectrumOutput1ConditionName;
			case 1:
				return DataEntryId.SpectrumOutput2ConditionName;
			case 2:
				return DataEntryId.SpectrumOutput3ConditionName;
			case 3:
				return DataEntryId.SpectrumOutput4ConditionName;
			case 4:
				return DataEntryId.SpectrumOutput5ConditionName;
			case 5:
				return DataEntryId.SpectrumOutput6ConditionName;
			case 6:
				return DataEntryId.SpectrumOutput7ConditionName;
			case 7:
				return DataEntryId.SpectrumOutput8ConditionName;
			case 8:
				return DataEntryId.SpectrumOutput9ConditionName;
			case 9:
				return DataEntryId.SpectrumOutput10ConditionName;
			default:
				throw new NotImplementedException("There are only 10 slots for spectra!");
			}
		}

		/// <summary>
		/// The method name differs from the enum: it returns the per-slot Configuration entries,
		/// e.g. index 2 gives SpectrumOutput3Configuration.
		/// </summary>
		public static DataEntryId GetFilters(int index)
		{
			switch (index)
			{
			case 0:
				return DataEntryId.SpectrumOutput1Configuration;
			case 1:
				return DataEntryId.SpectrumOutput2Configuration;
			case 2:
				return DataEntryId.SpectrumOutput3Configuration;
			case 3:
				return DataEntryId.SpectrumOutput4Configuration;
			case 4:
				return DataEntryId.SpectrumOutput5Configuration;
			case 5:
				return DataEntryId.SpectrumOutput6Configuration;
			case 6:
				return DataEntryId.SpectrumOutput7Configuration;
			case 7:
				return DataEntryId.SpectrumOutput8Configuration;
			case 8:
				return DataEntryId.SpectrumOutput9Configuration;
			case 9:
				return DataEntryId.SpectrumOutput10Configuration;
			default:
				throw new NotImplementedException("There are only 10 slots for spectra!");
			}
		}

		/// <summary>
		/// Spectrum data entry for the slot; index 9, the last valid one, gives
		/// SpectrumOutput10Data.
		/// </summary>
		public static DataEntryId GetData(int index)
		{
			switch (index)
			{
			case 0:
				return DataEntryId.SpectrumOutput1Data;
			case 1:
				return DataEntryId.SpectrumOutput2Data;
			case 2:
				return DataEntryId.SpectrumOutput3Data;
			case 3:
				return DataEntryId.SpectrumOutput4Data;
			case 4:
				return DataEntryId.SpectrumOutput5Data;
			case 5:
				return DataEntryId.SpectrumOutput6Data;
			case 6:
				return DataEntryId.SpectrumOutput7Data;
			case 7:
				return DataEntryId.SpectrumOutput8Data;
			case 8:
				return DataEntryId.SpectrumOutput9Data;
			case 9:
				return DataEntryId.SpectrumOutput10Data;
			default:
				throw new NotImplementedException("There are only 10 slots for spectra!");
			}
		}

		/// <summary>
		/// Returns the EVchannel entries; index 1 gives SpectrumOutput2EVchannel.
		/// </summary>
		public static DataEntryId GetEvPerChannel(int index)
		{
			switch (index)
			{
			case 0:
				return DataEntryId.SpectrumOutput1EVchannel;
			case 1:
				return DataEntryId.SpectrumOutput2EVchannel;
			case 2:
				return DataEntryId.SpectrumOutput3EVchannel;
			case 3:
				return DataEntryId.SpectrumOutput4EVchannel;
			case 4:
				return DataEntryId.SpectrumOutput5EVchannel;
			case 5:
				return DataEntryId.SpectrumOutput6EVchannel;
			case 6:
				return DataEntryId.SpectrumOutput7EVchannel;
			case 7:
				return DataEntryId.SpectrumOutput8EVchannel;
			case 8:
				return DataEntryId.SpectrumOutput9EVchannel;
			case 9:
				return DataEntryId.SpectrumOutput10EVchannel;
			default:
				throw new NotImplementedException("There are only 10 slots for spectra!");
			}
		}

		/// <summary>
		/// Input counts map to the Icounts entries, e.g. index 5 gives SpectrumOutput6Icounts.
		/// </summary>
		public static DataEntryId GetInputCounts(int index)
		{
			switch (index)
			{
			case 0:
				return DataEntryId.SpectrumOutput1Icounts;
			case 1:
				return DataEntryId.SpectrumOutput2Icounts;
			case 2:
				return DataEntryId.SpectrumOutput3Icounts;
			case 3:
				return DataEntryId.SpectrumOutput4Icounts;
			case 4:
				return DataEntryId.SpectrumOutput5Icounts;
			case 5:
				return DataEntryId.SpectrumOutput6Icounts;
			case 6:
				return DataEntryId.SpectrumOutput7Icounts;
			case 7:
				return DataEntryId.SpectrumOutput8Icounts;
			case 8:
				return DataEntryId.SpectrumOutput9Icounts;
			case 9:
				return DataEntryId.SpectrumOutput10Icounts;
			default:
				throw new NotImplementedException("There are only 10 slots for spectra!");
			}
		}

		/// <summary>
		/// Rate counterpart of GetInputCounts; index 0 gives SpectrumOutput1InputCountRate.
		/// </summary>
		public static DataEntryId GetInputCountRate(int index)
		{
			switch (index)
			{
			case 0:
				return DataEntryId.SpectrumOutput1InputCountRate;
			case 1:
				return DataEntryId.SpectrumOutput2InputCountRate;
			case 2:
				return DataEntryId.SpectrumOutput3InputCountRate;
			case 3:
				return DataEntryId.SpectrumOutput4InputCountRate;
			case 4:
				return DataEntryId.SpectrumOutput5InputCountRate;
			case 5:
				return DataEntryId.SpectrumOutput6InputCountRate;
			case 6:
				return DataEntryId.SpectrumOutput7InputCountRate;
			case 7:
				return DataEntryId.SpectrumOutput8InputCountRate;
			case 8:
				return DataEntryId.SpectrumOutput9InputCountRate;
			case 9:
				return DataEntryId.SpectrumOutput10InputCountRate;
			default:
				throw new NotImplementedException("There are only 10 slots for spectra!");
			}
		}

		/// <summary>
		/// Output counts map to the Ocounts entries, e.g. index 7 gives SpectrumOutput8Ocounts.
		/// </summary>
		public static DataEntryId GetOutputCounts(int index)
		{
			switch (index)
			{
			case 0:
				return DataEntryId.SpectrumOutput1Ocounts;
			case 1:
				return DataEntryId.SpectrumOutput2Ocounts;
			case 2:
				return DataEntryId.SpectrumOutput3Ocounts;
			case 3:
				return DataEntryId.SpectrumOutput4Ocounts;
			case 4:
				return DataEntryId.SpectrumOutput5Ocounts;
			case 5:
				return DataEntryId.SpectrumOutput6Ocounts;
			case 6:
				return DataEntryId.SpectrumOutput7Ocounts;
			case 7:
				return DataEntryId.SpectrumOutput8Ocounts;
			case 8:
				return DataEntryId.SpectrumOutput9Ocounts;
			case 9:
				return DataEntryId.SpectrumOutput10Ocounts;
			default:
				throw new NotImplementedException("There are only 10 slots for spectra!");
			}
		}

		/// <summary>
		/// The enum members spell this OutputCountrate with a lower-case r; index 8 gives
		/// SpectrumOutput9OutputCountrate.
		/// </summary>
		public static DataEntryId GetOutputCountRate(int index)
		{
			switch (index)
			{
			case 0:
				return DataEntryId.SpectrumOutput1OutputCountrate;
			case 1:
				return DataEntryId.SpectrumOutput2OutputCountrate;
			case 2:
				return DataEntryId.SpectrumOutput3OutputCountrate;
			case 3:
				return DataEntryId.SpectrumOutput4OutputCountrate;
			case 4:
				return DataEntryId.SpectrumOutput5OutputCountrate;
			case 5:
				return DataEntryId.SpectrumOutput6OutputCountrate;
			case 6:
				return DataEntryId.SpectrumOutput7OutputCountrate;
			case 7:
				return DataEntryId.SpectrumOutput8OutputCountrate;
			case 8:
				return DataEntryId.SpectrumOutput9OutputCountrate;
			case 9:
				return DataEntryId.SpectrumOutput10OutputCountrate;
			default:
				throw new NotImplementedException("There are only 10 slots for spectra!");
			}
		}

		/// <summary>
		/// Index 6 gives SpectrumOutput7RealTime.
		/// </summary>
		public static DataEntryId GetRealTime(int index)
		{
			switch (index)
			{
			case 0:
				return DataEntryId.SpectrumOutput1RealTime;
			case 1:
				return DataEntryId.SpectrumOutput2RealTime;
			case 2:
				return DataEntryId.SpectrumOutput3RealTime;
			case 3:
				return DataEntryId.SpectrumOutput4RealTime;
			case 4:
				return DataEntryId.SpectrumOutput5RealTime;
			case 5:
				return DataEntryId.SpectrumOutput6RealTime;
			case 6:
				return DataEntryId.SpectrumOutput7RealTime;
			case 7:
				return DataEntryId.SpectrumOutput8RealTime;
			case 8:
				return DataEntryId.SpectrumOutput9RealTime;
			case 9:
				return DataEntryId.SpectrumOutput10RealTime;
			default:
				throw new NotImplementedException("There are only 10 slots for spectra!");
			}
		}

		/// <summary>
		/// Run UUID entry for the slot; index 2 gives SpectrumOutput3RunUuid.
		/// </summary>
		public static DataEntryId GetRunUuid(int index)
		{
			switch (index)
			{
			case 0:
				return DataEntryId.SpectrumOutput1RunUuid;
			case 1:
				return DataEntryId.SpectrumOutput2RunUuid;
			case 2:
				return DataEntryId.SpectrumOutput3RunUuid;
			case 3:
				return DataEntryId.SpectrumOutput4RunUuid;
			case 4:
				return DataEntryId.SpectrumOutput5RunUuid;
			case 5:
				return DataEntryId.SpectrumOutput6RunUuid;
			case 6:
				return DataEntryId.SpectrumOutput7RunUuid;
			case 7:
				return DataEntryId.SpectrumOutput8RunUuid;
			case 8:
				return DataEntryId.SpectrumOutput9RunUuid;
			case 9:
				return DataEntryId.SpectrumOutput10RunUuid;
			default:
				throw new NotImplementedException("There are only 10 slots for spectra!");
			}
		}

		/// <summary>
		/// Index 3 gives SpectrumOutput4ShapingTime.
		/// </summary>
		public static DataEntryId GetShapingTime(int index)
		{
			switch (index)
			{
			case 0:
				return DataEntryId.SpectrumOutput1ShapingTime;
			case 1:
				return DataEntryId.SpectrumOutput2ShapingTime;
			case 2:
				return DataEntryId.SpectrumOutput3ShapingTime;
			case 3:
				return DataEntryId.SpectrumOutput4ShapingTime;
			case 4:
				return DataEntryId.SpectrumOutput5ShapingTime;
			case 5:
				return DataEntryId.SpectrumOutput6ShapingTime;
			case 6:
				return DataEntryId.SpectrumOutput7ShapingTime;
			case 7:
				return DataEntryId.SpectrumOutput8ShapingTime;
			case 8:
				return DataEntryId.SpectrumOutput9ShapingTime;
			case 9:
				return DataEntryId.SpectrumOutput10ShapingTime;
			default:
				throw new NotImplementedException("There are only 10 slots for spectra!");
			}
		}

		/// <summary>
		/// The enum members use upper-case IUA; index 4 gives SpectrumOutput5SourceIUA.
		/// </summary>
		public static DataEntryId GetSourceIua(int index)
		{
			switch (index)
			{
			case 0:
				return DataEntryId.SpectrumOutput1SourceIUA;
			case 1:
				return DataEntryId.SpectrumOutput2SourceIUA;
			case 2:
				return DataEntryId.SpectrumOutput3SourceIUA;
			case 3:
				return DataEntryId.SpectrumOutput4SourceIUA;
			case 4:
				return DataEntryId.SpectrumOutput5SourceIUA;
			case 5:
				return DataEntryId.SpectrumOutput6SourceIUA;
			case 6:
				return DataEntryId.SpectrumOutput7SourceIUA;
			case 7:
				return DataEntryId.SpectrumOutput8SourceIUA;
			case 8:
				return DataEntryId.SpectrumOutput9SourceIUA;
			case 9:
				return DataEntryId.SpectrumOutput10SourceIUA;
			default:
				throw new NotImplementedException("There are only 10 slots for spectra!");
			}
		}

		/// <summary>
		/// The enum members use upper-case UKV; index 5 gives SpectrumOutput6SourceUKV.
		/// </summary>
		public static DataEntryId GetSourceUkv(int index)
		{
			switch (index)
			{
			case 0:
				return DataEntryId.SpectrumOutput1SourceUKV;
			case 1:
				return DataEntryId.SpectrumOutput2SourceUKV;
			case 2:
				return DataEntryId.SpectrumOutput3SourceUKV;
			case 3:
				return DataEntryId.SpectrumOutput4SourceUKV;
			case 4:
				return DataEntryId.SpectrumOutput5SourceUKV;
			case 5:
				return DataEntryId.SpectrumOutput6SourceUKV;
			case 6:
				return DataEntryId.SpectrumOutput7SourceUKV;
			case 7:
				return DataEntryId.SpectrumOutput8SourceUKV;
			case 8:
				return DataEntryId.SpectrumOutput9SourceUKV;
			case 9:
				return DataEntryId.SpectrumOutput10SourceUKV;
			default:
				throw new NotImplementedException("There are only 10 slots for spectra!");
			}
		}

		/// <summary>
		/// Index 8 gives SpectrumOutput9Timestamp.
		/// </summary>
		public static DataEntryId GetTimestamp(int index)
		{
			switch (index)
			{
			case 0:
				return DataEntryId.SpectrumOutput1Timestamp;
			case 1:
				return DataEntryId.SpectrumOutput2Timestamp;
			case 2:
				return DataEntryId.SpectrumOutput3Timestamp;
			case 3:
				return DataEntryId.SpectrumOutput4Timestamp;
			case 4:
				return DataEntryId.SpectrumOutput5Timestamp;
			case 5:
				return DataEntryId.SpectrumOutput6Timestamp;
			case 6:
				return DataEntryId.SpectrumOutput7Timestamp;
			case 7:
				return DataEntryId.SpectrumOutput8Timestamp;
			case 8:
				return DataEntryId.SpectrumOutput9Timestamp;
			case 9:
				return DataEntryId.SpectrumOutput10Timestamp;
			default:
				throw new NotImplementedException("There are only 10 slots for spectra!");
			}
		}

		/// <summary>
		/// Returns the Zchannel entries; index 9 gives SpectrumOutput10Zchannel.
		/// </summary>
		public static DataEntryId GetZeroChannelEv(int index)
		{
			switch (index)
			{
			case 0:
				return DataEntryId.SpectrumOutput1Zchannel;
			case 1:
				return DataEntryId.SpectrumOutput2Zchannel;
			case 2:
				return DataEntryId.SpectrumOutput3Zchannel;
			case 3:
				return DataEntryId.SpectrumOutput4Zchannel;
			case 4:
				return DataEntryId.SpectrumOutput5Zchannel;
			case 5:
				return DataEntryId.SpectrumOutput6Zchannel;
			case 6:
				return DataEntryId.SpectrumOutput7Zchannel;
			case 7:
				return DataEntryId.SpectrumOutput8Zchannel;
			case 8:
				return DataEntryId.SpectrumOutput9Zchannel;
			case 9:
				return DataEntryId.SpectrumOutput10Zchannel;
			default:
				throw new NotImplementedException("There are only 10 slots for spectra!");
			}
		}
	}
}
