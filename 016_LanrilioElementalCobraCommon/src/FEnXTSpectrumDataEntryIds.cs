/*
 * Translates a spectrum slot number into the DataEntryId of one field of that slot, with one
 * static getter per field. All sixteen getters share one shape: a switch on the index with ten
 * literal cases, each returning the matching enum member by name, and a default that throws.
 * Because the lookup uses literal cases rather than arithmetic, the enum members' numeric values
 * don't need to be contiguous or ordered. To read every field of one slot, a caller passes the
 * same index to each getter. Supporting more slots means adding a case to all sixteen switches.
 */
using System;
using Lanrilio.Elemental.Generalized.Data;

namespace Lanrilio.Elemental.Cobra.Common
{
	/// <summary>
	/// Maps a zero-based spectrum slot index to its DataEntryId: index 0 is FENXT_SPECTRUM_0 and 9
	/// is FENXT_SPECTRUM_9. Every getter accepts only 0 to 9. Any other index, negatives included,
	/// throws NotImplementedException, so callers handling a bad index must catch that type.
	/// </summary>
	public class FEnXTSpectrumDataEntryIds
	{
		/// <summary>
		/// Index 4 yields FENXT_SPECTRUM_4_LIVE_TIME.
		/// </summary>
		public static DataEntryId GetLiveTime(int index)
		{
			// Matches the index against ten literal cases, each of which returns at once, so there
			// is no fall-through and no arithmetic on the index. Index 0 returns
			// FENXT_SPECTRUM_0_LIVE_TIME.
			switch (index)
			{
			case 0:
				return DataEntryId.FENXT_SPECTRUM_0_LIVE_TIME;
			case 1:
				return DataEntryId.FENXT_SPECTRUM_1_LIVE_TIME;
			case 2:
				return DataEntryId.FENXT_SPECTRUM_2_LIVE_TIME;
			case 3:
				return DataEntryId.FENXT_SPECTRUM_3_LIVE_TIME;
			case 4:
				return DataEntryId.FENXT_SPECTRUM_4_LIVE_TIME;
			case 5:
				return DataEntryId.FENXT_SPECTRUM_5_LIVE_TIME;
			case 6:
				return DataEntryId.FENXT_SPECTRUM_6_LIVE_TIME;
			case 7:
				return DataEntryId.FENXT_SPECTRUM_7_LIVE_TIME;
			case 8:
				return DataEntryId.FENXT_SPECTRUM_8_LIVE_TIME;
			case 9:
				return DataEntryId.FENXT_SPECTRUM_9_LIVE_TIME;
			default:
					// Covers 10 and above as well as every negative index; the index is never
					// clamped or wrapped into 0 to 9.
					throw new NotImplementedException("There are only 10 slots for spectra!");
			}
		}

		/// <summary>
		/// Condition name entry for the slot; index 0 gives FENXT_SPECTRUM_0_CONDITION_NAME.
		/// </summary>
		public static DataEntryId GetConditionName(int index)
		{
			// Uses the same slot numbering as every other getter here, so passing 3 to this and to
			// GetLiveTime yields the condition name and live time of one slot.
			switch (index)
			{
			case 0:
				return DataEntryId.FENXT_SPECTRUM_0_CONDITION_NAME;
			case 1:
				return DataEntryId.FENXT_SPECTRUM_1_CONDITION_NAME;
			case 2:
				return DataEntryId.FENXT_SPECTRUM_2_CONDITION_NAME;
			case 3:
				return DataEntryId.FENXT_SPECTRUM_3_CONDITION_NAME;
			case 4:
				return DataEntryId.FENXT_SPECTRUM_4_CONDITION_NAME;
			case 5:
				return DataEntryId.FENXT_SPECTRUM_5_CONDITION_NAME;
			case 6:
				return DataEntryId.FENXT_SPECTRUM_6_CONDITION_NAME;
			case 7:
				return DataEntryId.FENXT_SPECTRUM_7_CONDITION_NAME;
			case 8:
				return DataEntryId.FENXT_SPECTRUM_8_CONDITION_NAME;
			case 9:
				return DataEntryId.FENXT_SPECTRUM_9_CONDITION_NAME;
			default:
				// Index 10 lands here. The message is the same text in all sixteen getters and
				// names neither the field nor the index.
				throw new NotImplementedException("There are only 10 slots for spectra!");
			}
		}

		/// <summary>
		/// The method name differs from the enum: it returns the per-slot FILTERS entries,
		/// e.g. index 2 gives FENXT_SPECTRUM_2_FILTERS.
		/// </summary>
		public static DataEntryId GetFilters(int index)
		{
			// Index 7 matches case 7 and returns FENXT_SPECTRUM_7_FILTERS; the slot digit in each
			// returned member name equals the case value.
			switch (index)
			{
			case 0:
				return DataEntryId.FENXT_SPECTRUM_0_FILTERS;
			case 1:
				return DataEntryId.FENXT_SPECTRUM_1_FILTERS;
			case 2:
				return DataEntryId.FENXT_SPECTRUM_2_FILTERS;
			case 3:
				return DataEntryId.FENXT_SPECTRUM_3_FILTERS;
			case 4:
				return DataEntryId.FENXT_SPECTRUM_4_FILTERS;
			case 5:
				return DataEntryId.FENXT_SPECTRUM_5_FILTERS;
			case 6:
				return DataEntryId.FENXT_SPECTRUM_6_FILTERS;
			case 7:
				return DataEntryId.FENXT_SPECTRUM_7_FILTERS;
			case 8:
				return DataEntryId.FENXT_SPECTRUM_8_FILTERS;
			case 9:
				return DataEntryId.FENXT_SPECTRUM_9_FILTERS;
			default:
				// NotImplementedException is not an ArgumentException, so a handler that catches
				// only ArgumentException won't stop an out-of-range index here.
				throw new NotImplementedException("There are only 10 slots for spectra!");
			}
		}

		/// <summary>
		/// Spectrum data entry for the slot; index 9, the last valid one, gives
		/// FENXT_SPECTRUM_9_DATA.
		/// </summary>
		public static DataEntryId GetData(int index)
		{
			// Has ten cases, 0 to 9 in order. A case dropped from this list would make that slot
			// throw here even though the other getters still accept it.
			switch (index)
			{
			case 0:
				return DataEntryId.FENXT_SPECTRUM_0_DATA;
			case 1:
				return DataEntryId.FENXT_SPECTRUM_1_DATA;
			case 2:
				return DataEntryId.FENXT_SPECTRUM_2_DATA;
			case 3:
				return DataEntryId.FENXT_SPECTRUM_3_DATA;
			case 4:
				return DataEntryId.FENXT_SPECTRUM_4_DATA;
			case 5:
				return DataEntryId.FENXT_SPECTRUM_5_DATA;
			case 6:
				return DataEntryId.FENXT_SPECTRUM_6_DATA;
			case 7:
				return DataEntryId.FENXT_SPECTRUM_7_DATA;
			case 8:
				return DataEntryId.FENXT_SPECTRUM_8_DATA;
			case 9:
				return DataEntryId.FENXT_SPECTRUM_9_DATA;
			default:
				// Index -1 reaches this branch, because only the exact values 0 to 9 have cases.
				throw new NotImplementedException("There are only 10 slots for spectra!");
			}
		}

		/// <summary>
		/// Returns the eV-per-channel entries; index 1 gives FENXT_SPECTRUM_1_EV_PER_CHANNEL.
		/// </summary>
		public static DataEntryId GetEvPerChannel(int index)
		{
			// Index 4 selects FENXT_SPECTRUM_4_EV_PER_CHANNEL. The method reads no state, so the
			// result depends on the index alone.
			switch (index)
			{
			case 0:
				return DataEntryId.FENXT_SPECTRUM_0_EV_PER_CHANNEL;
			case 1:
				return DataEntryId.FENXT_SPECTRUM_1_EV_PER_CHANNEL;
			case 2:
				return DataEntryId.FENXT_SPECTRUM_2_EV_PER_CHANNEL;
			case 3:
				return DataEntryId.FENXT_SPECTRUM_3_EV_PER_CHANNEL;
			case 4:
				return DataEntryId.FENXT_SPECTRUM_4_EV_PER_CHANNEL;
			case 5:
				return DataEntryId.FENXT_SPECTRUM_5_EV_PER_CHANNEL;
			case 6:
				return DataEntryId.FENXT_SPECTRUM_6_EV_PER_CHANNEL;
			case 7:
				return DataEntryId.FENXT_SPECTRUM_7_EV_PER_CHANNEL;
			case 8:
				return DataEntryId.FENXT_SPECTRUM_8_EV_PER_CHANNEL;
			case 9:
				return DataEntryId.FENXT_SPECTRUM_9_EV_PER_CHANNEL;
			default:
				// An eleventh slot needs a case here and in each other getter, and the message's
				// count of 10 would then no longer match.
				throw new NotImplementedException("There are only 10 slots for spectra!");
			}
		}

		/// <summary>
		/// Input counts map to the INPUT_COUNTS entries, e.g. index 5 gives FENXT_SPECTRUM_5_INPUT_COUNTS.
		/// </summary>
		public static DataEntryId GetInputCounts(int index)
		{
			// Index 0 returns FENXT_SPECTRUM_0_INPUT_COUNTS and index 9 returns
			// FENXT_SPECTRUM_9_INPUT_COUNTS; between them, each case returns the member carrying
			// its own digit.
			switch (index)
			{
			case 0:
				return DataEntryId.FENXT_SPECTRUM_0_INPUT_COUNTS;
			case 1:
				return DataEntryId.FENXT_SPECTRUM_1_INPUT_COUNTS;
			case 2:
				return DataEntryId.FENXT_SPECTRUM_2_INPUT_COUNTS;
			case 3:
				return DataEntryId.FENXT_SPECTRUM_3_INPUT_COUNTS;
			case 4:
				return DataEntryId.FENXT_SPECTRUM_4_INPUT_COUNTS;
			case 5:
				return DataEntryId.FENXT_SPECTRUM_5_INPUT_COUNTS;
			case 6:
				return DataEntryId.FENXT_SPECTRUM_6_INPUT_COUNTS;
			case 7:
				return DataEntryId.FENXT_SPECTRUM_7_INPUT_COUNTS;
			case 8:
				return DataEntryId.FENXT_SPECTRUM_8_INPUT_COUNTS;
			case 9:
				return DataEntryId.FENXT_SPECTRUM_9_INPUT_COUNTS;
			default:
				// Index 10, one past the last slot, throws here rather than returning a
				// neighbouring entry.
				throw new NotImplementedException("There are only 10 slots for spectra!");
			}
		}

		/// <summary>
		/// Rate counterpart of GetInputCounts; index 0 gives FENXT_SPECTRUM_0_INPUT_COUNT_RATE.
		/// </summary>
		public static DataEntryId GetInputCountRate(int index)
		{
			// Paired with GetInputCounts by slot: index 6 here gives
			// FENXT_SPECTRUM_6_INPUT_COUNT_RATE, while 6 there gives
			// FENXT_SPECTRUM_6_INPUT_COUNTS.
			switch (index)
			{
			case 0:
				return DataEntryId.FENXT_SPECTRUM_0_INPUT_COUNT_RATE;
			case 1:
				return DataEntryId.FENXT_SPECTRUM_1_INPUT_COUNT_RATE;
			case 2:
				return DataEntryId.FENXT_SPECTRUM_2_INPUT_COUNT_RATE;
			case 3:
				return DataEntryId.FENXT_SPECTRUM_3_INPUT_COUNT_RATE;
			case 4:
				return DataEntryId.FENXT_SPECTRUM_4_INPUT_COUNT_RATE;
			case 5:
				return DataEntryId.FENXT_SPECTRUM_5_INPUT_COUNT_RATE;
			case 6:
				return DataEntryId.FENXT_SPECTRUM_6_INPUT_COUNT_RATE;
			case 7:
				return DataEntryId.FENXT_SPECTRUM_7_INPUT_COUNT_RATE;
			case 8:
				return DataEntryId.FENXT_SPECTRUM_8_INPUT_COUNT_RATE;
			case 9:
				return DataEntryId.FENXT_SPECTRUM_9_INPUT_COUNT_RATE;
			default:
				// Any index from int.MinValue to -1, or from 10 up, ends here with the shared
				// message.
				throw new NotImplementedException("There are only 10 slots for spectra!");
			}
		}

		/// <summary>
		/// Output counts map to the OUTPUT_COUNTS entries, e.g. index 7 gives FENXT_SPECTRUM_7_OUTPUT_COUNTS.
		/// </summary>
		public static DataEntryId GetOutputCounts(int index)
		{
			// Index 3 matches case 3 and returns FENXT_SPECTRUM_3_OUTPUT_COUNTS; no other case can
			// match it, since the case values are distinct.
			switch (index)
			{
			case 0:
				return DataEntryId.FENXT_SPECTRUM_0_OUTPUT_COUNTS;
			case 1:
				return DataEntryId.FENXT_SPECTRUM_1_OUTPUT_COUNTS;
			case 2:
				return DataEntryId.FENXT_SPECTRUM_2_OUTPUT_COUNTS;
			case 3:
				return DataEntryId.FENXT_SPECTRUM_3_OUTPUT_COUNTS;
			case 4:
				return DataEntryId.FENXT_SPECTRUM_4_OUTPUT_COUNTS;
			case 5:
				return DataEntryId.FENXT_SPECTRUM_5_OUTPUT_COUNTS;
			case 6:
				return DataEntryId.FENXT_SPECTRUM_6_OUTPUT_COUNTS;
			case 7:
				return DataEntryId.FENXT_SPECTRUM_7_OUTPUT_COUNTS;
			case 8:
				return DataEntryId.FENXT_SPECTRUM_8_OUTPUT_COUNTS;
			case 9:
				return DataEntryId.FENXT_SPECTRUM_9_OUTPUT_COUNTS;
			default:
				// Throws instead of returning a fallback entry, so callers looping over slots must
				// stop at index 9.
				throw new NotImplementedException("There are only 10 slots for spectra!");
			}
		}

		/// <summary>
		/// Output count rate entry for the slot; index 8 gives
		/// FENXT_SPECTRUM_8_OUTPUT_COUNT_RATE.
		/// </summary>
		public static DataEntryId GetOutputCountRate(int index)
		{
			// Index 1 gives FENXT_SPECTRUM_1_OUTPUT_COUNT_RATE, the rate member for the slot that
			// GetOutputCounts(1) also addresses.
			switch (index)
			{
			case 0:
				return DataEntryId.FENXT_SPECTRUM_0_OUTPUT_COUNT_RATE;
			case 1:
				return DataEntryId.FENXT_SPECTRUM_1_OUTPUT_COUNT_RATE;
			case 2:
				return DataEntryId.FENXT_SPECTRUM_2_OUTPUT_COUNT_RATE;
			case 3:
				return DataEntryId.FENXT_SPECTRUM_3_OUTPUT_COUNT_RATE;
			case 4:
				return DataEntryId.FENXT_SPECTRUM_4_OUTPUT_COUNT_RATE;
			case 5:
				return DataEntryId.FENXT_SPECTRUM_5_OUTPUT_COUNT_RATE;
			case 6:
				return DataEntryId.FENXT_SPECTRUM_6_OUTPUT_COUNT_RATE;
			case 7:
				return DataEntryId.FENXT_SPECTRUM_7_OUTPUT_COUNT_RATE;
			case 8:
				return DataEntryId.FENXT_SPECTRUM_8_OUTPUT_COUNT_RATE;
			case 9:
				return DataEntryId.FENXT_SPECTRUM_9_OUTPUT_COUNT_RATE;
			default:
				// A loop from 0 to 10 inclusive would reach this branch on its last pass, when the
				// index is 10.
				throw new NotImplementedException("There are only 10 slots for spectra!");
			}
		}

		/// <summary>
		/// Index 6 gives FENXT_SPECTRUM_6_REAL_TIME.
		/// </summary>
		public static DataEntryId GetRealTime(int index)
		{
			// Index 9 returns FENXT_SPECTRUM_9_REAL_TIME. As in the other getters, the case order
			// follows the slot order but doesn't affect the result.
			switch (index)
			{
			case 0:
				return DataEntryId.FENXT_SPECTRUM_0_REAL_TIME;
			case 1:
				return DataEntryId.FENXT_SPECTRUM_1_REAL_TIME;
			case 2:
				return DataEntryId.FENXT_SPECTRUM_2_REAL_TIME;
			case 3:
				return DataEntryId.FENXT_SPECTRUM_3_REAL_TIME;
			case 4:
				return DataEntryId.FENXT_SPECTRUM_4_REAL_TIME;
			case 5:
				return DataEntryId.FENXT_SPECTRUM_5_REAL_TIME;
			case 6:
				return DataEntryId.FENXT_SPECTRUM_6_REAL_TIME;
			case 7:
				return DataEntryId.FENXT_SPECTRUM_7_REAL_TIME;
			case 8:
				return DataEntryId.FENXT_SPECTRUM_8_REAL_TIME;
			case 9:
				return DataEntryId.FENXT_SPECTRUM_9_REAL_TIME;
			default:
				// Negative slot numbers aren't treated as counting from the end, so -1 throws here
				// like any other out-of-range value.
				throw new NotImplementedException("There are only 10 slots for spectra!");
			}
		}

		/// <summary>
		/// Run UUID entry for the slot; index 2 gives FENXT_SPECTRUM_2_RUN_UUID.
		/// </summary>
		public static DataEntryId GetRunUuid(int index)
		{
			// Index 5 returns FENXT_SPECTRUM_5_RUN_UUID. The return is the entry id, not the UUID
			// value stored under it.
			switch (index)
			{
			case 0:
				return DataEntryId.FENXT_SPECTRUM_0_RUN_UUID;
			case 1:
				return DataEntryId.FENXT_SPECTRUM_1_RUN_UUID;
			case 2:
				return DataEntryId.FENXT_SPECTRUM_2_RUN_UUID;
			case 3:
				return DataEntryId.FENXT_SPECTRUM_3_RUN_UUID;
			case 4:
				return DataEntryId.FENXT_SPECTRUM_4_RUN_UUID;
			case 5:
				return DataEntryId.FENXT_SPECTRUM_5_RUN_UUID;
			case 6:
				return DataEntryId.FENXT_SPECTRUM_6_RUN_UUID;
			case 7:
				return DataEntryId.FENXT_SPECTRUM_7_RUN_UUID;
			case 8:
				return DataEntryId.FENXT_SPECTRUM_8_RUN_UUID;
			case 9:
				return DataEntryId.FENXT_SPECTRUM_9_RUN_UUID;
			default:
				// Index 10 ends here as in every getter, so the slot bounds stay the same across
				// all sixteen lookups.
				throw new NotImplementedException("There are only 10 slots for spectra!");
			}
		}

		/// <summary>
		/// Index 3 gives FENXT_SPECTRUM_3_SHAPING_TIME.
		/// </summary>
		public static DataEntryId GetShapingTime(int index)
		{
			// Index 0 gives FENXT_SPECTRUM_0_SHAPING_TIME and index 9 gives
			// FENXT_SPECTRUM_9_SHAPING_TIME, the two ends of the accepted range.
			switch (index)
			{
			case 0:
				return DataEntryId.FENXT_SPECTRUM_0_SHAPING_TIME;
			case 1:
				return DataEntryId.FENXT_SPECTRUM_1_SHAPING_TIME;
			case 2:
				return DataEntryId.FENXT_SPECTRUM_2_SHAPING_TIME;
			case 3:
				return DataEntryId.FENXT_SPECTRUM_3_SHAPING_TIME;
			case 4:
				return DataEntryId.FENXT_SPECTRUM_4_SHAPING_TIME;
			case 5:
				return DataEntryId.FENXT_SPECTRUM_5_SHAPING_TIME;
			case 6:
				return DataEntryId.FENXT_SPECTRUM_6_SHAPING_TIME;
			case 7:
				return DataEntryId.FENXT_SPECTRUM_7_SHAPING_TIME;
			case 8:
				return DataEntryId.FENXT_SPECTRUM_8_SHAPING_TIME;
			case 9:
				return DataEntryId.FENXT_SPECTRUM_9_SHAPING_TIME;
			default:
				// Index 11 or 100 throws the same exception as index 10; values beyond the last
				// slot aren't told apart.
				throw new NotImplementedException("There are only 10 slots for spectra!");
			}
		}

		/// <summary>
		/// The enum members use upper-case IUA; index 4 gives FENXT_SPECTRUM_4_SOURCE_IUA.
		/// </summary>
		public static DataEntryId GetSourceIua(int index)
		{
			// Index 8 returns FENXT_SPECTRUM_8_SOURCE_IUA, addressing the same slot as
			// GetSourceUkv(8).
			switch (index)
			{
			case 0:
				return DataEntryId.FENXT_SPECTRUM_0_SOURCE_IUA;
			case 1:
				return DataEntryId.FENXT_SPECTRUM_1_SOURCE_IUA;
			case 2:
				return DataEntryId.FENXT_SPECTRUM_2_SOURCE_IUA;
			case 3:
				return DataEntryId.FENXT_SPECTRUM_3_SOURCE_IUA;
			case 4:
				return DataEntryId.FENXT_SPECTRUM_4_SOURCE_IUA;
			case 5:
				return DataEntryId.FENXT_SPECTRUM_5_SOURCE_IUA;
			case 6:
				return DataEntryId.FENXT_SPECTRUM_6_SOURCE_IUA;
			case 7:
				return DataEntryId.FENXT_SPECTRUM_7_SOURCE_IUA;
			case 8:
				return DataEntryId.FENXT_SPECTRUM_8_SOURCE_IUA;
			case 9:
				return DataEntryId.FENXT_SPECTRUM_9_SOURCE_IUA;
			default:
				// Index -5 reaches this branch. As everywhere in this class, the bound check is
				// the case list itself, with no separate comparison against 0 or 9.
				throw new NotImplementedException("There are only 10 slots for spectra!");
			}
		}

		/// <summary>
		/// The enum members use upper-case UKV; index 5 gives FENXT_SPECTRUM_5_SOURCE_UKV.
		/// </summary>
		public static DataEntryId GetSourceUkv(int index)
		{
			// Index 2 returns FENXT_SPECTRUM_2_SOURCE_UKV; together with GetSourceIua(2), it
			// addresses both source entries of slot 2.
			switch (index)
			{
			case 0:
				return DataEntryId.FENXT_SPECTRUM_0_SOURCE_UKV;
			case 1:
				return DataEntryId.FENXT_SPECTRUM_1_SOURCE_UKV;
			case 2:
				return DataEntryId.FENXT_SPECTRUM_2_SOURCE_UKV;
			case 3:
				return DataEntryId.FENXT_SPECTRUM_3_SOURCE_UKV;
			case 4:
				return DataEntryId.FENXT_SPECTRUM_4_SOURCE_UKV;
			case 5:
				return DataEntryId.FENXT_SPECTRUM_5_SOURCE_UKV;
			case 6:
				return DataEntryId.FENXT_SPECTRUM_6_SOURCE_UKV;
			case 7:
				return DataEntryId.FENXT_SPECTRUM_7_SOURCE_UKV;
			case 8:
				return DataEntryId.FENXT_SPECTRUM_8_SOURCE_UKV;
			case 9:
				return DataEntryId.FENXT_SPECTRUM_9_SOURCE_UKV;
			default:
				// Index 10 throws here. The message text is fixed, so it can't tell a caller that
				// this was the UKV lookup.
				throw new NotImplementedException("There are only 10 slots for spectra!");
			}
		}

		/// <summary>
		/// Index 8 gives FENXT_SPECTRUM_8_TIMESTAMP.
		/// </summary>
		public static DataEntryId GetTimestamp(int index)
		{
			// Index 0 returns FENXT_SPECTRUM_0_TIMESTAMP and index 4 returns
			// FENXT_SPECTRUM_4_TIMESTAMP; each case returns the member whose digit equals the case
			// value.
			switch (index)
			{
			case 0:
				return DataEntryId.FENXT_SPECTRUM_0_TIMESTAMP;
			case 1:
				return DataEntryId.FENXT_SPECTRUM_1_TIMESTAMP;
			case 2:
				return DataEntryId.FENXT_SPECTRUM_2_TIMESTAMP;
			case 3:
				return DataEntryId.FENXT_SPECTRUM_3_TIMESTAMP;
			case 4:
				return DataEntryId.FENXT_SPECTRUM_4_TIMESTAMP;
			case 5:
				return DataEntryId.FENXT_SPECTRUM_5_TIMESTAMP;
			case 6:
				return DataEntryId.FENXT_SPECTRUM_6_TIMESTAMP;
			case 7:
				return DataEntryId.FENXT_SPECTRUM_7_TIMESTAMP;
			case 8:
				return DataEntryId.FENXT_SPECTRUM_8_TIMESTAMP;
			case 9:
				return DataEntryId.FENXT_SPECTRUM_9_TIMESTAMP;
			default:
				// Slots 10 and beyond are rejected here, so a loop over slot numbers must cap the
				// index at 9.
				throw new NotImplementedException("There are only 10 slots for spectra!");
			}
		}

		/// <summary>
		/// Returns the zero-channel eV entries; index 9 gives FENXT_SPECTRUM_9_ZERO_CHANNEL_EV.
		/// </summary>
		public static DataEntryId GetZeroChannelEv(int index)
		{
			// Index 5 gives FENXT_SPECTRUM_5_ZERO_CHANNEL_EV, the entry for the same slot that
			// GetEvPerChannel(5) addresses.
			switch (index)
			{
			case 0:
				return DataEntryId.FENXT_SPECTRUM_0_ZERO_CHANNEL_EV;
			case 1:
				return DataEntryId.FENXT_SPECTRUM_1_ZERO_CHANNEL_EV;
			case 2:
				return DataEntryId.FENXT_SPECTRUM_2_ZERO_CHANNEL_EV;
			case 3:
				return DataEntryId.FENXT_SPECTRUM_3_ZERO_CHANNEL_EV;
			case 4:
				return DataEntryId.FENXT_SPECTRUM_4_ZERO_CHANNEL_EV;
			case 5:
				return DataEntryId.FENXT_SPECTRUM_5_ZERO_CHANNEL_EV;
			case 6:
				return DataEntryId.FENXT_SPECTRUM_6_ZERO_CHANNEL_EV;
			case 7:
				return DataEntryId.FENXT_SPECTRUM_7_ZERO_CHANNEL_EV;
			case 8:
				return DataEntryId.FENXT_SPECTRUM_8_ZERO_CHANNEL_EV;
			case 9:
				return DataEntryId.FENXT_SPECTRUM_9_ZERO_CHANNEL_EV;
			default:
				// The last default in the class: like the other fifteen, it throws for anything
				// outside 0 to 9 with the same message.
				throw new NotImplementedException("There are only 10 slots for spectra!");
			}
		}
	}
}
