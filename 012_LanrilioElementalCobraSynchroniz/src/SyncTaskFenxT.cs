/*
 * Copies measurement readings from a FenXT device into the database and reports progress through
 * the base class events. The first constructor wires a communicator and a cancellation token whose
 * cancellation ends the task; getDevice then resolves the stored device record, and startDownload
 * runs a polling loop that exits only on cancellation. Each pass downloads measurement identities
 * newer than the device's last recorded sync, or all of them when that record is incomplete, and
 * loadAsync fetches, stores and reports each reading before saving the device's last-sync state.
 * The isEnded flag is shared by the loop, end and the abort path: while it is set, the loop keeps
 * calling communicator.Reload before polling again.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Database;
using Lanrilio.Elemental.Downloader;
using Lanrilio.Elemental.FenXT;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Elemental.Materials;
using Lanrilio.Extentions;
using NLog;
using NLog.Fluent;
using LogLevel = NLog.LogLevel;
using static Lanrilio.Elemental.Cobra.Common.Trial;

namespace Lanrilio.Elemental.Cobra.Synchronizer
{
    /// <summary>
    /// A synchronization task for a FenXT device that polls for new readings instead of downloading
    /// once and stopping.
    /// </summary>
    public class SyncTaskFenxT : SyncTask
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
        
        protected const int maxDownloadRetries = 5;
        protected const int recheckDelay = 5;
        /// <summary>
        /// Equals 10, and crashed passes it to Thread.Sleep, so it is a 10 ms step inside the
        /// five-second wait between repeated error reports.
        /// </summary>
        protected const int recheckSingleDelay = recheckDelay * 2;
        
        /// <summary>
        /// Null when the version-only constructor is used; canCommunicate is false in that case, so
        /// getDevice never touches it.
        /// </summary>
        protected Communicator communicator;
        protected Generalized.Device fenxTDevice;
        protected int lastRetry;
        protected ConcurrentStack<IQueryReading> queryReadings;
        /// <summary>
        /// Set only by end; the polling loop clears it again once communicator.Reload succeeds, so
        /// IsAborted can return to false.
        /// </summary>
        protected bool isEnded;
        /// <summary>
        /// Chooses the branch in getDevice: true only for the constructor that receives a
        /// communicator.
        /// </summary>
        protected bool canCommunicate;

        /// <summary>
        /// Cancelling the token, which abort does, runs endAndNotify, so the task ends and raises
        /// its end event without the polling loop having to notice first.
        /// </summary>
        public SyncTaskFenxT(IDatabase database, Communicator communicator, Connection connection, MaterialLibrary[] factoryMaterialLibraries, bool isRemoteConnected)
            : base(database, connection, factoryMaterialLibraries, isRemoteConnected)
        {
            canCommunicate = true;
            
            this.communicator = communicator;
            isEnded = false;
            
            cancellationTokenSource = new CancellationTokenSource();
            // The registered callback runs on the thread that calls Cancel, and it runs
            // immediately if the token is already cancelled.
            cancellationTokenSource.Token.Register( () => endAndNotify() );

            // A disconnect reports COMMUNICATION_ERROR through crashed but does not set isEnded.
            communicator.Disconnected += downloader_Disconnected;
        }
        
        /// <summary>
        /// Builds a task with no communicator or database; getDevice then reports
        /// FIRMWARE_VERSION_NOT_SUPPORTED and keeps reporting it while the connection lasts.
        /// </summary>
        public SyncTaskFenxT(Connection connection, string version, bool isRemoteConnected)
            : base(null, connection, null, isRemoteConnected)
        {
            canCommunicate = false;
            
            isEnded = false;
            
            cancellationTokenSource = new CancellationTokenSource();
            cancellationTokenSource.Token.Register( () => endAndNotify() );
        }

        public override bool IsAbortRequested
        {
            get
            {
                // Becomes true as soon as Cancel is called, before end has finished.
                return cancellationTokenSource.IsCancellationRequested;
            }
        }

        public override bool IsAborted
        {
            get
            {
                return isEnded;
            }
        }

        /// <summary>
        /// Fills Device from the communicator, then replaces it with the matching database record
        /// so later steps work with a stored device.
        /// </summary>
        protected override void getDevice()
        {
            logger.Trace("Starting to get the device info for a FenxT.");

            if (canCommunicate)
            {
                try
                {
                    if (!communicator.IsConnected)
                    {
                        logger.Error("No FenxT connection on " + (Connection.Interface ?? "NULL") + ".");
                        // Calls end directly, so the task ends without the onSynchronizationEnd
                        // event that endAndNotify would raise.
                        end();
                        
                        return;
                    }

                    logger.Error("Getting Generalized device info");
                    // A Device that is already set is kept; the device is asked only when none is
                    // present.
                    if (Device == null)
                        Device = communicator.Downloader.Device.GetGeneralizedDeviceInfo();
                    logger.Trace("FenXT Connected!" + Device?.DeviceTypeWithSerialNumber);
                    fenxTDevice = Device;

                    // Raised with the device as read from the communicator, before the database
                    // lookup below swaps in the stored record.
                    onDeviceReceived(true);
                    
                    var existingDevice = database.Get(Generalized.Condition.Devices.Where.SerialNumberIs(Device.SerialNumber)).GetAwaiter().GetResult().FirstOrDefault();
                    if (existingDevice == null)
                    {
                        // After storing, the record is read back by serial number so Device is the
                        // database's copy; the polling loop waits as long as Device.StorageId is
                        // null.
                        database.Store(Device).GetAwaiter().GetResult();
                        logger.Error("FenXT is new in Database!" + Device.DeviceTypeWithSerialNumber);
                        Device = database.Get(Generalized.Condition.Devices.Where.SerialNumberIs(Device.SerialNumber)).GetAwaiter().GetResult().First();
                    }
                    else
                    {
                        logger.Error("FenXT already in Database!" + Device.DeviceTypeWithSerialNumber);
                        Device = existingDevice;
                    }
                }
                catch (Exception exc)
                {
                    logger.Error(exc, "Could not open connection and get device information.");

                    // A dummy device keeps Device non-null for the code that runs after this
                    // error.
                    Device = createUnknwonDeviceDummy();
                    crashed(SynchronisationError.COMMUNICATION_ERROR);
                }
            }
            else
            {
                Device = createUnknwonDeviceDummy();
                // With keepConnected set, crashed does not return until the connection is lost or
                // the task is cancelled, so getDevice blocks here for that whole time.
                crashed(SynchronisationError.FIRMWARE_VERSION_NOT_SUPPORTED, true);

                return;
            }

        }

        protected override void startDownload() 
        {
            // This blocks the synchronous override until the polling loop exits, which it does
            // once the download is stopped or aborted.
            startDownloadAsync(cancellationTokenSource.Token).GetAwaiter().GetResult();
        }

        protected async Task startDownloadAsync(CancellationToken cancellationToken)
        {
            // Status changes to RUNNING only once a pass finds new identities.
            Status = SynchronisationStatus.STARTING;
            
            while (!cancellationToken.IsCancellationRequested)
            {
                try
                {
                    // While ended, Reload is tried every 5 s; the first success clears isEnded and
                    // polling resumes.
                    while (isEnded && !cancellationToken.IsCancellationRequested)
                    {
                        // Too tired to collect all exit cases from Communicator.
                        if (communicator.Reload()) isEnded = false;
                        Thread.Sleep(5 * 1000);
                    }
                        

                    checkUpdateDevice();
                    // Reports the current status and the counters of the last load at the start of
                    // each pass.
                    onSynchronizationUpdate(this.Status, new SynchronisationInfo(firstSyncReading, currentSyncReading, finalSyncReading));

                    bool ok = true;

                    // A device without a StorageId has no database record yet, so the pass is
                    // retried every second until one appears.
                    if (Device.StorageId == null)
                    {
                        logger.Error($"Device check: {Device.StorageId}, {Device.LastSyncTimeStamp}, {Device.SerialNumber}");
                        Thread.Sleep(1000);
                        continue;
                    }

                    IEnumerable<FenXTIdentity> identities;
                    // The start time is chosen as follows: a completed last sync with a known
                    // reading ID starts from that reading's timestamp (DateTime.MinValue if it has
                    // none); any other case passes DateTime.MinValue, which asks for every
                    // identity on the device.
                    if (Device.LastSyncCompleted)
                    {
                        if (Device.LastSyncReadingId != null)
                            identities = Try(() => communicator.Downloader.DownloadMeasurementIdentities(Device.LastSyncReadingTimeStamp ?? DateTime.MinValue), 1).Catch( ex => ok = false ).Value;
                        else
                        {
                            logger.Error("Device last reading not found!");
                            identities = Try(() => communicator.Downloader.DownloadMeasurementIdentities(DateTime.MinValue), 1).Catch( ex => ok = false ).Value;
                        }
                    }
                    else
                    {
                        logger.Error("Device last sync incomplete!");
                        identities = Try(() => communicator.Downloader.DownloadMeasurementIdentities(DateTime.MinValue), 1).Catch( ex => ok = false ).Value;
                    }

                    // If the identity download failed, poll again after 4 s, as when nothing is new,
                    // so a device that has gone away is not asked again without pause.
                    if (ok == false)
                    {
                        Thread.Sleep(4 * 1000);
                        continue;
                    }

                    // The count goes to waitForNewReadings.
                    var count = (short)identities.Count();
                    
                    // With nothing new, the pass sleeps 4 s and polls again without changing
                    // Status.
                    if (count == 0)
                    {
                        Thread.Sleep(4 * 1000);
                        continue; 
                    }

                    Status = SynchronisationStatus.RUNNING;
                    await loadAsync(identities);
                    
                    // Repeats the reconnect wait in case the task was ended while readings were
                    // being loaded.
                    while (isEnded && !cancellationToken.IsCancellationRequested)
                    {
                        // Too tired to collect all exit cases from Communicator.
                        if (communicator.Reload()) isEnded = false;
                        Thread.Sleep(5 * 1000);
                    }
                        
                    // Spaces successful passes 4 s apart.
                    waitForNewReadings(cancellationToken, count);
                }
                catch (Exception e)
                {
                    // Any exception in a pass is logged and Disconnected is called, and the next
                    // pass begins at once unless cancellation was requested.
                    logger.Error(e, "Problem inside startDownloadAsync loop.");
                    Disconnected();
                }
            }
        }

        /// <summary>
        /// Downloads, stores and reports each reading in order, then records the last-sync state on
        /// Device and, on full success, in the database.
        /// </summary>
        protected async Task loadAsync(IEnumerable<FenXTIdentity> ids)
        {
            logger.Trace("Download starting!");

            firstSyncReading = 0;
            currentSyncReading = firstSyncReading;
            finalSyncReading = ids.Count();
            // The "final" reading is the first one in enumeration order that carries
            // FENXT_MEASUREMENT_ID; later readings do not replace it, e.g. for A without the
            // entry, then B and C with it, B is kept.
            string finalReadingUuid = null;
            Generalized.Reading finalReading = null;
            // Starts as DateTime.MinValue, not null, so the later fallbacks apply only if it is
            // set from a null TimeStamp.
            DateTime? finalReadingTimestamp = default(DateTime);
            int fails = 0;

            // Check if it needs to continue, return if not.
            if (ids.None())
            {
                Status = SynchronisationStatus.COMPLETED;
                return;
            }

            foreach (var identity in ids)
            {
                logger.Trace("Downloading " + identity.Uuid + "!");
                try
                {
                    // GetReading is synchronous, so readings are fetched one by one.
                    var reading = communicator.Downloader.GetReading(identity);

                    if (finalReadingUuid == null && reading.Data.TryGetEntry(DataEntryId.FENXT_MEASUREMENT_ID, out DataEntry data))
                    {
                        finalReadingUuid = data.Value.ToString();
                        finalReadingTimestamp = reading.TimeStamp;
                        lastSyncReadingTimeStamp = reading.TimeStamp;
                        finalReading = reading;
                    }
                    
                    logger.Trace($"Received #{reading?.Number ?? -1}!");
                    
                    assignSelectedMaterial(ref reading);
                    logger.Trace($"Assigned Material for #{reading?.Number ?? -1}!");

                    // A reading that stays without a StorageId after storing is skipped: it is not
                    // counted, not reported, and not a failure.
                    await database.Store(reading);

                    // Continue with second step only when the current step was successful.
                    if (reading.StorageId == null) continue;

                    // Only stored readings advance the counter, so 10 identities with 2 left
                    // unstored report 8 of 10.
                    currentSyncReading++;
                    NewlySynchronisedReadings.Add(reading);

                    logger.Trace($"Stored #{reading?.Number ?? -1}!");

                    // Try to update Device last sync infomation.
                    Try(() =>
                    {
                        // Updates only the in-memory Device; a failure here is logged, and the
                        // reading is still reported below.
                        Device.SetLastSync(firstReading?.StorageId ?? 0, finalReading?.StorageId ?? 0,
                            firstReading?.TimeStamp ?? DateTime.MinValue,
                            finalReadingTimestamp ?? DateTime.MinValue);
                    }, 1).Catch(
                        exs => logger.Error(exs.First(), 
                            "Could not update device '" + (Device?.SerialNumber ?? "MISSING DEVICE") + "' last sync state for reading #" + (reading?.Number.ToString() ?? "NULL") + " -> " + (reading?.StorageId.ToString() ?? "UNSTORED") + " in DB.")
                    );
                    
                    logger.Trace($"Begin populating fexternal materials for reading #{reading?.Number ?? -1}!");

                    logger.Trace("Device Updated!");

                    // The final true argument matches the one passed to onDeviceReceived when a
                    // new device is stored.
                    onReadingReceived(reading, new SynchronisationInfo(firstSyncReading, currentSyncReading, finalSyncReading), true);
                }
                catch (Exception e)
                {
                    logger.Error(e, "Download Failed");
                    logger.Error(e.StackTrace);
                    // A failed reading is counted and the loop moves on to the next identity.
                    fails++;
                }
            }
            
            Status = SynchronisationStatus.COMPLETED;
            // Only exceptions make the run INCOMPLETE; readings left without a StorageId do not.
            if (fails > 0)
                Status = SynchronisationStatus.INCOMPLETE;

            // Raised before Device's data is updated and before the database write below.
            onSynchronizationEnd(new SynchronisationInfo(firstSyncReading, currentSyncReading, finalSyncReading));

            // Nasteveni posledniho uuid synchronizovaneho prvku do uuid posledni synchronizace přístroje.
            var lastReadingUuidInfo = Device.Data.FirstOrDefault(de => de.Id == DataEntryId.FENXT_READING_UUID_LAST);
            // Removing the old entry first leaves a single FENXT_READING_UUID_LAST entry; its
            // value is null if no reading carried a measurement ID.
            if (lastReadingUuidInfo != null)
                Device.Data.Remove(lastReadingUuidInfo);
            Device.Data.Add(new DataEntry(DataEntryId.FENXT_READING_UUID_LAST, finalReadingUuid, -1));
            
            logger.Error("Device sync completed!");
            // Only a complete run writes the sync state to the database; after an INCOMPLETE run
            // the stored state stays as it was before.
            if (Status == SynchronisationStatus.COMPLETED)
            {
                Try(() =>
                {
                    // Both the first and the final position are set to the final reading, so a
                    // completed run records a single point to resume from.
                    Device.SetLastSync(finalReading?.StorageId ?? 0, finalReading?.StorageId ?? 0,
                        finalReading?.TimeStamp ?? DateTime.MinValue,
                        finalReadingTimestamp ?? DateTime.Now);
                }, 1).Catch(exs => logger.Error(exs.First(),
                    "Could not update device '" + (Device?.SerialNumber ?? "MISSING DEVICE") +
                    "' last sync state in DB."));
                
                if (!await database.UpdateSync(Device))
                    logger.Error(string.Format("Could not update device sync after {0} from '{1}'.", null, SerialNumber ?? "NULL"));
            }
        }

        protected override void abort()
        {
            logger.Info("Abort requested for '" + (SerialNumber ?? "NULL") + "'");
            // Cancel runs endAndNotify at once through the callback registered in the constructor,
            // and the polling loop exits at its next check.
            cancellationTokenSource.Cancel();
        }

        /// <summary>
        /// Declared async void, so the caller cannot await it, and the device is checked against
        /// the license before any database work.
        /// </summary>
        protected async void gotDevice(Generalized.Device device)
        {
            if (isEnded)
            {
                logger.Trace("Got device info back from " + (device?.SerialNumber ?? "NULL") + ", but already ended, exiting.");
                return;
            }
            
            // A null device is reported as a communication error, while an ended task ignores the
            // callback entirely.
            if (device == null)
            {
                logger.Error("Error getting device.");
                crashed(SynchronisationError.COMMUNICATION_ERROR);
                
                return;
            }

            fenxTDevice = device;
            var receivedDevice = device.GetGeneralizedDeviceInfo();
            logger.Trace("Got device info back from " + (receivedDevice?.SerialNumber ?? "NULL") + ".");

            if (!checkLicense(device.GetGeneralizedDeviceInfo()))
            {
                Device = receivedDevice;
                logger.Error("Device not licensed.");
                crashed(SynchronisationError.NOT_LICENSED);

                return;
            }

            // The existence check has three outcomes: true updates the record, false stores a new
            // one, and null is treated as a database error.
            var exists = await database.Exists(receivedDevice);
            if (exists == true)
            {
                logger.Trace("Device " + (receivedDevice?.SerialNumber ?? "NULL") + " is already known. Updating info.");

                var devices = await database.Get(Generalized.Condition.Devices.Where.SerialNumberIs(receivedDevice.SerialNumber).DeviceIs(receivedDevice.DeviceType));
                Device = devices.FirstOrDefault();
                // The stored AdditionalData is copied into the received device so the update keeps
                // entries that only the database had.
                receivedDevice.AdditionalData.AddArray(Device.AdditionalData.ToArray());

                if (await database.Update(receivedDevice))
                {
                    // Read back after the update so Device is the database's copy, not the
                    // received object.
                    devices = await database.Get(Generalized.Condition.Devices.Where.SerialNumberIs(receivedDevice.SerialNumber).DeviceIs(receivedDevice.DeviceType));
                    Device = devices.FirstOrDefault();
                    
                    logger.Trace("Device " + (receivedDevice?.SerialNumber ?? "NULL") + " updated.");

                    if (Device == null)
                    {
                        logger.Error("Error getting updated device " + (receivedDevice?.SerialNumber ?? "NULL") + ".");
                        crashed(SynchronisationError.DATABASE_ERROR);
                        
                        return;
                    }
                    
                    // False marks a device that was already known; the new-device branch below
                    // passes true.
                    onDeviceReceived(false);
                }
                else
                {
                    logger.Error("Error updateing device " + (receivedDevice?.SerialNumber ?? "NULL") + ".");
                    crashed(SynchronisationError.DATABASE_ERROR);

                    return;
                }
            }
            else if (exists == false)
            {
                logger.Trace("Device " + (receivedDevice?.SerialNumber ?? "NULL") + " is new, adding to database.");
    
                await database.Store(receivedDevice);
                Device = receivedDevice;
                
                onDeviceReceived(true);
            }
            else
            {
                logger.Error("Error checking database for device.");
                crashed(SynchronisationError.DATABASE_ERROR);
            }
        }

        private void downloader_Disconnected(object sender, EventArgs e)
        {
            // Ignored once the task has ended, so disconnects raised during shutdown do not report
            // a second error.
            if (!isEnded)
            {
                logger.Info("Downloader of device '" + (SerialNumber ?? "NULL") + "' disConnected, ending.");
                crashed(SynchronisationError.COMMUNICATION_ERROR);
            }
        }

        /// <summary>
        /// The isEnded guard makes this run once per ended state, because end sets the flag.
        /// </summary>
        protected void endAndNotify()
        {
            if (!isEnded)
            {
                logger.Info("Synchronization of device '" + (SerialNumber ?? "NULL") + "' ended!");
            
                end();
                onSynchronizationEnd(new SynchronisationInfo(firstSyncReading, currentSyncReading, finalSyncReading));
            }
        }

        /// <summary>
        /// Pending queries are dropped and connections are closed before isEnded is set and onEnded
        /// is raised.
        /// </summary>
        private void end()
        {
            emptyQueryStack();
            closeConnections();
            Connected = false;
            isEnded = true;
            onEnded();
        }

        /// <summary>
        /// Without keepConnected the error is reported once; with it, the error is raised again
        /// every five seconds until the connection is gone or the task is cancelled, and then the
        /// task ends with notification.
        /// </summary>
        private void crashed(SynchronisationError error, bool keepConnected = false)
        {
            if (!isEnded)
            {
                if (keepConnected)
                {
                    var lastCheck = DateTime.UtcNow;
                    do
                    {
                        onSynchronizationError(error);
                        
                        lastCheck = DateTime.UtcNow;
                        // The five-second pause is spent in 10 ms sleeps.
                        while (DateTime.UtcNow - lastCheck < TimeSpan.FromSeconds(5))
                            Thread.Sleep(recheckSingleDelay);

                        if (Connection == null || !Connection.IsAvailable())
                        {
                            logger.Info("Connection on '" + (Connection?.Interface ?? "NULL") + "' to '" + (SerialNumber ?? "NULL") + "' lost.");
                            endAndNotify();
                            return;
                        }
                        
                    } while (!cancellationTokenSource.Token.IsCancellationRequested);
                    
                    // After cancellation the token callback has usually already ended the task, so
                    // this call does nothing then because of the isEnded guard.
                    endAndNotify();
                    return;
                }
                
                logger.Info($"Synchronization of device '{SerialNumber ?? "NULL"}' crashed! Error is '{error}'.");
                
                emptyQueryStack();
                
                // The device sync state is written only if some reading was synchronized.
                if (lastSyncReading > 0)
                {
                    if (database.UpdateSync(Device).GetAwaiter().GetResult() == false)
                        logger.Error($"Could not update device sync after {lastSyncReading} for '{SerialNumber ?? "NULL"}'.");
                }
                
                onSynchronizationError(error);
            }
        }

        private void emptyQueryStack()
        {
            // A null stack makes the comparison false, so the loop does not run; otherwise it pops
            // until the stack is empty.
            while (queryReadings?.TryPop(out IQueryReading dummy) == true)
            {
            }
        }
        
        protected void waitForNewReadings(CancellationToken cancellationToken, short numberOfReadings)
        {
            // A fixed 4 s pause between polling passes.
            Thread.Sleep(4 * 1000);
        }

        protected void closeConnections()
        {
        }
        
        private Generalized.Device createUnknwonDeviceDummy()
        {
            // A device with serial "?" and type UNKNOWN, so error paths still have a non-null
            // Device to report.
            return new Generalized.Device("?", DeviceType.UNKNOWN, new Generalized.Data.DataCollection<Generalized.Data.DataEntry, Generalized.Data.DataEntryId>(), null);
        }
        

    }
}
