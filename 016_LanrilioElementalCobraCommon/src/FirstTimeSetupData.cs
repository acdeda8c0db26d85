/*
 * Holds a setting provider that can validate itself plus an ignore-warnings flag, and serializes
 * both by hand under fixed string keys.
 */
using System;
using System.Runtime.Serialization;

namespace Lanrilio.Elemental.Cobra.Common
{
	[Serializable]
	[KnownType(typeof(SQLiteSettings))]
	[KnownType(typeof(RemoteDatabaseSettings))]
	public class FirstTimeSetupData : ISerializable
	{
		public FirstTimeSetupData(IValidateSetting dataProvider, bool ignoreAllWarnings = false)
		{
			IgnoreAllWarnings = ignoreAllWarnings;
			DataProvider      = dataProvider;
		}

		public FirstTimeSetupData(SerializationInfo info, StreamingContext context)
		{
			// Assigns entries by key name. The strings must match those written by GetObjectData,
			// and an absent entry leaves the property at its default.
			SerializationInfoEnumerator enumerator = info.GetEnumerator();
			while (enumerator.MoveNext())
			{
				var entry = enumerator.Current;
				switch (entry.Name)
				{
				case "DataProvider":
					DataProvider = (IValidateSetting)entry.Value;
					break;
				case "IgnoreAllWarnings":
					IgnoreAllWarnings = (bool)entry.Value;
					break;
				}
			}
		}

		public IValidateSetting DataProvider { get; set; }

		public bool IgnoreAllWarnings { get; set; }

		public ValidationResult Validate()
		{
			// DataProvider must be set before calling. Any level other than OK, warnings included,
			// is passed back unchanged, and IgnoreAllWarnings isn't consulted here.
			ValidationResult validationResult = DataProvider.ValidateSetting();

			if (validationResult.Level != ValidationLevel.OK)
			{
				return validationResult;
			}

			return new ValidationResult(ValidationLevel.OK, null);
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("DataProvider", DataProvider);
			info.AddValue("IgnoreAllWarnings", IgnoreAllWarnings);
		}
	}
}
