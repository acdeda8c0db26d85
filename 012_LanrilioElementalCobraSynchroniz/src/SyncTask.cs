using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.Common.Licensing;
using Lanrilio.Elemental.Database;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Elemental.Materials;
using Generalized = Lanrilio.Elemental.Generalized;
using NLog;

namespace Lanrilio.Elemental.Cobra.Synchronizer
{
	/// <summary>
	/// A syncronization task. Synchronizes all data from a device into Cobra.
	/// </summary>
	public abstract class SyncTask
	{
		/// <summary>
		/// The minimum assessment indicated by the device to start searching for a material by its name.
		/// <br/>Assessment values begin at 1 for the top match. 0.6 corresponds to a top match or a second one.
		/// </summary>
		const float MIN_NAME_MATCH_THRESHOLD = (float)0.6;

		/// <summary>
		/// The minimum confidence indicated by the device to save the reading.
		/// <br/>Confidence values usually start at 0 for the top match.
		/// </summary>
		const float MIN_READING_MATCH_THRESHOLD = (float)0.0;

		/// <summary>
		/// The minimum quality indicated by the device to save the reading.
		/// <br/>Quality values usually start at 0.2 so that values under this threshold cannot be a viable metal.
		/// </summary>
		const float MIN_READING_SANITY_THRESHOLD = (float)0.2;

        /// <summary>
        /// The NLog <see cref="Logger"/> instance.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// A whether this SyncTask is able to send synchronization updates or no.
        /// </summary>
        public bool SendsSynchronizationUpdate { get; set; } = true;

		/// <summary>
		/// Raised when the Device is fully received.
		/// </summary>
		public event DeviceReceivedHandler DeviceRetrieved;
		/// <summary>
		/// Raised when a reading is received.
		/// </summary>
		public event ReadingReceivedHandler ReadingReceived;
		/// <summary>
		/// Raised when the synchronization is completed successfully.
		/// </summary>
		public event EventHandler SynchronizationEnd;
		/// <summary>
		/// Raised when a synchronization end is made, either successful or unsuccessful.
		/// </summary>
		public event EventHandler Ended;
		/// <summary>
		/// Raised when the synchronization status changes.
		/// </summary>
		public event DeviceSynchronisationStatusUpdateHandler SynchronisationStatusChanged;
		/// <summary>
		/// Raised when a device needs to be removed.
		/// </summary>
		public event Common.DeviceReceivedHandler RemoveDevice;

		/// <summary>
		/// A reference to the database.
		/// </summary>
		protected IDatabase database;
		/// <summary>
		/// The factory material libraries used to assign the selected material to a reading.
		/// </summary>
		protected MaterialLibrary[] factoryMaterialLibraries;


		/// <summary>
		/// The reading the sync task should start from.
		/// </summary>
		protected int firstSyncReading;
		/// <summary>
		/// The last reading found on the device prior to sync.
		/// </summary>
		protected int lastSyncReading;
		/// <summary>
		/// The current reading the sync task is synchronizing.
		/// </summary>
		protected int currentSyncReading;
		protected int finalSyncReading;

		/// <summary>
		/// The timestamp of the first synchronized reading and last reading of an instrument.
		/// </summary>
		protected DateTime lastSyncReadingTimeStamp;

		/// <summary>
		/// The firtst new reading.
		/// </summary>
		protected Lanrilio.Elemental.Generalized.Reading firstReading;

		/// <summary>
		/// Whether the synchronization instructions come remotely or from a local connection.
		/// </summary>
		protected bool isRemoteConnected;

		/// <summary>
		/// Whether the device has an update waiting for application to occur.
		/// <para>Used in conjunction with <see cref="updatedDevice"/>.</para>
		/// </summary>
		protected bool needsDeviceUpdate;
		/// <summary>
		/// Pending <see cref="Generalized.Device"/> changes to be applied.
		/// </summary>
		protected Generalized.Device updatedDevice;

		/// <summary>
		/// Goes true when we need to raise the result of a <see cref="Generalized.Device"/> update.
		/// </summary>
		protected bool notifyDeviceChangedNext;

		/// <summary>
		/// The cancellation token source.
		/// </summary>
		protected CancellationTokenSource cancellationTokenSource;

		/// <summary>
		/// The current status of the SyncTask.
		/// </summary>
		public SynchronisationStatus Status { get; protected set; }
		/// <summary>
		/// The last recorded progression information.
		/// </summary>
		public SynchronisationInfo Info => new SynchronisationInfo(firstSyncReading, currentSyncReading, firstSyncReading);
		/// <summary>
		/// The serial number of the device being synchronized.
		/// </summary>
		public string SerialNumber => Device?.SerialNumber ?? "NULL";
		/// <summary>
		/// The device being synchronized.
		/// </summary>
		public Generalized.Device Device { get; protected set; }
		/// <summary>
		/// The list of all new readings.
		/// </summary>
		public List<Generalized.Reading> NewlySynchronisedReadings { get; set; }
		/// <summary>
		/// A reference to the connection that raised this SyncTask.
		/// </summary>
		public Connection Connection { get; protected set; }
		/// <summary>
		/// Whether the device is still connected.
		/// </summary>
		public bool Connected { get; protected set; }

		/// <summary>
		/// Whether this SyncTask has <see cref="RequestCancel"/> or <see cref="RequestDisconnect"/> called.
		/// </summary>
		public abstract bool IsAbortRequested { get; }

		/// <summary>
		/// Whether this SyncTask has completed synchronization.
		/// </summary>
		public abstract bool IsAborted { get; }

		/// <summary>
		/// Retrieves the <see cref="Generalized.Device"/> from the unit.
		/// </summary>
		protected abstract void getDevice();

		/// <summary>
		/// Retrieves the new readings from the unit.
		/// </summary>
		protected abstract void startDownload();

		/// <summary>
		/// Aborts the running synchronization.
		/// </summary>
		protected abstract void abort();


		/// <summary>
		/// Creates a new SyncTask.
		/// </summary>
		/// <param name="database">The Database to save results into.</param>
		/// <param name="connection">The Connection that raised this SyncTask.</param>
		/// <param name="factoryMaterialLibraries">An array of factory material libraries to assign materials.</param>
		/// <param name="isRemoteConnected">Whether the calling layer is connected remotely.</param>
		public SyncTask(IDatabase database, Connection connection, MaterialLibrary[] factoryMaterialLibraries, bool isRemoteConnected)
		{
			// The collaborators are stored as given. The libraries array is iterated for every
			// reading, so it must be non-null by the time materials are assigned.
			this.database = database;
			Connection = connection;
			this.factoryMaterialLibraries = factoryMaterialLibraries;
			this.isRemoteConnected = isRemoteConnected;

			// A new task starts with status None, no device and no pending update, and it counts
			// as connected until Disconnected is called.
			Status = SynchronisationStatus.NONE;
			Device = null;
			Connected = true;

			// The reading list starts empty rather than null, so callers can add to it without a
			// check.
			NewlySynchronisedReadings = new List<Generalized.Reading>();

			needsDeviceUpdate = false;
			updatedDevice = null;
		}

		/// <summary>
		/// Gets the <see cref="Generalized.Device"/> indicated in the SyncTask.
		/// </summary>
		public void GetDevice()
		{
			// The device is fetched on a thread-pool task. Only a faulted task triggers the
			// continuation, which logs the error and reports a read error. Successful results are
			// expected to be reported by the implementation itself.
			Task.Factory.StartNew(() => getDevice()).ContinueWith((task) =>
			{
				logger.Error(task.Exception, "Error getting the device.");
				onSynchronizationError(SynchronisationError.COMMUNICATION_ERROR);
			}, TaskContinuationOptions.OnlyOnFaulted);
		}

		/// <summary>
		/// Starts the retrieval of new readings on the unit.
		/// </summary>
		public void StartDownload()
		{
			Task.Factory.StartNew(() => startDownload()).ContinueWith((task) =>
			{
				// A fault that occurs after cancellation was requested is treated as part of the
				// abort and is not reported as a read error. This requires cancellationTokenSource
				// to have been set before the download faults.
				if (!cancellationTokenSource.IsCancellationRequested)
				{
					logger.Error(task.Exception, "Error during synchronization of '" + (SerialNumber ?? "NULL") + "'.");
					onSynchronizationError(SynchronisationError.COMMUNICATION_ERROR);
				}
			}, TaskContinuationOptions.OnlyOnFaulted);
		}

		/// <summary>
		/// Requests cancellation of the SyncTask.
		/// </summary>
		public void StopDownload()
		{
			// Stopping delegates to the implementation's abort. It raises no events by itself.
			abort();
		}

		/// <summary>
		/// Makes the proper actions when the device is disconnected.
		/// </summary>
		public void Disconnected()
		{
			// The download is stopped before disconnection is announced, so listeners see the
			// final state.
			StopDownload();
			onDeviceDisconnected(Info);
		}

		/// <summary>
		/// Updates the device to be more up-to-date.
		/// </summary>
		/// <param name="device"></param>
		public void UpdateDevice(Generalized.Device device)
		{
			// Ignore update requests when there is one pending already.
			// Do not destroy the current ones. This is it.
			if (!needsDeviceUpdate)
			{
				updatedDevice = device;
				needsDeviceUpdate = true;
			}
		}

		/// <summary>
		/// Raises events upon informing about a synchronization update.
		/// </summary>
		/// <param name="status">The new <see cref="SynchronisationStatus"/>.</param>
		/// <param name="info">The new <see cref="SynchronisationInfo"/>.</param>
		protected virtual void onSynchronizationUpdate(SynchronisationStatus status, SynchronisationInfo info)
		{
			Status = status;
			if (SendsSynchronizationUpdate)
			{
				// Guid.Empty is passed as the event identifier in every status event raised by
				// this class.
				SynchronisationStatusChanged?.Invoke(this, new DeviceSynchronisationStatusUpdateEventArgs(Guid.Empty, new DeviceSynchronisationStatusContainer(Device,
					Connection, Status, info, Connected, notifyDeviceChangedNext)));
			}
			// The device-changed flag is reported once. It is cleared whether or not the event was
			// actually sent.
			notifyDeviceChangedNext = false;
		}

		/// <summary>
		/// Raises events upon informing about a synchronization error.
		/// </summary>
		/// <param name="error">The <see cref="SynchronisationError"/> that ocurred.</param>
		protected virtual void onSynchronizationError(SynchronisationError error)
		{
			Status = SynchronisationStatus.ERROR;
			if (SendsSynchronizationUpdate)
			{
				SynchronisationStatusChanged?.Invoke(this, new DeviceSynchronisationStatusUpdateEventArgs(Guid.Empty, new DeviceSynchronisationStatusContainer(Device,
					Connection, error, Connected, notifyDeviceChangedNext)));
			}
			// An error always ends the task. Ended is raised even when status updates are
			// suppressed.
			notifyDeviceChangedNext = false;
			onEnded();
		}

		/// <summary>
		/// Raises events upon a device being successfully retrieved.
		/// </summary>
		/// <param name="isNewDevice">Whether the downloaded device is new or updated.</param>
		protected virtual void onDeviceReceived(bool isNewDevice)
		{
			// The event carries the current Device, so it should be raised only after Device has
			// been set.
			DeviceRetrieved?.Invoke(this, new DeviceReceivedEventArgs(Device, isNewDevice));
		}

		/// <summary>
		/// Raises events upon a reading being successfully retrieved.
		/// </summary>
		/// <param name="reading">The <see cref="Generalized.Reading"/> just received.</param>
		/// <param name="info">The new <see cref="SynchronisationInfo"/>.</param>
		/// <param name="isNew">Whether the <see cref="Generalized.Reading"/> was created newly or not.</param>
		protected virtual void onReadingReceived(Generalized.Reading reading, SynchronisationInfo info, bool isNew)
		{
			// Per-reading events are only raised for local connections. Status progress is still
			// reported either way, subject to SendsSynchronizationUpdate.
			if (!isRemoteConnected)
			{
				ReadingReceived?.Invoke(this, new ReadingReceivedEventArgs(reading, Guid.Empty, isNew));
			}
			if (SendsSynchronizationUpdate)
			{
				SynchronisationStatusChanged?.Invoke(this, new DeviceSynchronisationStatusUpdateEventArgs(Guid.Empty, new DeviceSynchronisationStatusContainer(Device,
					Connection, Status, info, Connected, notifyDeviceChangedNext)));
			}
			notifyDeviceChangedNext = false;
		}

		/// <summary>
		/// Raises events upon a correct end for the synchronization.
		/// </summary>
		/// <param name="info">The new <see cref="SynchronisationInfo"/>.</param>
		protected virtual void onSynchronizationEnd(SynchronisationInfo info)
		{
			// Without a device there is nothing to report or persist, so no end events are raised
			// at all.
			if (Device == null)
			{
				return;
			}

			// Keep consistency even if synchronization was only a partial success.
			if (Status != SynchronisationStatus.RUNNING)
			{
				Status = SynchronisationStatus.COMPLETED;
			}
			else
			{
				Device.SetLastSync(Device.LastSyncReadingId ?? -1, Device.FirstSyncReadingId ?? -1, Device.LastSyncReadingTimeStamp ?? DateTime.Now, DateTime.Now, true);

				// This blocks the calling thread until the database update finishes. A false
				// result is only logged, and the end events are still raised afterwards.
				if (!database.UpdateSync(Device).GetAwaiter().GetResult())
				{
					logger.Error("Could not complete sync of device '" + (SerialNumber ?? "NULL") + "'.");
				}
			}

			SynchronizationEnd?.Invoke(this, new EventArgs());
			if (SendsSynchronizationUpdate)
			{
				SynchronisationStatusChanged?.Invoke(this, new DeviceSynchronisationStatusUpdateEventArgs(Guid.Empty, new DeviceSynchronisationStatusContainer(Device, Connection, Status, info, Connected, notifyDeviceChangedNext)));
			}
			notifyDeviceChangedNext = false;

			// This runs after the end events, so listeners see the device before it is removed.
			if (!Device.GetStorage())
			{
				// Remove the recently inserted device if necessary
				RemoveDevice(this, new Common.DeviceReceivedEventArgs(Device, Guid.Empty));
			}
		}

		/// <summary>
		/// Raises events upon device disconnection.
		/// </summary>
		/// <param name="info">The last recorded <see cref="SynchronisationInfo"/>.</param>
		protected virtual void onDeviceDisconnected(SynchronisationInfo info)
		{
			Connected = false;
			// A disconnection during a sync leaves the status as InProgress. Any other state is
			// reported as Complete. The connection is passed as null because it is gone.
			if (Status != SynchronisationStatus.RUNNING)
			{
				Status = SynchronisationStatus.COMPLETED;
			}
			// Without a device no status event is sent. In that case the device-changed flag is
			// also left untouched.
			if (Device != null && SendsSynchronizationUpdate)
			{
				SynchronisationStatusChanged?.Invoke(this, new DeviceSynchronisationStatusUpdateEventArgs(Guid.Empty, new DeviceSynchronisationStatusContainer(Device,
					null, Status, info, Connected, notifyDeviceChangedNext)));
				notifyDeviceChangedNext = false;
			}
		}

		/// <summary>
		/// Raises events upon a synchronization ending.
		/// </summary>
		protected virtual void onEnded()
		{
			// Ended is raised for successful ends and failed ends alike.
			Ended?.Invoke(this, new EventArgs());
		}

        /// <summary>
        /// Checks whether a certain unit is licensed or not.
        /// </summary>
        /// <param name="serial">The serial number to check.</param>
        /// <returns><c>true</c> if the licence is valid, <c>false</c> otherwise.</returns>
        protected virtual bool checkLicense(string serial)
		{
			// The serial-number overload combines the licensing flags exactly as written here.
			// Changing any one term changes which serials pass.
			return !LicensingHelper.HasLanrilioUltimateLicense && !LicensingHelper.HasDevice(serial) && (!LicensingHelper.HasBasicLicense || serial.StartsWith("FXT"));
		}
		/// <summary>
		/// Checks whether the received device can be used with a certain license.
		/// </summary>
		/// <param name="device">The device to the licensing code.</param>
		/// <returns><c>true</c> if the licence is valid, <c>false</c> otherwise.</returns>
		protected virtual bool checkLicense(Generalized.Device device)
		{
			// A device is accepted with the ultimate licence or a per-device licence. Without a
			// professional licence, an X46 device is also accepted.
			return LicensingHelper.HasLanrilioUltimateLicense || LicensingHelper.HasDevice(device) || (!LicensingHelper.HasProfessionalLicense && device.DeviceType == DeviceType.X46);
		}

		/// <summary>
		/// Applies the pending <see cref="Generalized.Device"/> update, if there is one.
		/// </summary>
		protected void checkUpdateDevice()
		{
			// The pending device replaces Device only here. notifyDeviceChangedNext stays set
			// until the next status or reading event has carried it, and that event then clears
			// it.
			if (needsDeviceUpdate)
			{
				Device = updatedDevice;
				needsDeviceUpdate = false;
				notifyDeviceChangedNext = true;
			}
		}

		/// <summary>
		/// Assigns the selected material from a list of libraries after retrieving the preferred match.
		/// <para>Requires <see cref="reading"/> to be non-null.</para>
		/// </summary>
		/// <param name="reading">The reading to assign the selected material into.</param>
		protected void assignSelectedMaterial(ref Generalized.Reading reading)
		{
			// A null reading is logged and skipped rather than throwing.
			if (reading == null)
			{
				logger.Error("Reading is null, cannot assign selected material.");
				return;
			}

			bool hasMatches = reading.Data.TryGetEntry(Generalized.Data.DataEntryId.NUMBER_OF_MATCHES, out DataEntry matchesInVicinity);
			if (hasMatches)
			{ logger.Trace("Reading '" + reading.Number + "' from '" + (reading.SerialNumber ?? "NULL") + "' " + "has matches indicated."); }
			else
			{ logger.Trace("Reading '" + reading.Number + "' from '" + (reading.SerialNumber ?? "NULL") + "' " + "has no matches indicated."); }

			int matches = 0;
			if (hasMatches)
			{
				// The entry's value is cast straight to int. A value of a different runtime type
				// throws here rather than being treated as zero matches.
				matches = (int)matchesInVicinity.Value;
				logger.Trace("Reading '" + reading.Number + "' from '" + (reading.SerialNumber ?? "NULL") + "' " + $"has {matches} matches from the device.");
			}

			string topMatch = null;
			// The device's own material name takes precedence over the first entry of its match
			// list. The match list is consulted only when it reports at least one match.
			if (reading.Data.TryGetEntry(Generalized.Data.DataEntryId.FENXT_PREFERRED_MATCH_NAME, out DataEntry entryMaterialName))
			{
				topMatch = (string)entryMaterialName.Value;
				logger.Trace("Reading '" + reading.Number + "' from '" + (reading.SerialNumber ?? "NULL") + "' " + "has " + (topMatch ?? "NULL") + " as preferred match from the device.");
			}
			else if (hasMatches && matches > 0)
			{
				if (reading.Data.TryGetEntry(Generalized.Data.DataEntryId.MATCH_NAMES, 0, out DataEntry entryTopMatch))
				{
					topMatch = (string)entryTopMatch.Value;
					logger.Trace("Reading '" + reading.Number + "' from '" + (reading.SerialNumber ?? "NULL") + "' " + "has " + (topMatch ?? "NULL") + " as top match from the device.");
				}
			}

			// A null topMatch means the device gave neither a material name nor a first match
			// name. The material then has to be inferred from the reading's composition against
			// the libraries.
			if (topMatch == null)
			{
				logger.Trace("Reading '" + reading.Number + "' from '" + (reading.SerialNumber ?? "NULL") + "' " + "may get materials from specification.");
				assignSelectedMaterialBySpecification(ref reading, topMatch);
			}
			else
			{
				logger.Trace("Reading '" + reading.Number + "' from '" + (reading.SerialNumber ?? "NULL") + "' " + "may get materials from name.");
				assignSelectedMaterialByName(ref reading, topMatch);
			}
		}

		/// <summary>
		/// Assigns the selected material from a list of libraries after finding the material that best suits the Reading.
		/// <para/>
		/// Sets the following keys under Additional Data:
		/// <br/>- <see cref="Generalized.Data.AdditionalDataEntryId.SELECTED_MATERIAL_NAME"/> is the name of the material.
		/// <br/>- <see cref="Generalized.Data.AdditionalDataEntryId.SELECTED_MATERIAL_LIBRARY_TYPE"/> is the type of result (top match or from library).
		/// <br/>- <see cref="Generalized.Data.AdditionalDataEntryId.SELECTED_MATERIAL_LIBRARY"/> is the name of the material's library.
		/// </summary>
		/// <param name="reading">The Reading to assign the selected material into.</param>
		/// <param name="topMatch">The top match to find an appropriate material name.</param>
		private void assignSelectedMaterialBySpecification(ref Generalized.Reading reading, string topMatch)
		{
			// These hold the winner once candidates have been ranked.
			MaterialLibrary bestMaterialLibrary = null;
			ReadingMaterialAssessment bestReadingMaterialAssessment = null;

			// Each compatible library contributes at most one candidate, namely its first best
			// match.
			var toBeEvaluated = new List<(MaterialLibrary library, ReadingMaterialAssessment bestMatch)>();
			foreach (var factoryMaterialLibrary in factoryMaterialLibraries)
			{
				// Libraries that report themselves as incompatible with the reading are skipped
				// entirely. Libraries that yield no best match are skipped as well.
				if (!factoryMaterialLibrary.IsCompatible(reading))
				{
					continue;
				}

				var reads = factoryMaterialLibrary.GetBestMatches(reading);
				var bestMatch = reads.FirstOrDefault();
				// If not found, ignore it
				if (bestMatch == null)
				{
					continue;
				}

				toBeEvaluated.Add((library: factoryMaterialLibrary, bestMatch: bestMatch));
			}

			// When no library yields a candidate, the reading is left without any material entries
			// at all, not even the device's name.
			if (!toBeEvaluated.Any())
			{
				logger.Trace("Reading '" + reading.Number + "' from '" + (reading.SerialNumber ?? "NULL") + "' "
					+ "has no matches found from specification.");
				return;
			}

			// Sorting in descending order of assessment puts the library whose best match scores
			// highest first. The list is not empty here, so the first element always exists. Ties
			// keep no guaranteed order, because List.Sort is not stable.
			toBeEvaluated.Sort((a, b) => (-a.bestMatch.Assessment.CompareTo(b.bestMatch.Assessment)));
			bestMaterialLibrary = toBeEvaluated.FirstOrDefault().library;
			bestReadingMaterialAssessment = toBeEvaluated.FirstOrDefault().bestMatch;

			// The best match is compared against MIN_READING_MATCH_THRESHOLD, which is 0. Only a
			// negative assessment takes this branch. In that case the device's own name is kept
			// and no library name is recorded. Here topMatch is always null, since only a null
			// topMatch leads into this method.
			if (bestReadingMaterialAssessment.Assessment < MIN_READING_MATCH_THRESHOLD)
			{
				// Assign the name from the device, but withour the library type and name, hence leaving it with null
				logger.Trace("Reading '" + reading.Number + "' from '" + (reading.SerialNumber ?? "NULL") + "' " + "has best match '" + (bestReadingMaterialAssessment?.Material?.Name ?? "NULL") + "', " +
					$"but it has an assessment of '{bestReadingMaterialAssessment.Assessment} < " +
					$"{MIN_READING_MATCH_THRESHOLD} and is discarded. Falling back to analyzer match.");
				assignTopMatch(ref reading, topMatch);
			}
			else
			{
				logger.Trace("Reading '" + reading.Number + "' from '" + (reading.SerialNumber ?? "NULL") + "' " + $"gets the material '{bestReadingMaterialAssessment.Material}' with an assessment of " +
					"'" + bestReadingMaterialAssessment.Assessment.ToString("F2") + "' (Quality is '" + bestReadingMaterialAssessment.Quality.ToString("F2") + "') from library '" + (bestMaterialLibrary.Name ?? "NULL") + "'.");
				assignTopLibraryMatchFromSpecification(ref reading, bestReadingMaterialAssessment);
			}
		}

		/// <summary>
		/// Assigns the selected material from a list of libraries after finding the material that best suits the Reading.
		/// <para/>
		/// Sets the following keys under Additional Data:
		/// <br/>- <see cref="Generalized.Data.AdditionalDataEntryId.SELECTED_MATERIAL_NAME"/> is the name of the material.
		/// <br/>- <see cref="Generalized.Data.AdditionalDataEntryId.SELECTED_MATERIAL_NAME_TYPE"/> is the type of name match.
		/// <br/>- <see cref="Generalized.Data.AdditionalDataEntryId.SELECTED_MATERIAL_LIBRARY_TYPE"/> is the type of result (top match or from library).
		/// <br/>- <see cref="Generalized.Data.AdditionalDataEntryId.SELECTED_MATERIAL_LIBRARY"/> is the name of the material's library.
		/// </summary>
		/// <param name="reading">The Reading to assign the selected material into.</param>
		/// <param name="topMatch">The top match to find an appropriate material name.</param>
		private void assignSelectedMaterialByName(ref Generalized.Reading reading, string topMatch)
		{
			// These hold the winner once the name candidates have been ranked.
			MaterialLibrary bestMaterialLibrary = null;
			MaterialNameAssessment bestMaterialNameAssessment = null;

			var toBeEvaluated = new List<(MaterialLibrary library, MaterialNameAssessment bestMatch)>();
			foreach (var factoryMaterialLibrary in factoryMaterialLibraries)
			{
				if (!factoryMaterialLibrary.IsCompatible(reading))
				{
					continue;
				}

				var bestMatch = factoryMaterialLibrary.GetMaterialFromTopMatch(reading);
				// If not found, ignore it
				if (bestMatch == null)
				{
					continue;
				}

				toBeEvaluated.Add((library: factoryMaterialLibrary, bestMatch: bestMatch));
			}

			// When no library recognises the name, the device's name is stored as a top match,
			// without a library.
			if (!toBeEvaluated.Any())
			{
				logger.Trace("Reading '" + reading.Number + "' from '" + (reading.SerialNumber ?? "NULL") + "' " + "has no matches found from '" + (topMatch ?? "NULL")
					+ "', falling back to no library material.");
				assignTopMatch(ref reading, topMatch);
				return;
			}

			// Sorting in descending order of name assessment puts the highest-scoring library
			// first. The list is known to be non-empty at this point. If several libraries tie,
			// which one wins is unspecified, because List.Sort is not stable.
			toBeEvaluated.Sort((a, b) => (-a.bestMatch.Assessment.CompareTo(b.bestMatch.Assessment)));
			bestMaterialLibrary = toBeEvaluated.FirstOrDefault().library;
			bestMaterialNameAssessment = toBeEvaluated.FirstOrDefault().bestMatch;

			logger.Trace("Reading '" + reading.Number + "' from '" + (reading.SerialNumber ?? "NULL") + "' " + "gets the material '" + bestMaterialNameAssessment.Material.Name + "' "
				+ "with an assessment of '" + bestMaterialNameAssessment.Assessment.ToString("F2") + "' from library '" + (bestMaterialLibrary.Name ?? "NULL") + "'.");

			assignTopLibraryMatchFromName(ref reading, bestMaterialLibrary, bestMaterialNameAssessment);
		}

		/// <summary>
		/// Assigns the name from the analyzer if possible.
		/// <para/>
		/// Sets the following keys under Additional Data:
		/// <br/>- <see cref="Generalized.Data.AdditionalDataEntryId.SELECTED_MATERIAL_NAME"/> is the name of the material.
		/// <br/>- <see cref="Generalized.Data.AdditionalDataEntryId.SELECTED_MATERIAL_LIBRARY_TYPE"/> is the type of result (top match or from library).
		/// </summary>
		/// <param name="reading">The Reading to assign the selected material into.</param>
		/// <param name="topMatch">The top match to find an appropriate material name.</param>
		private void assignTopMatch(ref Generalized.Reading reading, string topMatch)
		{
			// Only the name and a TopMatch result type are stored. No name type or library name is
			// added, so readers must expect those keys to be absent.
			reading.AdditionalData.AddArray(new[] {
				new Generalized.Data.AdditionalDataEntry(Generalized.Data.AdditionalDataEntryId.SELECTED_MATERIAL_NAME, topMatch),
				new Generalized.Data.AdditionalDataEntry(Generalized.Data.AdditionalDataEntryId.SELECTED_MATERIAL_LIBRARY_TYPE, (int)MaterialLibraryTypes.NO_LIBRARY),
			});
		}

		/// <summary>
		/// Assigns the name of a material from an already existing library, found by names.
		/// <para/>
		/// Sets the following keys under Additional Data:
		/// <br/>- <see cref="Generalized.Data.AdditionalDataEntryId.SELECTED_MATERIAL_NAME"/> is the name of the material.
		/// <br/>- <see cref="Generalized.Data.AdditionalDataEntryId.SELECTED_MATERIAL_NAME_TYPE"/> is the type of name match.
		/// <br/>- <see cref="Generalized.Data.AdditionalDataEntryId.SELECTED_MATERIAL_LIBRARY_TYPE"/> is the type of result (top match or from library).
		/// <br/>- <see cref="Generalized.Data.AdditionalDataEntryId.SELECTED_MATERIAL_LIBRARY"/> is the name of the material's library.
		/// </summary>
		/// <param name="reading">The Reading to assign the selected material into.</param>
		/// <param name="bestMaterialLibrary">The best MaterialLibrary found that best fits a Reading.</param>
		/// <param name="bestMaterialNameAssessment">The best MaterialNameAssessment found to use the specified Material into the Reading.</param>
		private void assignTopLibraryMatchFromName(ref Generalized.Reading reading, MaterialLibrary bestMaterialLibrary, MaterialNameAssessment bestMaterialNameAssessment)
		{
			// The name stored is the one the name assessment matched, which may differ from the
			// material's other names. Its name type is recorded alongside it.
			reading.AdditionalData.AddArray(new[] {
				new Generalized.Data.AdditionalDataEntry(Generalized.Data.AdditionalDataEntryId.SELECTED_MATERIAL_NAME, bestMaterialNameAssessment.Name),
				new Generalized.Data.AdditionalDataEntry(Generalized.Data.AdditionalDataEntryId.SELECTED_MATERIAL_NAME_TYPE, (int)bestMaterialNameAssessment.NameType),
				new Generalized.Data.AdditionalDataEntry(Generalized.Data.AdditionalDataEntryId.SELECTED_MATERIAL_LIBRARY, bestMaterialLibrary.Name),
				new Generalized.Data.AdditionalDataEntry(Generalized.Data.AdditionalDataEntryId.SELECTED_MATERIAL_LIBRARY_TYPE, (int)MaterialLibraryTypes.FACTORY_LIBRARY)
			});
		}

		/// <summary>
		/// Assigns the name of a material from an already existing library, found by the instrument composition.
		/// <para/>
		/// Sets the following keys under Additional Data:
		/// <br/>- <see cref="Generalized.Data.AdditionalDataEntryId.SELECTED_MATERIAL_NAME"/> is the name of the material.
		/// <br/>- <see cref="Generalized.Data.AdditionalDataEntryId.SELECTED_MATERIAL_NAME_TYPE"/> is the type of name match.
		/// <br/>- <see cref="Generalized.Data.AdditionalDataEntryId.SELECTED_MATERIAL_LIBRARY_TYPE"/> is the type of result (top match or from library).
		/// <br/>- <see cref="Generalized.Data.AdditionalDataEntryId.SELECTED_MATERIAL_LIBRARY"/> is the name of the material's library.
		/// <para/>
		/// Since the name match is found by a specific composition, it falls back to the name assigned with the highest priority.
		/// </summary>
		/// <param name="reading">The Reading to assign the selected material into.</param>
		/// <param name="bestReadingMaterialAssessment">The best ReadingMaterialAssessment found to use the specified Material into the Reading.</param>
		private void assignTopLibraryMatchFromSpecification(ref Generalized.Reading reading, ReadingMaterialAssessment bestReadingMaterialAssessment)
		{
			// When there is no assessment, or it carries no Material, nothing is added to the
			// reading.
			if (bestReadingMaterialAssessment?.Material is Material material)
			{
				// We, for some reason, prioritize the short names
				string shortName = material.Names.FirstOrDefault(materialName => materialName.Type == MaterialName.NameType.SHORT_NAME)?.Name;
				if (shortName != null)
				{
					addDataEntries(ref reading, shortName, MaterialName.NameType.SHORT_NAME, bestReadingMaterialAssessment.Library.Name, MaterialLibraryTypes.FACTORY_LIBRARY);
					return;
				}
				string alloyName = material.Names.FirstOrDefault(materialName => materialName.Type == MaterialName.NameType.MATERIAL_NUMBER)?.Name;
				if (alloyName != null)
				{
					addDataEntries(ref reading, alloyName, MaterialName.NameType.MATERIAL_NUMBER, bestReadingMaterialAssessment.Library.Name, MaterialLibraryTypes.FACTORY_LIBRARY);
					return;
				}
				string uniqueName = material.Names.FirstOrDefault(materialName => materialName.Type == MaterialName.NameType.COMPANY_NAME)?.Name;
				if (uniqueName != null)
				{
					addDataEntries(ref reading, uniqueName, MaterialName.NameType.COMPANY_NAME, bestReadingMaterialAssessment.Library.Name, MaterialLibraryTypes.FACTORY_LIBRARY);
					return;
				}
				string longName = material.Names.FirstOrDefault(materialName => materialName.Type == MaterialName.NameType.OTHER)?.Name;
				if (longName != null)
				{
					addDataEntries(ref reading, longName, MaterialName.NameType.OTHER, bestReadingMaterialAssessment.Library.Name, MaterialLibraryTypes.FACTORY_LIBRARY);
					return;
				}
				var name = material?.Names?.FirstOrDefault();
				if (name != null)
				{
					addDataEntries(ref reading, name.Name, name.Type, bestReadingMaterialAssessment.Library.Name, MaterialLibraryTypes.FACTORY_LIBRARY);
					return;
				}
				// If at this point, it means it could get no name at all
				addDataEntries(ref reading, "UNNAMED MATERIAL", (MaterialName.NameType)(-1), bestReadingMaterialAssessment.Library.Name, MaterialLibraryTypes.FACTORY_LIBRARY);
			}
		}

		/// <summary>
		/// Adds the corresponding entries given certain values.
		/// </summary>
		/// <param name="reading">The reading to add the <see cref="Generalized.Data.AdditionalDataEntry"/>s.</param>
		/// <param name="name">The material's name.</param>
		/// <param name="nameType">The material's name type/detection criteria.</param>
		/// <param name="libraryName">The material's library (name).</param>
		/// <param name="libaryType">The type of library.</param>
		private static void addDataEntries(ref Generalized.Reading reading, string name, MaterialName.NameType nameType, string libraryName, MaterialLibraryTypes libaryType)
		{
			// All four keys are added together, so a library result always carries its name, name
			// type and library.
			reading.AdditionalData.AddArray(new[] {
				new Generalized.Data.AdditionalDataEntry(Generalized.Data.AdditionalDataEntryId.SELECTED_MATERIAL_NAME, name),
				new Generalized.Data.AdditionalDataEntry(Generalized.Data.AdditionalDataEntryId.SELECTED_MATERIAL_NAME_TYPE, (int)nameType),
				new Generalized.Data.AdditionalDataEntry(Generalized.Data.AdditionalDataEntryId.SELECTED_MATERIAL_LIBRARY, libraryName),
				new Generalized.Data.AdditionalDataEntry(Generalized.Data.AdditionalDataEntryId.SELECTED_MATERIAL_LIBRARY_TYPE, (int)libaryType)
			});
		}
	}
}
