/*
 * Maps a spectrum slot index from 0 to 9 onto the per-slot DataEntryId constants, with one static
 * lookup for each measured quantity. Each method is a plain switch over the ten indices and
 * computes nothing. The slot number only selects which named constant comes back. Any index
 * outside 0 to 9, including negative ones, ends in a default branch that throws
 * NotImplementedException with the same message in every method.
 */
using System;

using Lanrilio.Elemental.Generalized.Data;

using static Lanrilio.Elemental.Generalized.Data.DataEntryId;

namespace Lanrilio.Elemental.FenXT
{
    public class SpectrumDataEntryIds
    {
        /// <summary>
        /// Slot 0 maps to the FENXT_SPECTRUM_0 ids, and slot 9 to the FENXT_SPECTRUM_9 ones. The
        /// other methods follow the same rule.
        /// </summary>
        public static DataEntryId GetLiveTime(int index)
        {
            // The index must match a case exactly. There is no modulo or clamping, so 10 does not
            // wrap to slot 0.
            switch (index)
            {
                case 0:
                    return FENXT_SPECTRUM_0_LIVE_TIME;
                case 1:
                    return FENXT_SPECTRUM_1_LIVE_TIME;
                case 2:
                    return FENXT_SPECTRUM_2_LIVE_TIME;
                case 3:
                    return FENXT_SPECTRUM_3_LIVE_TIME;
                case 4:
                    return FENXT_SPECTRUM_4_LIVE_TIME;
                case 5:
                    return FENXT_SPECTRUM_5_LIVE_TIME;
                case 6:
                    return FENXT_SPECTRUM_6_LIVE_TIME;
                case 7:
                    return FENXT_SPECTRUM_7_LIVE_TIME;
                case 8:
                    return FENXT_SPECTRUM_8_LIVE_TIME;
                case 9:
                    return FENXT_SPECTRUM_9_LIVE_TIME;
                default:
                    // Reached for 10, -1 or int.MaxValue alike. The type is
                    // NotImplementedException, so a handler catching ArgumentOutOfRangeException
                    // does not see it.
                    throw new NotImplementedException("There are only 10 slots for spectra!");
            }
        }

        /// <summary>
        /// GetConditionName(4) returns FENXT_SPECTRUM_4_CONDITION_NAME. The result is a fixed
        /// constant, so repeated calls with one index always give the same id.
        /// </summary>
        public static DataEntryId GetConditionName(int index)
        {
            switch (index)
            {
                case 0:
                    return FENXT_SPECTRUM_0_CONDITION_NAME;
                case 1:
                    return FENXT_SPECTRUM_1_CONDITION_NAME;
                case 2:
                    return FENXT_SPECTRUM_2_CONDITION_NAME;
                case 3:
                    return FENXT_SPECTRUM_3_CONDITION_NAME;
                case 4:
                    return FENXT_SPECTRUM_4_CONDITION_NAME;
                case 5:
                    return FENXT_SPECTRUM_5_CONDITION_NAME;
                case 6:
                    return FENXT_SPECTRUM_6_CONDITION_NAME;
                case 7:
                    return FENXT_SPECTRUM_7_CONDITION_NAME;
                case 8:
                    return FENXT_SPECTRUM_8_CONDITION_NAME;
                case 9:
                    return FENXT_SPECTRUM_9_CONDITION_NAME;
                default:
                    throw new NotImplementedException("There are only 10 slots for spectra!");
            }
        }

        /// <summary>
        /// GetFilters(7) returns FENXT_SPECTRUM_7_FILTERS. The method only picks an id and reads no
        /// measurement data.
        /// </summary>
        public static DataEntryId GetFilters(int index)
        {
            switch (index)
            {
                case 0:
                    return FENXT_SPECTRUM_0_FILTERS;
                case 1:
                    return FENXT_SPECTRUM_1_FILTERS;
                case 2:
                    return FENXT_SPECTRUM_2_FILTERS;
                case 3:
                    return FENXT_SPECTRUM_3_FILTERS;
                case 4:
                    return FENXT_SPECTRUM_4_FILTERS;
                case 5:
                    return FENXT_SPECTRUM_5_FILTERS;
                case 6:
                    return FENXT_SPECTRUM_6_FILTERS;
                case 7:
                    return FENXT_SPECTRUM_7_FILTERS;
                case 8:
                    return FENXT_SPECTRUM_8_FILTERS;
                case 9:
                    return FENXT_SPECTRUM_9_FILTERS;
                default:
                    throw new NotImplementedException("There are only 10 slots for spectra!");
            }
        }

        /// <summary>
        /// GetData(0) returns FENXT_SPECTRUM_0_DATA, the id for the spectrum data itself rather
        /// than the per-slot values the other getters name.
        /// </summary>
        public static DataEntryId GetData(int index)
        {
            switch (index)
            {
                case 0:
                    return FENXT_SPECTRUM_0_DATA;
                case 1:
                    return FENXT_SPECTRUM_1_DATA;
                case 2:
                    return FENXT_SPECTRUM_2_DATA;
                case 3:
                    return FENXT_SPECTRUM_3_DATA;
                case 4:
                    return FENXT_SPECTRUM_4_DATA;
                case 5:
                    return FENXT_SPECTRUM_5_DATA;
                case 6:
                    return FENXT_SPECTRUM_6_DATA;
                case 7:
                    return FENXT_SPECTRUM_7_DATA;
                case 8:
                    return FENXT_SPECTRUM_8_DATA;
                case 9:
                    return FENXT_SPECTRUM_9_DATA;
                default:
                    // Also taken for negative indices, because the switch has no range test before
                    // its cases.
                    throw new NotImplementedException("There are only 10 slots for spectra!");
            }
        }

        /// <summary>
        /// GetEvPerChannel(2) returns FENXT_SPECTRUM_2_EV_PER_CHANNEL. It uses the same index
        /// convention as GetZeroChannelEv, so one slot number passed to both yields that slot's two
        /// ids.
        /// </summary>
        public static DataEntryId GetEvPerChannel(int index)
        {
            switch (index)
            {
                case 0:
                    return FENXT_SPECTRUM_0_EV_PER_CHANNEL;
                case 1:
                    return FENXT_SPECTRUM_1_EV_PER_CHANNEL;
                case 2:
                    return FENXT_SPECTRUM_2_EV_PER_CHANNEL;
                case 3:
                    return FENXT_SPECTRUM_3_EV_PER_CHANNEL;
                case 4:
                    return FENXT_SPECTRUM_4_EV_PER_CHANNEL;
                case 5:
                    return FENXT_SPECTRUM_5_EV_PER_CHANNEL;
                case 6:
                    return FENXT_SPECTRUM_6_EV_PER_CHANNEL;
                case 7:
                    return FENXT_SPECTRUM_7_EV_PER_CHANNEL;
                case 8:
                    return FENXT_SPECTRUM_8_EV_PER_CHANNEL;
                case 9:
                    return FENXT_SPECTRUM_9_EV_PER_CHANNEL;
                default:
                    throw new NotImplementedException("There are only 10 slots for spectra!");
            }
        }

        /// <summary>
        /// GetInputCounts(5) returns FENXT_SPECTRUM_5_INPUT_COUNTS. The count and its rate are
        /// separate ids, and the rate comes from GetInputCountRate for the same slot.
        /// </summary>
        public static DataEntryId GetInputCounts(int index)
        {
            switch (index)
            {
                case 0:
                    return FENXT_SPECTRUM_0_INPUT_COUNTS;
                case 1:
                    return FENXT_SPECTRUM_1_INPUT_COUNTS;
                case 2:
                    return FENXT_SPECTRUM_2_INPUT_COUNTS;
                case 3:
                    return FENXT_SPECTRUM_3_INPUT_COUNTS;
                case 4:
                    return FENXT_SPECTRUM_4_INPUT_COUNTS;
                case 5:
                    return FENXT_SPECTRUM_5_INPUT_COUNTS;
                case 6:
                    return FENXT_SPECTRUM_6_INPUT_COUNTS;
                case 7:
                    return FENXT_SPECTRUM_7_INPUT_COUNTS;
                case 8:
                    return FENXT_SPECTRUM_8_INPUT_COUNTS;
                case 9:
                    return FENXT_SPECTRUM_9_INPUT_COUNTS;
                default:
                    throw new NotImplementedException("There are only 10 slots for spectra!");
            }
        }

        /// <summary>
        /// GetInputCountRate(1) returns FENXT_SPECTRUM_1_INPUT_COUNT_RATE. Because only exact
        /// indices match, 11 throws instead of mapping to slot 1.
        /// </summary>
        public static DataEntryId GetInputCountRate(int index)
        {
            switch (index)
            {
                case 0:
                    return FENXT_SPECTRUM_0_INPUT_COUNT_RATE;
                case 1:
                    return FENXT_SPECTRUM_1_INPUT_COUNT_RATE;
                case 2:
                    return FENXT_SPECTRUM_2_INPUT_COUNT_RATE;
                case 3:
                    return FENXT_SPECTRUM_3_INPUT_COUNT_RATE;
                case 4:
                    return FENXT_SPECTRUM_4_INPUT_COUNT_RATE;
                case 5:
                    return FENXT_SPECTRUM_5_INPUT_COUNT_RATE;
                case 6:
                    return FENXT_SPECTRUM_6_INPUT_COUNT_RATE;
                case 7:
                    return FENXT_SPECTRUM_7_INPUT_COUNT_RATE;
                case 8:
                    return FENXT_SPECTRUM_8_INPUT_COUNT_RATE;
                case 9:
                    return FENXT_SPECTRUM_9_INPUT_COUNT_RATE;
                default:
                    throw new NotImplementedException("There are only 10 slots for spectra!");
            }
        }

        /// <summary>
        /// GetOutputCounts(8) returns FENXT_SPECTRUM_8_OUTPUT_COUNTS. The output ids mirror the
        /// input ids slot for slot.
        /// </summary>
        public static DataEntryId GetOutputCounts(int index)
        {
            switch (index)
            {
                case 0:
                    return FENXT_SPECTRUM_0_OUTPUT_COUNTS;
                case 1:
                    return FENXT_SPECTRUM_1_OUTPUT_COUNTS;
                case 2:
                    return FENXT_SPECTRUM_2_OUTPUT_COUNTS;
                case 3:
                    return FENXT_SPECTRUM_3_OUTPUT_COUNTS;
                case 4:
                    return FENXT_SPECTRUM_4_OUTPUT_COUNTS;
                case 5:
                    return FENXT_SPECTRUM_5_OUTPUT_COUNTS;
                case 6:
                    return FENXT_SPECTRUM_6_OUTPUT_COUNTS;
                case 7:
                    return FENXT_SPECTRUM_7_OUTPUT_COUNTS;
                case 8:
                    return FENXT_SPECTRUM_8_OUTPUT_COUNTS;
                case 9:
                    return FENXT_SPECTRUM_9_OUTPUT_COUNTS;
                default:
                    throw new NotImplementedException("There are only 10 slots for spectra!");
            }
        }

        /// <summary>
        /// GetOutputCountRate(6) returns FENXT_SPECTRUM_6_OUTPUT_COUNT_RATE. Like every getter here
        /// it is static and keeps no state, so it can be called from any thread.
        /// </summary>
        public static DataEntryId GetOutputCountRate(int index)
        {
            switch (index)
            {
                case 0:
                    return FENXT_SPECTRUM_0_OUTPUT_COUNT_RATE;
                case 1:
                    return FENXT_SPECTRUM_1_OUTPUT_COUNT_RATE;
                case 2:
                    return FENXT_SPECTRUM_2_OUTPUT_COUNT_RATE;
                case 3:
                    return FENXT_SPECTRUM_3_OUTPUT_COUNT_RATE;
                case 4:
                    return FENXT_SPECTRUM_4_OUTPUT_COUNT_RATE;
                case 5:
                    return FENXT_SPECTRUM_5_OUTPUT_COUNT_RATE;
                case 6:
                    return FENXT_SPECTRUM_6_OUTPUT_COUNT_RATE;
                case 7:
                    return FENXT_SPECTRUM_7_OUTPUT_COUNT_RATE;
                case 8:
                    return FENXT_SPECTRUM_8_OUTPUT_COUNT_RATE;
                case 9:
                    return FENXT_SPECTRUM_9_OUTPUT_COUNT_RATE;
                default:
                    throw new NotImplementedException("There are only 10 slots for spectra!");
            }
        }

        /// <summary>
        /// GetRealTime(3) returns FENXT_SPECTRUM_3_REAL_TIME, a different constant from the
        /// LIVE_TIME id that GetLiveTime(3) returns for the same slot.
        /// </summary>
        public static DataEntryId GetRealTime(int index)
        {
            switch (index)
            {
                case 0:
                    return FENXT_SPECTRUM_0_REAL_TIME;
                case 1:
                    return FENXT_SPECTRUM_1_REAL_TIME;
                case 2:
                    return FENXT_SPECTRUM_2_REAL_TIME;
                case 3:
                    return FENXT_SPECTRUM_3_REAL_TIME;
                case 4:
                    return FENXT_SPECTRUM_4_REAL_TIME;
                case 5:
                    return FENXT_SPECTRUM_5_REAL_TIME;
                case 6:
                    return FENXT_SPECTRUM_6_REAL_TIME;
                case 7:
                    return FENXT_SPECTRUM_7_REAL_TIME;
                case 8:
                    return FENXT_SPECTRUM_8_REAL_TIME;
                case 9:
                    return FENXT_SPECTRUM_9_REAL_TIME;
                default:
                    throw new NotImplementedException("There are only 10 slots for spectra!");
            }
        }

        /// <summary>
        /// GetRunUuid(9) returns FENXT_SPECTRUM_9_RUN_UUID, and 9 is the highest slot any getter
        /// here accepts.
        /// </summary>
        public static DataEntryId GetRunUuid(int index)
        {
            switch (index)
            {
                case 0:
                    return FENXT_SPECTRUM_0_RUN_UUID;
                case 1:
                    return FENXT_SPECTRUM_1_RUN_UUID;
                case 2:
                    return FENXT_SPECTRUM_2_RUN_UUID;
                case 3:
                    return FENXT_SPECTRUM_3_RUN_UUID;
                case 4:
                    return FENXT_SPECTRUM_4_RUN_UUID;
                case 5:
                    return FENXT_SPECTRUM_5_RUN_UUID;
                case 6:
                    return FENXT_SPECTRUM_6_RUN_UUID;
                case 7:
                    return FENXT_SPECTRUM_7_RUN_UUID;
                case 8:
                    return FENXT_SPECTRUM_8_RUN_UUID;
                case 9:
                    return FENXT_SPECTRUM_9_RUN_UUID;
                default:
                    throw new NotImplementedException("There are only 10 slots for spectra!");
            }
        }

        /// <summary>
        /// GetShapingTime(0) returns FENXT_SPECTRUM_0_SHAPING_TIME. Slot numbering starts at 0, so
        /// the first spectrum uses index 0 and the tenth uses 9.
        /// </summary>
        public static DataEntryId GetShapingTime(int index)
        {
            switch (index)
            {
                case 0:
                    return FENXT_SPECTRUM_0_SHAPING_TIME;
                case 1:
                    return FENXT_SPECTRUM_1_SHAPING_TIME;
                case 2:
                    return FENXT_SPECTRUM_2_SHAPING_TIME;
                case 3:
                    return FENXT_SPECTRUM_3_SHAPING_TIME;
                case 4:
                    return FENXT_SPECTRUM_4_SHAPING_TIME;
                case 5:
                    return FENXT_SPECTRUM_5_SHAPING_TIME;
                case 6:
                    return FENXT_SPECTRUM_6_SHAPING_TIME;
                case 7:
                    return FENXT_SPECTRUM_7_SHAPING_TIME;
                case 8:
                    return FENXT_SPECTRUM_8_SHAPING_TIME;
                case 9:
                    return FENXT_SPECTRUM_9_SHAPING_TIME;
                default:
                    throw new NotImplementedException("There are only 10 slots for spectra!");
            }
        }

        /// <summary>
        /// GetSourceIua(4) returns FENXT_SPECTRUM_4_SOURCE_IUA. It follows the same slot rule as
        /// GetSourceUkv.
        /// </summary>
        public static DataEntryId GetSourceIua(int index)
        {
            switch (index)
            {
                case 0:
                    return FENXT_SPECTRUM_0_SOURCE_IUA;
                case 1:
                    return FENXT_SPECTRUM_1_SOURCE_IUA;
                case 2:
                    return FENXT_SPECTRUM_2_SOURCE_IUA;
                case 3:
                    return FENXT_SPECTRUM_3_SOURCE_IUA;
                case 4:
                    return FENXT_SPECTRUM_4_SOURCE_IUA;
                case 5:
                    return FENXT_SPECTRUM_5_SOURCE_IUA;
                case 6:
                    return FENXT_SPECTRUM_6_SOURCE_IUA;
                case 7:
                    return FENXT_SPECTRUM_7_SOURCE_IUA;
                case 8:
                    return FENXT_SPECTRUM_8_SOURCE_IUA;
                case 9:
                    return FENXT_SPECTRUM_9_SOURCE_IUA;
                default:
                    throw new NotImplementedException("There are only 10 slots for spectra!");
            }
        }

        /// <summary>
        /// GetSourceUkv(2) returns FENXT_SPECTRUM_2_SOURCE_UKV. When traced through CapsToPascal,
        /// this id prints as FenxtSpectrum2SourceUkv.
        /// </summary>
        public static DataEntryId GetSourceUkv(int index)
        {
            switch (index)
            {
                case 0:
                    return FENXT_SPECTRUM_0_SOURCE_UKV;
                case 1:
                    return FENXT_SPECTRUM_1_SOURCE_UKV;
                case 2:
                    return FENXT_SPECTRUM_2_SOURCE_UKV;
                case 3:
                    return FENXT_SPECTRUM_3_SOURCE_UKV;
                case 4:
                    return FENXT_SPECTRUM_4_SOURCE_UKV;
                case 5:
                    return FENXT_SPECTRUM_5_SOURCE_UKV;
                case 6:
                    return FENXT_SPECTRUM_6_SOURCE_UKV;
                case 7:
                    return FENXT_SPECTRUM_7_SOURCE_UKV;
                case 8:
                    return FENXT_SPECTRUM_8_SOURCE_UKV;
                case 9:
                    return FENXT_SPECTRUM_9_SOURCE_UKV;
                default:
                    throw new NotImplementedException("There are only 10 slots for spectra!");
            }
        }

        /// <summary>
        /// GetTimestamp(7) returns FENXT_SPECTRUM_7_TIMESTAMP. Only the id is chosen here, and no
        /// time value is read or formatted.
        /// </summary>
        public static DataEntryId GetTimestamp(int index)
        {
            switch (index)
            {
                case 0:
                    return FENXT_SPECTRUM_0_TIMESTAMP;
                case 1:
                    return FENXT_SPECTRUM_1_TIMESTAMP;
                case 2:
                    return FENXT_SPECTRUM_2_TIMESTAMP;
                case 3:
                    return FENXT_SPECTRUM_3_TIMESTAMP;
                case 4:
                    return FENXT_SPECTRUM_4_TIMESTAMP;
                case 5:
                    return FENXT_SPECTRUM_5_TIMESTAMP;
                case 6:
                    return FENXT_SPECTRUM_6_TIMESTAMP;
                case 7:
                    return FENXT_SPECTRUM_7_TIMESTAMP;
                case 8:
                    return FENXT_SPECTRUM_8_TIMESTAMP;
                case 9:
                    return FENXT_SPECTRUM_9_TIMESTAMP;
                default:
                    throw new NotImplementedException("There are only 10 slots for spectra!");
            }
        }

        /// <summary>
        /// GetZeroChannelEv(1) returns FENXT_SPECTRUM_1_ZERO_CHANNEL_EV, with the same 0 to 9 range
        /// as the other lookups.
        /// </summary>
        public static DataEntryId GetZeroChannelEv(int index)
        {
            switch (index)
            {
                case 0:
                    return FENXT_SPECTRUM_0_ZERO_CHANNEL_EV;
                case 1:
                    return FENXT_SPECTRUM_1_ZERO_CHANNEL_EV;
                case 2:
                    return FENXT_SPECTRUM_2_ZERO_CHANNEL_EV;
                case 3:
                    return FENXT_SPECTRUM_3_ZERO_CHANNEL_EV;
                case 4:
                    return FENXT_SPECTRUM_4_ZERO_CHANNEL_EV;
                case 5:
                    return FENXT_SPECTRUM_5_ZERO_CHANNEL_EV;
                case 6:
                    return FENXT_SPECTRUM_6_ZERO_CHANNEL_EV;
                case 7:
                    return FENXT_SPECTRUM_7_ZERO_CHANNEL_EV;
                case 8:
                    return FENXT_SPECTRUM_8_ZERO_CHANNEL_EV;
                case 9:
                    return FENXT_SPECTRUM_9_ZERO_CHANNEL_EV;
                default:
                    // A further slot needs a matching constant and a new case in every getter of
                    // this class; otherwise this branch keeps throwing for it.
                    throw new NotImplementedException("There are only 10 slots for spectra!");
            }
        }
    }
}
