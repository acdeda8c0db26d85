using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

namespace Lanrilio.Elemental.Cobra.Common
{
	/// <summary>
	/// First-time setup choice of a local SQLite database file. A null Location means the service's
	/// default location. ValidateSetting reports its findings as SQLiteDatabaseSettingValidations.
	/// </summary>
	[Serializable]
	public class SQLiteSettings : IValidateSetting, ISerializable
	{
		public SQLiteSettings(string location)
		{
			Location = location;
		}

		public SQLiteSettings(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				if (entry.Name == nameof(Location))
				{
					Location = (string)entry.Value;
				}
			}
		}

		public string Location { get; }

		/// <summary>
		/// ERROR for a location that is no path or whose folder cannot be written; WARN for a
		/// relative, network or removable location; otherwise OK. Data holds the findings as an
		/// object array.
		/// </summary>
		public ValidationResult ValidateSetting()
		{
			if (Location == null)
			{
				return ValidationResult.VALIDATION_OK;
			}

			string fullPath;
			try
			{
				fullPath = Path.GetFullPath(Location);
			}
			catch (Exception)
			{
				return new ValidationResult(ValidationLevel.ERROR, new object[] { SQLiteDatabaseSettingValidations.INVALID_PATH });
			}

			var warnings = new List<object>();
			if (!Path.IsPathRooted(Location))
			{
				warnings.Add(SQLiteDatabaseSettingValidations.RELATIVE_PATH);
			}
			if (new Uri(fullPath).IsUnc)
			{
				warnings.Add(SQLiteDatabaseSettingValidations.NETWORK_PATH);
			}
			else
			{
				var driveType = new DriveInfo(Path.GetPathRoot(fullPath)).DriveType;
				if (driveType == DriveType.Network)
				{
					warnings.Add(SQLiteDatabaseSettingValidations.NETWORK_PATH);
				}
				else if (driveType == DriveType.Removable)
				{
					warnings.Add(SQLiteDatabaseSettingValidations.REMOVABLE_STORAGE);
				}
			}

			if (!canWrite(Path.GetDirectoryName(fullPath)))
			{
				return new ValidationResult(ValidationLevel.ERROR, new object[] { SQLiteDatabaseSettingValidations.CANNOT_WRITE });
			}

			if (warnings.Count > 0)
			{
				return new ValidationResult(ValidationLevel.WARN, warnings.ToArray());
			}

			return new ValidationResult(ValidationLevel.OK, new object[] { SQLiteDatabaseSettingValidations.LOCAL_PATH });
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue(nameof(Location), Location);
		}

		/// <summary>
		/// Writes and deletes a probe file in the folder.
		/// </summary>
		private static bool canWrite(string directory)
		{
			try
			{
				var probe = Path.Combine(directory, Path.GetRandomFileName());
				File.WriteAllBytes(probe, new byte[0]);
				File.Delete(probe);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
