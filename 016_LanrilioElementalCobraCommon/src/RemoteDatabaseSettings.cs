using System;
using System.Runtime.Serialization;

namespace Lanrilio.Elemental.Cobra.Common
{
	/// <summary>
	/// First-time setup choice of another service as the data store: its host and port.
	/// </summary>
	[Serializable]
	public class RemoteDatabaseSettings : IValidateSetting, ISerializable
	{
		public RemoteDatabaseSettings(string location, int port)
		{
			Location = location;
			Port     = port;
		}

		public RemoteDatabaseSettings(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case nameof(Location):
						Location = (string)entry.Value;
						break;
					case nameof(Port):
						Port = (int)entry.Value;
						break;
				}
			}
		}

		public string Location { get; }

		public int Port { get; }

		/// <summary>
		/// ERROR for a location that is no host name or address, or a port outside 1..65535.
		/// </summary>
		public ValidationResult ValidateSetting()
		{
			if (Uri.CheckHostName(Location) == UriHostNameType.Unknown || Port < 1 || Port > 65535)
			{
				return new ValidationResult(ValidationLevel.ERROR, SQLiteDatabaseSettingValidations.INVALID_PATH);
			}

			return ValidationResult.VALIDATION_OK;
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue(nameof(Location), Location);
			info.AddValue(nameof(Port), Port);
		}
	}
}
