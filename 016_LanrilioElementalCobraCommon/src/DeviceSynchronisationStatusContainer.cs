/*
 * Holds one device's synchronisation report and serializes it by hand through ISerializable. The
 * value-taking constructors keep Status and Error consistent. The status constructors refuse ERROR
 * and set Error to NONE. The error constructor refuses NONE, sets Status to ERROR and builds a
 * zeroed info. ComputerName defaults to the local machine name at construction, and
 * IsFromLocalComputer later compares it with the current machine's name.
 */
using System;
using System.Runtime.Serialization;
using Lanrilio.Elemental.Generalized;
using NLog;

namespace Lanrilio.Elemental.Cobra.Common
{
	[Serializable]
	[KnownType(typeof(Device))]
	[KnownType(typeof(Connection))]
	[KnownType(typeof(SynchronisationStatus))]
	[KnownType(typeof(SynchronisationError))]
	[KnownType(typeof(SynchronisationInfo))]
	[KnownType(typeof(bool))]
	public class DeviceSynchronisationStatusContainer : ISerializable
	{
		/// <summary>
		/// Used only when reading the machine name fails.
		/// </summary>
		private static Logger logger = LogManager.GetCurrentClassLogger();

		public DeviceSynchronisationStatusContainer(
			Device      device,
			Connection  connection,
			string      computerName,
			SynchronisationStatus status,
			SynchronisationInfo   info,
			bool        isConnected,
			bool        deviceChanged = false) : this(device, connection, status, info, isConnected, deviceChanged)
			{
				// Runs after the chained constructor, so the given name, null included, replaces
				// the local machine name stored there.
				ComputerName = computerName;
			}

		public DeviceSynchronisationStatusContainer(
			Device      device,
			Connection  connection,
			SynchronisationStatus status,
			SynchronisationInfo   info,
			bool        isConnected,
			bool        deviceChanged = false)
		{
			// ERROR is accepted only by the error constructor, which also sets Error; taking it
			// here would leave Error as NONE.
			if (status == SynchronisationStatus.ERROR)
			{
				throw new ArgumentException("Invalid status for DeviceSynchronisationStatusContainer.");
			}

			Device        = device;
			Connection    = connection;
			ComputerName  = getThisComputerNameSafe();
			Status        = status;
			Error         = SynchronisationError.NONE;
			Info          = info;
			IsConnected   = isConnected;
			DeivceChanged = deviceChanged;
		}

		public DeviceSynchronisationStatusContainer(
			Device      device,
			Connection  connection,
			SynchronisationError error,
			bool        isConnected,
			bool        deviceChanged = false)
		{
			// Rejecting NONE means an object built here always has Status ERROR together with a
			// real error value.
			if (error == SynchronisationError.NONE)
			{
				throw new ArgumentException("Invalid error for DeviceSynchronisationStatusContainer.");
			}

			Device        = device;
			Connection    = connection;
			ComputerName  = getThisComputerNameSafe();
			Status        = SynchronisationStatus.ERROR;
			Error         = error;
			// Builds a new info of zeros instead of leaving it null, so Info is set on every error
			// report.
			Info          = new SynchronisationInfo(0, 0, 0);
			IsConnected   = isConnected;
			DeivceChanged = deviceChanged;
		}

		public DeviceSynchronisationStatusContainer(SerializationInfo info, StreamingContext context)
		{
			// Walks every stored entry and assigns by name. Unknown names are ignored, and a
			// property with no entry keeps its default value.
			SerializationInfoEnumerator enumerator = info.GetEnumerator();
			while (enumerator.MoveNext())
			{
				var entry = enumerator.Current;
				switch (entry.Name)
				{
				case nameof(Device):
					Device = (Device)entry.Value;
					break;
				case nameof(Connection):
					Connection = (Connection)entry.Value;
					break;
				case nameof(ComputerName):
					ComputerName = (string)entry.Value;
					break;
				case nameof(Status):
					Status = (SynchronisationStatus)entry.Value;
					break;
				case nameof(Error):
					Error = (SynchronisationError)entry.Value;
					break;
				case nameof(Info):
					Info = (SynchronisationInfo)entry.Value;
					break;
				case nameof(IsConnected):
					IsConnected = (bool)entry.Value;
					break;
				// Keys come from nameof, so renaming any property changes its key and stops
				// earlier serialized data from filling it.
				case nameof(DeivceChanged):
					DeivceChanged = (bool)entry.Value;
					break;
				}
			}
		}

		public Device Device { get; protected set; }

		public Connection Connection { get; protected set; }

		public string ComputerName { get; protected set; }

		public SynchronisationStatus Status { get; protected set; }

		public SynchronisationError Error { get; protected set; }

		public SynchronisationInfo Info { get; protected set; }

		public bool IsConnected { get; protected set; }

		public bool DeivceChanged { get; protected set; }

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Null references aren't written, so on reading the missing entry leaves the property
			// null.
			if (Device != null)
			{
				info.AddValue(nameof(Device), Device);
			}
			if (Connection != null)
			{
				info.AddValue(nameof(Connection), Connection);
			}
			if (ComputerName != null)
			{
				info.AddValue(nameof(ComputerName), ComputerName);
			}
			info.AddValue(nameof(Status), Status);
			info.AddValue(nameof(Error), Error);
			if (Info != null)
			{
				info.AddValue(nameof(Info), Info);
			}
			info.AddValue(nameof(IsConnected), IsConnected);
			info.AddValue(nameof(DeivceChanged), DeivceChanged);
		}

		/// <summary>
		/// If the name lookup fails now, the left side is null, which matches only a null
		/// ComputerName.
		/// </summary>
		public bool IsFromLocalComputer =>
			getThisComputerNameSafe() == ComputerName;

		private static string getThisComputerNameSafe()
		{
			// Any exception is logged and turned into a null name, so construction doesn't fail
			// when the machine name can't be read.
			try
			{
				return System.Environment.MachineName;
			}
			catch (Exception ex)
			{
				logger.Error(ex, "Unable to get computer name.");
				return null;
			}
		}
	}
}
