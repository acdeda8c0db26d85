using System;

using Lanrilio.Elemental.Generalized.Data;

using static Lanrilio.Elemental.Generalized.Data.DataEntryId;

namespace Lanrilio.Elemental.FenXT
{
    /// <summary>
    /// Maps a zero-based spectrum slot index to the matching per-slot DataEntryId. Every method
    /// accepts indexes 0 to 9 only.
    /// </summary>
    public class SpectrumDataEntryIds
    {
        /// <summary>
        /// Slot 0 maps to the ids ending in 1, and slot 9 to those ending in 10. The other methods
        /// follow the same offset.
        /// </summary>
        public static DataEntryId GetLiveTime(int index)
        {
            switch (index)
            {
                case 0:
                    return SpectrumDeviceLiveTimeNanoSeconds1;
                case 1:
                    return SpectrumDeviceLiveTimeNanoSeconds2;
                case 2:
                    return SpectrumDeviceLiveTimeNanoSeconds3;
                case 3:
                    return SpectrumDeviceLiveTimeNanoSeconds4;
                case 4:
                    return SpectrumDeviceLiveTimeNanoSeconds5;
                case 5:
                    return SpectrumDeviceLiveTimeNanoSeconds6;
                case 6:
                    return SpectrumDeviceLiveTimeNanoSeconds7;
                case 7:
                    return SpectrumDeviceLiveTimeNanoSeconds8;
                case 8:
                    return SpectrumDeviceLiveTimeNanoSeconds9;
                case 9:
                    return SpectrumDeviceLiveTimeNanoSeconds10;
                // Any index outside 0 to 9, including negative ones, throws. The same rule applies
                // in every method below.
                default:
                    throw new NotImplementedException("There are only 10 slots for spectra!");
            }
        }

        /// <summary>
        /// Returns the condition-name entry id for a zero-based slot from 0 to 9.
        /// </summary>
        public static DataEntryId GetConditionName(int index)
        {
            switch (index)
            {
                case 0:
                    return SpectrumDeviceConditionName1;
                case 1:
                    return SpectrumDeviceConditionName2;
                case 2:
                    return SpectrumDeviceConditionName3;
                case 3:
                    return SpectrumDeviceConditionName4;
                case 4:
                    return SpectrumDeviceConditionName5;
                case 5:
                    return SpectrumDeviceConditionName6;
                case 6:
                    return SpectrumDeviceConditionName7;
                case 7:
                    return SpectrumDeviceConditionName8;
                case 8:
                    return SpectrumDeviceConditionName9;
                case 9:
                    return SpectrumDeviceConditionName10;
                default:
                    throw new NotImplementedException("There are only 10 slots for spectra!");
            }
        }

        /// <summary>
        /// Returns the filters entry id, which has no "SpectrumDevice" prefix, for a zero-based
        /// slot from 0 to 9.
        /// </summary>
        public static DataEntryId GetFilters(int index)
        {
            switch (index)
            {
                case 0:
                    return DeviceFilters1;
                case 1:
                    return DeviceFilters2;
                case 2:
                    return DeviceFilters3;
                case 3:
                    return DeviceFilters4;
                case 4:
                    return DeviceFilters5;
                case 5:
                    return DeviceFilters6;
                case 6:
                    return DeviceFilters7;
                case 7:
                    return DeviceFilters8;
                case 8:
                    return DeviceFilters9;
                case 9:
                    return DeviceFilters10;
                default:
                    throw new NotImplementedException("There are only 10 slots for spectra!");
            }
        }

        /// <summary>
        /// Returns the spectrum data entry id for a zero-based slot from 0 to 9.
        /// </summary>
        public static DataEntryId GetData(int index)
        {
            switch (index)
            {
                case 0:
                    return SpectrumDeviceData1;
                case 1:
                    return SpectrumDeviceData2;
                case 2:
                    return SpectrumDeviceData3;
                case 3:
                    return SpectrumDeviceData4;
                case 4:
                    return SpectrumDeviceData5;
                case 5:
                    return SpectrumDeviceData6;
                case 6:
                    return SpectrumDeviceData7;
                case 7:
                    return SpectrumDeviceData8;
                case 8:
                    return SpectrumDeviceData9;
                case 9:
                    return SpectrumDeviceData10;
                default:
                    throw new NotImplementedException("There are only 10 slots for spectra!");
            }
        }

        /// <summary>
        /// Returns the id named Gain, which serves as the eV-per-channel value for a zero-based
        /// slot from 0 to 9.
        /// </summary>
        public static DataEntryId GetEvPerChannel(int index)
        {
            switch (index)
            {
                case 0:
                    return SpectrumDeviceGain1;
                case 1:
                    return SpectrumDeviceGain2;
                case 2:
                    return SpectrumDeviceGain3;
                case 3:
                    return SpectrumDeviceGain4;
                case 4:
                    return SpectrumDeviceGain5;
                case 5:
                    return SpectrumDeviceGain6;
                case 6:
                    return SpectrumDeviceGain7;
                case 7:
                    return SpectrumDeviceGain8;
                case 8:
                    return SpectrumDeviceGain9;
                case 9:
                    return SpectrumDeviceGain10;
                default:
                    throw new NotImplementedException("There are only 10 slots for spectra!");
            }
        }

        /// <summary>
        /// Returns the input-counts entry id for a zero-based slot from 0 to 9.
        /// </summary>
        public static DataEntryId GetInputCounts(int index)
        {
            switch (index)
            {
                case 0:
                    return SpectrumDeviceInputCounts1;
                case 1:
                    return SpectrumDeviceInputCounts2;
                case 2:
                    return SpectrumDeviceInputCounts3;
                case 3:
                    return SpectrumDeviceInputCounts4;
                case 4:
                    return SpectrumDeviceInputCounts5;
                case 5:
                    return SpectrumDeviceInputCounts6;
                case 6:
                    return SpectrumDeviceInputCounts7;
                case 7:
                    return SpectrumDeviceInputCounts8;
                case 8:
                    return SpectrumDeviceInputCounts9;
                case 9:
                    return SpectrumDeviceInputCounts10;
                default:
                    throw new NotImplementedException("There are only 10 slots for spectra!");
            }
        }

        /// <summary>
        /// Returns the input-count-rate entry id for a zero-based slot from 0 to 9.
        /// </summary>
        public static DataEntryId GetInputCountRate(int index)
        {
            switch (index)
            {
                case 0:
                    return SpectrumDeviceInputCountRate1;
                case 1:
                    return SpectrumDeviceInputCountRate2;
                case 2:
                    return SpectrumDeviceInputCountRate3;
                case 3:
                    return SpectrumDeviceInputCountRate4;
                case 4:
                    return SpectrumDeviceInputCountRate5;
                case 5:
                    return SpectrumDeviceInputCountRate6;
                case 6:
                    return SpectrumDeviceInputCountRate7;
                case 7:
                    return SpectrumDeviceInputCountRate8;
                case 8:
                    return SpectrumDeviceInputCountRate9;
                case 9:
                    return SpectrumDeviceInputCountRate10;
                default:
                    throw new NotImplementedException("There are only 10 slots for spectra!");
            }
        }

        /// <summary>
        /// Returns the output-counts entry id for a zero-based slot from 0 to 9.
        /// </summary>
        public static DataEntryId GetOutputCounts(int index)
        {
            switch (index)
            {
                case 0:
                    return SpectrumDeviceOutputCounts1;
                case 1:
                    return SpectrumDeviceOutputCounts2;
                case 2:
                    return SpectrumDeviceOutputCounts3;
                case 3:
                    return SpectrumDeviceOutputCounts4;
                case 4:
                    return SpectrumDeviceOutputCounts5;
                case 5:
                    return SpectrumDeviceOutputCounts6;
                case 6:
                    return SpectrumDeviceOutputCounts7;
                case 7:
                    return SpectrumDeviceOutputCounts8;
                case 8:
                    return SpectrumDeviceOutputCounts9;
                case 9:
                    return SpectrumDeviceOutputCounts10;
                default:
                    throw new NotImplementedException("There are only 10 slots for spectra!");
            }
        }

        /// <summary>
        /// Returns the output-count-rate entry id for a zero-based slot from 0 to 9.
        /// </summary>
        public static DataEntryId GetOutputCountRate(int index)
        {
            switch (index)
            {
                case 0:
                    return SpectrumDeviceOutputCountRate1;
                case 1:
                    return SpectrumDeviceOutputCountRate2;
                case 2:
                    return SpectrumDeviceOutputCountRate3;
                case 3:
                    return SpectrumDeviceOutputCountRate4;
                case 4:
                    return SpectrumDeviceOutputCountRate5;
                case 5:
                    return SpectrumDeviceOutputCountRate6;
                case 6:
                    return SpectrumDeviceOutputCountRate7;
                case 7:
                    return SpectrumDeviceOutputCountRate8;
                case 8:
                    return SpectrumDeviceOutputCountRate9;
                case 9:
                    return SpectrumDeviceOutputCountRate10;
                default:
                    throw new NotImplementedException("There are only 10 slots for spectra!");
            }
        }

        /// <summary>
        /// Returns the real-time entry id, in nanoseconds, for a zero-based slot from 0 to 9.
        /// </summary>
        public static DataEntryId GetRealTime(int index)
        {
            switch (index)
            {
                case 0:
                    return SpectrumDeviceRealTimeNanoSeconds1;
                case 1:
                    return SpectrumDeviceRealTimeNanoSeconds2;
                case 2:
                    return SpectrumDeviceRealTimeNanoSeconds3;
                case 3:
                    return SpectrumDeviceRealTimeNanoSeconds4;
                case 4:
                    return SpectrumDeviceRealTimeNanoSeconds5;
                case 5:
                    return SpectrumDeviceRealTimeNanoSeconds6;
                case 6:
                    return SpectrumDeviceRealTimeNanoSeconds7;
                case 7:
                    return SpectrumDeviceRealTimeNanoSeconds8;
                case 8:
                    return SpectrumDeviceRealTimeNanoSeconds9;
                case 9:
                    return SpectrumDeviceRealTimeNanoSeconds10;
                default:
                    throw new NotImplementedException("There are only 10 slots for spectra!");
            }
        }

        /// <summary>
        /// Returns the run-UUID entry id for a zero-based slot from 0 to 9.
        /// </summary>
        public static DataEntryId GetRunUuid(int index)
        {
            switch (index)
            {
                case 0:
                    return SpectrumDeviceRunUuid1;
                case 1:
                    return SpectrumDeviceRunUuid2;
                case 2:
                    return SpectrumDeviceRunUuid3;
                case 3:
                    return SpectrumDeviceRunUuid4;
                case 4:
                    return SpectrumDeviceRunUuid5;
                case 5:
                    return SpectrumDeviceRunUuid6;
                case 6:
                    return SpectrumDeviceRunUuid7;
                case 7:
                    return SpectrumDeviceRunUuid8;
                case 8:
                    return SpectrumDeviceRunUuid9;
                case 9:
                    return SpectrumDeviceRunUuid10;
                default:
                    throw new NotImplementedException("There are only 10 slots for spectra!");
            }
        }

        /// <summary>
        /// Returns the shaping-time entry id, in nanoseconds, for a zero-based slot from 0 to 9.
        /// </summary>
        public static DataEntryId GetShapingTime(int index)
        {
            switch (index)
            {
                case 0:
                    return SpectrumDeviceShapingTimeNanoSeconds1;
                case 1:
                    return SpectrumDeviceShapingTimeNanoSeconds2;
                case 2:
                    return SpectrumDeviceShapingTimeNanoSeconds3;
                case 3:
                    return SpectrumDeviceShapingTimeNanoSeconds4;
                case 4:
                    return SpectrumDeviceShapingTimeNanoSeconds5;
                case 5:
                    return SpectrumDeviceShapingTimeNanoSeconds6;
                case 6:
                    return SpectrumDeviceShapingTimeNanoSeconds7;
                case 7:
                    return SpectrumDeviceShapingTimeNanoSeconds8;
                case 8:
                    return SpectrumDeviceShapingTimeNanoSeconds9;
                case 9:
                    return SpectrumDeviceShapingTimeNanoSeconds10;
                default:
                    throw new NotImplementedException("There are only 10 slots for spectra!");
            }
        }

        /// <summary>
        /// Returns the source-current entry id for a zero-based slot from 0 to 9.
        /// </summary>
        public static DataEntryId GetSourceIua(int index)
        {
            switch (index)
            {
                case 0:
                    return SpectrumDeviceSourceIua1;
                case 1:
                    return SpectrumDeviceSourceIua2;
                case 2:
                    return SpectrumDeviceSourceIua3;
                case 3:
                    return SpectrumDeviceSourceIua4;
                case 4:
                    return SpectrumDeviceSourceIua5;
                case 5:
                    return SpectrumDeviceSourceIua6;
                case 6:
                    return SpectrumDeviceSourceIua7;
                case 7:
                    return SpectrumDeviceSourceIua8;
                case 8:
                    return SpectrumDeviceSourceIua9;
                case 9:
                    return SpectrumDeviceSourceIua10;
                default:
                    throw new NotImplementedException("There are only 10 slots for spectra!");
            }
        }

        /// <summary>
        /// Returns the source-voltage entry id for a zero-based slot from 0 to 9.
        /// </summary>
        public static DataEntryId GetSourceUkv(int index)
        {
            switch (index)
            {
                case 0:
                    return SpectrumDeviceSourceUkv1;
                case 1:
                    return SpectrumDeviceSourceUkv2;
                case 2:
                    return SpectrumDeviceSourceUkv3;
                case 3:
                    return SpectrumDeviceSourceUkv4;
                case 4:
                    return SpectrumDeviceSourceUkv5;
                case 5:
                    return SpectrumDeviceSourceUkv6;
                case 6:
                    return SpectrumDeviceSourceUkv7;
                case 7:
                    return SpectrumDeviceSourceUkv8;
                case 8:
                    return SpectrumDeviceSourceUkv9;
                case 9:
                    return SpectrumDeviceSourceUkv10;
                default:
                    throw new NotImplementedException("There are only 10 slots for spectra!");
            }
        }

        /// <summary>
        /// Returns the timestamp entry id, in UTC microseconds, for a zero-based slot from 0 to 9.
        /// </summary>
        public static DataEntryId GetTimestamp(int index)
        {
            switch (index)
            {
                case 0:
                    return SpectrumDeviceTimestampUtcMicroSeconds1;
                case 1:
                    return SpectrumDeviceTimestampUtcMicroSeconds2;
                case 2:
                    return SpectrumDeviceTimestampUtcMicroSeconds3;
                case 3:
                    return SpectrumDeviceTimestampUtcMicroSeconds4;
                case 4:
                    return SpectrumDeviceTimestampUtcMicroSeconds5;
                case 5:
                    return SpectrumDeviceTimestampUtcMicroSeconds6;
                case 6:
                    return SpectrumDeviceTimestampUtcMicroSeconds7;
                case 7:
                    return SpectrumDeviceTimestampUtcMicroSeconds8;
                case 8:
                    return SpectrumDeviceTimestampUtcMicroSeconds9;
                case 9:
                    return SpectrumDeviceTimestampUtcMicroSeconds10;
                default:
                    throw new NotImplementedException("There are only 10 slots for spectra!");
            }
        }

        /// <summary>
        /// Returns the zero-channel-eV entry id for a zero-based slot from 0 to 9.
        /// </summary>
        public static DataEntryId GetZeroChannelEv(int index)
        {
            switch (index)
            {
                case 0:
                    return SpectrumDeviceZeroChannelEv1;
                case 1:
                    return SpectrumDeviceZeroChannelEv2;
                case 2:
                    return SpectrumDeviceZeroChannelEv3;
                case 3:
                    return SpectrumDeviceZeroChannelEv4;
                case 4:
                    return SpectrumDeviceZeroChannelEv5;
                case 5:
                    return SpectrumDeviceZeroChannelEv6;
                case 6:
                    return SpectrumDeviceZeroChannelEv7;
                case 7:
                    return SpectrumDeviceZeroChannelEv8;
                case 8:
                    return SpectrumDeviceZeroChannelEv9;
                case 9:
                    return SpectrumDeviceZeroChannelEv10;
                default:
                    throw new NotImplementedException("There are only 10 slots for spectra!");
            }
        }
    }
}
