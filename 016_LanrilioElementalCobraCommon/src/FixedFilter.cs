using System;
using System.Linq;
using Lanrilio.Elemental.Generalized.Condition;
using static Lanrilio.Elemental.Generalized.Reading;

namespace Lanrilio.Elemental.Cobra.Common
{
	public class FixedFilter : IFilter, Lanrilio.IStorable
	{
		protected Readings readings;

		public FixedFilter(FixedFilterTypes fixedFilterType, Readings readings)
		{
			FixedFilterType = fixedFilterType;
			this.readings = readings;
		}

		public FixedFilterTypes FixedFilterType { get; }

		/// <summary>
		/// Never stored: StorageId is always null and GetStorage always false.
		/// </summary>
		public long? StorageId { get { return null; } }

		public Readings GetReadings(Generalized.Device[] allDevices, bool isExpertMode)
		{
			// In expert mode, a set containing device readings also takes the calibration
			// readings; otherwise the stored set is returned as given.
			if (isExpertMode && readings.ReadingTypes.Contains(ReadingType.DEVICE_READING))
			{
				return readings.ReadingTypeIs(ReadingType.DEVICE_CALIBRATION);
			}

			return readings;
		}

		public bool GetStorage()
		{
			return false;
		}

		public void SetStorage(long storageId)
		{
			throw new NotSupportedException("Fixed filters don't support storage.");
		}
	}
}
