using System;
using System.IO;
using System.Linq;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Elemental.Katana;
using Lanrilio.Elemental.Katana.Universal;
using NLog;
using Device = Lanrilio.Elemental.Katana.Device;
using Version = Lanrilio.Elemental.Katana.Version;

namespace Lanrilio.Elemental.Downloader.Katana {
	/// <summary>
	/// Shared base for katana downloaders; subclasses provide the transport through executeCommand
	/// and getFile, and this class parses the firmware version, fetches images and raises the
	/// status events.
	/// </summary>
	public abstract class Downloader {
		protected Version version;
		protected Communicator communicator;
		protected ICommand command;

		private static Logger logger = LogManager.GetCurrentClassLogger();
		
		private const string imageLocation = "/mnt/userspace/pictures/";
		private const string getCurrentDatabaseCommand =
			"readlink /mnt/userspace/starlight.db";


		/// <summary>Event handler for when the katana is disconnected.</summary>
		public event ConnectedEventHandler Disconnected;


		/// <summary>Event handler for when the katana sends back a log message.</summary>
		public event LogReceivedEventHandler LogReceived;


		/// <summary>Event handler for when the katana sends back a battery status message.</summary>
		public event BatteryStatusEventHandler BatteryStatusUpdate;


		/// <summary>Event handler for when the katana sends back a TEC status message.</summary>
		public event TecStatusEventHandler TecStatusUpdate;


		/// <summary>
		/// Event handler for when the katana sends back a filesystem status message.
		/// </summary>
		public event FilesystemStatusEventHandler FilesystemStatusUpdate;


		/// <summary>Gets a value indicating whether the communicator is connected.</summary>
		/// <value>True if the communicator is connected.</value>
		public bool IsCommunicatorConnected => communicator?.IsConnected ?? false;
		
		
		/// <summary>Opens the communicator connection.</summary>
		public abstract void OpenCommunicatorConnection();


		/// <summary>Closes the communicator connection.</summary>
		public abstract void CloseCommunicatorConnection();


		/// <summary>Opens the ssh connection.</summary>
		public abstract void OpenSshConnection();


		/// <summary>Closes the ssh connection.</summary>
		public abstract void CloseSshConnection();


		/// <summary>Opens the sftp connection.</summary>
		public abstract void OpenSftpConnection();


		/// <summary>Closes the sftp connection.</summary>
		public abstract void CloseSftpConnection();
		
		
		/// <summary>Sends a login command to the katana via the communicator.</summary>
		/// <param name="password">The password to send, 4-6 characters.</param>
		/// <param name="callbackAction">Called when the command has been executed.</param>
		public abstract void Login(
			string password, Action<bool> callbackAction);


		/// <summary>Sends a logout command to the katana via the communicator.</summary>
		/// <param name="callbackAction">Called when the command has been executed.</param>
		public abstract void Logout(Action<bool> callbackAction);


		/// <summary>
		/// Sends a command to the communicator to get the current katana device.
		/// </summary>
		/// <param name="callbackAction">Called when the command has been executed.</param>
		public abstract void GetDevice(Action<Device> callbackAction);


		/// <summary>
		/// Sends a command to the communicator to get data entry prompts.
		/// </summary>
		/// <param name="callbackAction">Called when the command has been executed.</param>
		public abstract void GetDataEntryPrompts(Action<string[]> callbackAction);


		/// <summary>
		/// Sends a command to the communicator to set a data entry.
		/// </summary>
		/// <param name="prompt">The prompt to set.</param>
		/// <param name="entry">The entry to set under the given prompt.</param>
		/// <param name="callbackAction">Called when the command has been executed.</param>
		public abstract void SetDataEntry(
			string prompt, string entry, Action<bool> callbackAction);


		/// <summary>Sends a command to the communicator to set a TAG.</summary>
		/// <param name="tag">The Tag value between 1 and 1000.</param>
		/// <param name="callbackAction">Called when the command has been executed.</param>
		public abstract void SetTag(string tag, Action<bool> callbackAction);


		/// <summary>Sends a command to the communicator to take a scan.</summary>
		/// <param name="drillDownLevel">The drill down.</param>
		/// <param name="callbackAction">Called when the command has been executed.</param>
		/// <param name="device">The Katana device type to take the scan.</param>
		public abstract void TakeScan(
			DrillDown drillDownLevel, Action<Reading> callbackAction, Device device);


		/// <summary>
		/// Queries the unread readings on the katana for all the readings
		/// stored in its database.
		/// </summary>
		/// <param name="callbackAction">Called when the query is complete.</param>
		/// <param name="device">The Katana device to query the readings.</param>
		public abstract void QueryReadings(
			Action<IQueryReading[]> callbackAction, Device device);


		/// <summary>
		/// Queries all readings on the katana from the given start date time.
		/// </summary>
		/// <param name="startDateTime">The earliest time to query for readings.</param>
		/// <param name="callbackAction">Called when the query is complete.</param>
		/// <param name="device">The Katana device to query the readings.</param>
		public abstract void QueryReadings(DateTime startDateTime,
			Action<IQueryReading[]> callbackAction, Device device);


		/// <summary>Downloads a reading from the katana.</summary>
		/// <param name="queryReading">Queried reading to download.</param>
		/// <param name="callbackAction">Called when the reading has been downloaded.</param>
		public abstract void DownloadReading(
			IQueryReading queryReading, Action<Reading> callbackAction);


		/// <summary>Sends to the katana the command to start following the katana log.</summary>
		public abstract void StartFollowLog();


		/// <summary>Sends to the katana the command to stop following the katana log.</summary>
		public abstract void StopFollowLog();


		protected abstract string executeCommand(string command);


		protected abstract Stream getFile(string filename);


		protected virtual void onDisconnected(Connection connection) =>
			Disconnected?.Invoke(this, new ConnectedEventArgs(connection));


		/// <summary>
		/// Maps the file name behind the database symbolic link to a firmware version, throwing
		/// when the link cannot be read or the version is not handled.
		/// </summary>
		protected Version getSoftwareVersion() {
			string path = executeCommand(getCurrentDatabaseCommand);
			if (string.IsNullOrEmpty(path))
				throw new Exception(
					"Could not resolve the symbolic link to the current database.");

			// Takes the text after the first underscore and drops the last four characters, which
			// assumes a four-character extension; "starlight_1.5.3.db" would give "1.5.3" only if
			// the extension is four long. A path with no underscore starts at index zero.
			int databaseVersionStart = path.IndexOf('_') + 1;
			string databaseVersion =
				path.Substring(databaseVersionStart, path.Length - databaseVersionStart - 4);

			// Throws on text that is not a dotted version, so a changed file name surfaces as a
			// parse error instead of a wrong version.
			System.Version parsedVersion = System.Version.Parse(databaseVersion);

			if (parsedVersion.Major == 1 &&
				parsedVersion.Minor == 4) {
				return Version.V14;
			}

			// 1.5.0 and 1.5.1 count as V15; from 1.5.2 on, the check below selects V152.
			if (parsedVersion.Major == 1 &&
				parsedVersion.Minor == 5 &&
				parsedVersion.Build < 2) {
				return Version.V15;
			}

			// A 0.0.0 version whose revision's low 16 bits are 2407 is also treated as V15. Build
			// is -1 when only two parts are given, so such a version cannot match here.
			if (parsedVersion.Major == 0 &&
				parsedVersion.Minor == 0 &&
				parsedVersion.Build == 0 &&
				parsedVersion.MinorRevision == 2407) {
				return Version.V15;
			}

			// The checks run in order, and the first one that matches decides the version, so any
			// new range must not overlap an earlier check.
			if (parsedVersion.Major == 1 &&
				parsedVersion.Minor == 5 &&
				parsedVersion.Build >= 2) {
				return Version.V152;
			}

			if (parsedVersion.Major == 1 &&
				parsedVersion.Minor == 6) {
				return Version.V16;
			}

			if (parsedVersion.Major == 1 &&
				parsedVersion.Minor == 7) {
				return Version.V17;
			}

			if (parsedVersion.Major == 1 &&
				parsedVersion.Minor == 8) {
				return Version.V18;
			}

			throw new FirmwareVersionNotSupportedException(databaseVersion,
				"Katana verison " + databaseVersion + " not supported.");
		}


		/// <summary>
		/// Returns null on any failure instead of throwing, so callers must handle a missing image.
		/// </summary>
		protected Image downloadImage(string imageFileName) {
			string filepath = imageLocation + imageFileName;
			try {
				Stream stream = getFile(filepath);
				// Assumes the returned stream can seek and has a known length; a single Read call
				// fills the buffer, and its return value is not checked.
				stream.Seek(0, SeekOrigin.Begin);
				byte[] buffer = new byte[stream.Length];
				stream.Read(buffer, 0, (int)stream.Length);
				return new Image(buffer, ImageTransformation.NONE);
			} catch (Exception exception) {
				logger.Error(exception,
					"Exception when trying to download image from katana." +
					"Path was '" + (filepath ?? "NULL") + "'. Returning null.");
				return null;
			}
		}


		/// <summary>Raises the LogReceived event.</summary>
		/// <param name="logLine">The log line received.</param>
		protected void onLogReceived(string logLine) =>
			LogReceived?.Invoke(this, new LogReceivedEventArgs(logLine));


		/// <summary>
		/// Raises the battery status update event with new given arguments.
		/// </summary>
		/// <param name="batteryStatus">Battery status.</param>
		protected void onBatteryStatusUpdate(BatteryStatus batteryStatus) =>
			BatteryStatusUpdate?.Invoke(this, new BatteryStatusEventArgs(batteryStatus));


		/// <summary>
		/// Raises the TEC status update event with new given arguments.
		/// </summary>
		/// <param name="tecStatus">TEC status.</param>
		protected void onTecStatusUpdate(TecStatus tecStatus) =>
			TecStatusUpdate?.Invoke(this, new TecStatusEventArgs(tecStatus));


		/// <summary>
		/// Raises the filesystem status update event with new given arguments.
		/// </summary>
		/// <param name="fileSystemStatus">Filesystem status.</param>
		protected void onFilesystemStatusUpdate(FilesystemStatus fileSystemStatus) =>
			FilesystemStatusUpdate?.Invoke(this,
				new FilesystemStatusEventArgs(fileSystemStatus));
	}
}
