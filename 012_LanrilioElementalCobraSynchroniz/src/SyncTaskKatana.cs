/*
 * Runs one synchronisation of a Katana device through a Downloader: it opens the communicator,
 * fetches device info and reconciles it with the database, queries readings, and downloads and
 * stores each one the database lacks. Control moves through callbacks: getDevice hands gotDevice
 * to the downloader, startDownload hands gotQueryReadings, and each reading goes through
 * downloadReadingAsync, gotReading and afterStore before startNextOrFinish pops the next one from
 * the shared queryReadings stack. When the stack runs dry, the task polls the device every five
 * seconds for newer readings and feeds any batch back into gotQueryReadings. The isEnded flag and
 * the cancellation token are checked at each callback, so late results after an end or abort are
 * dropped. startDownload needs katanaDevice, which only gotDevice sets, so gotDevice must succeed
 * first.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Lanrilio.Elemental.Cobra.Common;
using static Lanrilio.Elemental.Cobra.Common.Trial;
using Lanrilio.Elemental.Database;
using Lanrilio.Elemental.Downloader;
using Lanrilio.Elemental.Downloader.Katana;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Elemental.Katana;
using Lanrilio.Elemental.Materials;
using Lanrilio.Extentions;
using NLog;
using KatanaDevice = Lanrilio.Elemental.Katana.Device;

namespace Lanrilio.Elemental.Cobra.Synchronizer
{
    /// <summary>
    /// Per-device sync task whose state lives in instance fields shared across downloader
    /// callbacks, so one instance serves one synchronisation run.
    /// </summary>
    public class SyncTaskKatana : SyncTask
    {
        /// <summary>
        /// Retry limit for a download that returns no data or a mismatched number; with lastRetry
        /// counting from 0, a reading gets up to 5 retries (6 attempts) before it is skipped.
        /// </summary>
        protected const Int32 maxDownloadRetries = 5;
        protected const Int32 recheckDelay = 5;
        /// <summary>
        /// Milliseconds slept per step in the five-second wait loops of startNextOrFinish and
        /// crashed.
        /// </summary>
        protected const Int32 recheckSingleDelay = 10;

        protected Downloader.Katana.Downloader downloader;
        /// <summary>
        /// Set only by gotDevice; startDownload throws while it is null, and polling reuses it for
        /// later queries.
        /// </summary>
        protected KatanaDevice katanaDevice;
        /// <summary>
        /// Retries already used for the current reading; reset to 0 whenever the task moves to the
        /// next reading.
        /// </summary>
        protected Int32 lastRetry;
        /// <summary>
        /// Pending readings; created in startDownload and filled by gotQueryReadings, so it is null
        /// before the first download and emptyQueryStack allows for that.
        /// </summary>
        protected ConcurrentStack<IQueryReading> queryReadings;

        /// <summary>
        /// Set only in end(); every callback checks it first so work arriving after the end is
        /// ignored.
        /// </summary>
        protected Boolean isEnded;
        /// <summary>
        /// True only with the downloader constructor; false sends getDevice straight to the
        /// unsupported-firmware error path.
        /// </summary>
        protected Boolean canCommunicate;

        /// <summary>
        /// Registers endAndNotify on the token, so abort()'s Cancel ends the task and raises the
        /// end event, and subscribes to the downloader's disconnect event.
        /// </summary>
        public SyncTaskKatana(IDatabase database, Downloader.Katana.Downloader downloader, Connection connection, MaterialLibrary[] factoryMaterialLibraries, Boolean isRemoteConnected) 
            : base(database, connection, factoryMaterialLibraries, isRemoteConnected)
        {
            this.canCommunicate = true;
            this.downloader = downloader;
            this.isEnded = false;
            this.cancellationTokenSource = new CancellationTokenSource();

            // Cancel() runs registered callbacks synchronously, so endAndNotify runs on the thread
            // that calls abort().
            cancellationTokenSource.Token.Register(() =>
            {
                endAndNotify();
            });

            downloader.Disconnected += downloaderDisconnected;
        }

        /// <summary>
        /// Builds a task with no database, downloader or material libraries; because canCommunicate
        /// is false, getDevice never touches the downloader and reports
        /// FIRMWARE_VERSION_NOT_SUPPORTED instead.
        /// </summary>
        public SyncTaskKatana(Connection connection, String version, Boolean isRemoteConnected)
            : base(null, connection, null, isRemoteConnected)
        {
            this.canCommunicate = false;
            this.isEnded = false;
            this.cancellationTokenSource = new CancellationTokenSource();

            cancellationTokenSource.Token.Register(() =>
            {
                endAndNotify();
            });
        }

        public override Boolean IsAbortRequested
        {
            get { return cancellationTokenSource.IsCancellationRequested; }
        }

        public override Boolean IsAborted
        {
            get { return isEnded; }
        }

        /// <summary>
        /// Opens the communicator and asks for device info, continuing in gotDevice. If the
        /// communicator does not connect, end() is called, which raises onEnded but not
        /// onSynchronizationEnd. An exception gives Device the placeholder device and ends in a
        /// one-shot UNKNOWN_ERROR.
        /// </summary>
        protected override void getDevice()
        {
            logger.Trace("Starting to get the device info for a Katana.");

            if (canCommunicate)
            {
                try
                {
                    downloader.OpenCommunicatorConnection();
                    if (!downloader.IsCommunicatorConnected)
                    {
                        logger.Trace("No Katana connection on " + (Connection.Interface ?? "NULL") + ".");
                        end();
                        return;
                    }
                    downloader.GetDevice(gotDevice);
                }
                catch (Exception e)
                {
                    logger.Error(e, "Could not open connection and get device information.");
                    Device = createUnknwonDeviceDummy();
                    crashed(SynchronisationError.UNKNOWN_ERROR, false);
                }
                
            }
            else
            {
                Device = createUnknwonDeviceDummy();
                // keepConnected true makes crashed repeat this error every five seconds until the
                // connection is lost or the task is aborted.
                crashed(SynchronisationError.FIRMWARE_VERSION_NOT_SUPPORTED, true);
            }
        }

        /// <summary>
        /// Starts the reading query for the device fetched by gotDevice; the batch arrives sorted
        /// newest TimeStamp first, but gotQueryReadings re-sorts it by Number.
        /// </summary>
        protected override void startDownload()
        {
            if (katanaDevice == null)
            {
                throw new Exception("Device has not been retreived yet.");
            }

            // STARTING is sent with whatever counters are current; gotQueryReadings resets them
            // once the batch arrives.
            onSynchronizationUpdate(SynchronisationStatus.STARTING, new SynchronisationInfo(firstSyncReading, currentSyncReading, finalSyncReading));

            // A fresh stack per download start drops anything left from an earlier run.
            queryReadings = new ConcurrentStack<IQueryReading>();

            try
            {
                downloader.QueryReadings((qr) => gotQueryReadings(qr.OrderByDescending(qrr => qrr.TimeStamp).ToArray(), cancellationTokenSource.Token), katanaDevice);
            }
            catch (Exception e)
            {
                logger.Error(e, "Could not query readings.");
                crashed(SynchronisationError.UNKNOWN_ERROR, false);
            }
        }

        /// <summary>
        /// Only cancels the token; the registered callback does the ending, and endAndNotify's
        /// isEnded check keeps repeated aborts from ending twice.
        /// </summary>
        protected override void abort()
        {
            logger.Info("Abort requested for '" + (SerialNumber ?? "NULL") + "'");
            cancellationTokenSource.Cancel();
        }

        /// <summary>
        /// Callback for GetDevice. It stores the Katana device, checks the license, then reconciles
        /// with the database by the three-valued Exists result: true updates the stored record,
        /// false stores a new one, and null (lookup failed) crashes with DATABASE_ERROR.
        /// </summary>
        protected async void gotDevice(KatanaDevice device)
        {
            if (isEnded)
            {
                logger.Trace("Got device info back from " + (device?.SerialNumber ?? "NULL") + ", but already ended, exiting.");
                return;
            }

            if (device == null)
            {
                logger.Error("Error getting device (KT).");
                crashed(SynchronisationError.UNKNOWN_ERROR, false);
                return;
            }
            katanaDevice = device;

            Generalized.Device receivedDevice = device.GetGeneralizedDeviceInfo();

            logger.Trace("Got device info back from " + (receivedDevice?.SerialNumber ?? "NULL") + ".");

            // Device is set to the received info before crashing so the error report carries the
            // real serial number.
            if (!checkLicense(device.GetGeneralizedDeviceInfo()))
            {
                Device = receivedDevice;
                logger.Error("Device not licensed (KT).");
                crashed(SynchronisationError.NOT_LICENSED, false);
                return;
            }

            Boolean? deviceExists = await database.Exists(receivedDevice);

            if (deviceExists == true)
            {
                logger.Trace("Device (KT) " + (receivedDevice?.SerialNumber ?? "NULL") + " is already known. Updating info.");

                Generalized.Device[] results = await database.Get(Generalized.Condition.Devices.Where.SerialNumberIs(receivedDevice.SerialNumber).DeviceIs(receivedDevice.DeviceType));

                Device = results.FirstOrDefault();

                // Additional data from the stored record is copied onto the received device so the
                // update keeps entries the device itself does not report.
                receivedDevice.AdditionalData.AddArray(Device.AdditionalData.ToArray());

                if (await database.Update(receivedDevice))
                {
                    // Re-reads after the update so Device holds the database's version, including
                    // storage ids that later SetLastSync calls rely on.
                    results = await database.Get(Generalized.Condition.Devices.Where.SerialNumberIs(receivedDevice.SerialNumber).DeviceIs(receivedDevice.DeviceType));

                    Device = results.FirstOrDefault();
                    logger.Trace("Device (KT) " + (receivedDevice?.SerialNumber ?? "NULL") + " updated.");

                    if (Device == null)
                    {
                        logger.Error("Error getting updated device (KT) " + (receivedDevice?.SerialNumber ?? "NULL") + ".");
                        crashed(SynchronisationError.DATABASE_ERROR, false);
                        return;
                    }

                    // false tells listeners the device was already known; the new-device branch
                    // passes true.
                    onDeviceReceived(false);
                }
                else
                {
                    logger.Error("Error updateing device (KT) " + (receivedDevice?.SerialNumber ?? "NULL") + ".");
                    crashed(SynchronisationError.DATABASE_ERROR, false);
                    return;
                }
            }
            else if (deviceExists == false)
            {
                logger.Trace("Device (KT) " + (receivedDevice?.SerialNumber ?? "NULL") + " is new, adding to database.");
                await database.Store(receivedDevice);
                Device = receivedDevice;
                onDeviceReceived(true);
            }
            else
            {
                logger.Error("Error checking database for device (KT).");
                crashed(SynchronisationError.DATABASE_ERROR, false);
                return;
            }
        }

        /// <summary>
        /// Callback for a reading query, used for the first batch and for every poll from
        /// startNextOrFinish. It drops readings already in the database, resets the progress
        /// counters, pushes the rest onto the stack and starts the download loop. Emptiness is
        /// tested before filtering, so a batch whose readings are all stored still reaches
        /// startNextOrFinish, which finds an empty stack, reports completion and keeps polling;
        /// only an empty batch from the device completes without polling.
        /// </summary>
        private void gotQueryReadings(IQueryReading[] queryReadingsArray, CancellationToken cancellationToken)
        {

            // Reset on every batch, including polled ones, so the list holds only readings stored
            // since the latest query.
            NewlySynchronisedReadings = new List<Generalized.Reading>();

            if (isEnded)
            {
                logger.Trace("Queried readings from '" + (SerialNumber ?? "NULL") + "', but already ended, exiting.");
                return;
            }

            checkUpdateDevice();

            if (queryReadingsArray == null)
            {
                logger.Error("Error querying readings on device '" + (SerialNumber ?? "NULL") + "'.");
                crashed(SynchronisationError.UNKNOWN_ERROR, false);
                return;
            }
            

            if (queryReadingsArray != null && queryReadingsArray.Any())
            {
                // Remove existing readings and order by reading number
                queryReadingsArray = queryReadingsArray.Where(
                        q => !(database.Exists(q).GetAwaiter().GetResult() == true)
                    ).OrderBy(
                        query => query.Number
                    ).ToArray();

                firstSyncReading = 0;
                lastSyncReading = 0;
                currentSyncReading = 0;

                // Starts from the device's recorded last sync time, or DateTime.MinValue when none
                // is stored.
                lastSyncReadingTimeStamp = Device?.LastSyncReadingTimeStamp != null ? 
                    (DateTime)Device.LastSyncReadingTimeStamp : 
                    DateTime.MinValue;

                currentSyncReading = firstSyncReading;
                // The total counts only the readings left after filtering, e.g. 10 returned with 4
                // already stored gives 6.
                finalSyncReading = queryReadingsArray.Length;

                // Pushed in ascending Number order, so pops come out highest number first: numbers
                // 3, 1, 2 sort to 1, 2, 3 and are downloaded as 3, 2, 1.
                foreach (IQueryReading qr in queryReadingsArray)
                {
                    queryReadings.Push(qr);
                }

                logger.Trace(String.Format("{0} query readings returned for '{1}', ", queryReadingsArray.Length, SerialNumber ?? "NULL") + "starting download.");

                checkUpdateDevice();

                // A null Connection makes the expression null, and ?? true treats that as a lost
                // connection.
                if (!Connection?.IsAvailable() ?? true)
                {
                    logger.Info("Connection on '" + (Connection?.Interface ?? "NULL") + "' to '" + (SerialNumber ?? "NULL") + "' lost.");
                    endAndNotify();
                }
                else if (cancellationToken.IsCancellationRequested)
                {
                    endAndNotify();
                }
                else
                {
                    lastRetry = 0;
                    startNextOrFinish(cancellationToken);
                }
            }
            else
            {
                logger.Trace("Query readings returned empty for '" + (SerialNumber ?? "NULL") + "', nothing to do.");
                Status = SynchronisationStatus.COMPLETED;
                onSynchronizationEnd(new SynchronisationInfo(firstSyncReading, currentSyncReading, finalSyncReading));
            }
        }

        /// <summary>
        /// Downloads one queued reading after checking connection, connection state and
        /// cancellation. It asks the database again whether the reading exists: false hands it to
        /// the downloader with gotReading as callback, true skips it, and null crashes with
        /// DATABASE_ERROR. A throwing download call skips only that reading.
        /// </summary>
        private async Task downloadReadingAsync(IQueryReading queryReading, CancellationToken cancellationToken)
        {
            if (!Connection?.IsAvailable() ?? true)
            {
                logger.Info("Connection on '" + (Connection?.Interface ?? "NULL") + "' to '" + (SerialNumber ?? "NULL") + "' lost.");
                endAndNotify();
                return;
            }
            
            if (!Connected || Connection?.Interface == null || cancellationToken.IsCancellationRequested)
            {
                endAndNotify();
                return;
            }

            checkUpdateDevice();

            onSynchronizationUpdate(SynchronisationStatus.RUNNING, new SynchronisationInfo(firstSyncReading, currentSyncReading, finalSyncReading));
                
            Boolean? isKnown = await database.Exists(queryReading);

            if (isKnown == false)
            {
                logger.Trace(String.Format("Downloading {0} from '{1}'.", queryReading.Number, SerialNumber ?? "NULL"));

                try
                {
                    downloader.DownloadReading(queryReading, (r) => gotReading(r, queryReading, cancellationToken));
                }
                catch (Exception e)
                {
                    logger.Error(e, String.Format("Could not download reading {0} for '{1}'. ", queryReading.Number, SerialNumber ?? "NULL") + "Skipping this reading.");
                    lastRetry = 0;
                    startNextOrFinish(cancellationToken);
                }
            }
            else if (isKnown == true)
            {
                logger.Info(String.Format("Reading {0} from '{1}' is already in the database.", queryReading.Number, SerialNumber ?? "NULL"));
                lastRetry = 0;
                startNextOrFinish(cancellationToken);
            }
            else
            {
                checkUpdateDevice();
                logger.Error(String.Format("Error checking if {0} from '{1}' is in database.", queryReading.Number, SerialNumber ?? "NULL"));
                crashed(SynchronisationError.DATABASE_ERROR, false);
            }
        }

        /// <summary>
        /// Callback for one download. A reading with the requested Number gets materials assigned
        /// and is stored, with afterStore continuing the chain; a null or mismatched result is
        /// retried through downloadReadingAsync until lastRetry reaches maxDownloadRetries, then
        /// skipped.
        /// </summary>
        private async void gotReading(Generalized.Reading reading, IQueryReading queryReading, CancellationToken cancellationToken)
        {

            if (isEnded)
            {
                logger.Trace(string.Format("Downloaded {0} from '{1}', ", queryReading.Number, SerialNumber ?? "NULL") + "but already ended, exiting.");
                return;
            }

            logger.Trace(String.Format("Downloaded {0} from '{1}'.", queryReading.Number, SerialNumber ?? "NULL"));

            if (reading != null && reading?.Number == queryReading?.Number)
            {
                logger.Trace(string.Format("Assigning materials to {0} from '{1}'.", queryReading.Number, SerialNumber ?? "NULL"));
                assignSelectedMaterial(ref reading);

                // A reading with no results is still stored, flagged as an erroneous measurement.
                if (!reading.Results.Any())
                {
                    reading.AdditionalData.Add(new AdditionalDataEntry(AdditionalDataEntryId.ERRONEOUS_MEASUREMENT, true));
                }

                logger.Trace(string.Format("Storing {0} from '{1}'.", queryReading.Number, SerialNumber ?? "NULL"));

                // afterStore runs as a continuation of the store task, and awaiting it keeps this
                // method from returning before afterStore has run.
                await database.Store(reading).ContinueWith((t) => afterStore(t, reading, cancellationToken));
            }
            else
            {
                if (lastRetry >= SyncTaskKatana.maxDownloadRetries)
                {
                    logger.Warn("No reading data or number mismatch for '" + (SerialNumber ?? "NULL") + "', max retries reached. Skipping.");
                    lastRetry = 0;
                    startNextOrFinish(cancellationToken);
                }
                else
                {
                    lastRetry++;
                    logger.Warn("No reading data or number mismatch on '" + (SerialNumber ?? "NULL") + "', " + String.Format("retry {0}", lastRetry));
                    
                    // The same query reading is retried directly; it is not pushed back on the
                    // stack.
                    await downloadReadingAsync(queryReading, cancellationToken);
                }

            }
        }

        /// <summary>
        /// Finishes a store. On success it records the first stored reading, counts it, updates the
        /// device's last-sync state in the database and reports the reading before moving on. A
        /// false result from Store crashes with DATABASE_ERROR and stops the loop.
        /// </summary>
        private void afterStore(Task<Boolean> task, Generalized.Reading reading, CancellationToken cancellationToken)
        {
            if (task.Result)
            {
                if (firstReading == null)
                    firstReading = reading;

                logger.Trace(String.Format("Stored reading {0} from '{1}'.", reading.Number, SerialNumber ?? "NULL"));

                lastSyncReading++;
                lastSyncReadingTimeStamp = reading.TimeStamp;
                checkUpdateDevice();

                // The last argument is true only when this reading's Number equals
                // finalSyncReading, the filtered batch size; failures of SetLastSync are logged
                // and do not stop the sync.
                Try(() => Device.SetLastSync(firstReading.StorageId.Value, reading.StorageId.Value, reading.TimeStamp, DateTime.Now, reading.Number == finalSyncReading), 1)
                    .Catch(exs => logger.Error(exs.First(), "Could not update device last sync state."));

                
                // A failed sync-state update is only logged; the reading stays stored and the loop
                // continues.
                if (!database.UpdateSync(Device).GetAwaiter().GetResult())
                {
                    logger.Error(String.Format("Could not update device sync after {0} from '{1}'.", reading.Number, SerialNumber ?? "NULL"));
                }

                onReadingReceived(reading, new SynchronisationInfo(firstSyncReading, currentSyncReading, finalSyncReading), true);
                
                NewlySynchronisedReadings.Add(reading);
                lastRetry = 0;
                startNextOrFinish(cancellationToken);
            }
            else
            {
                logger.Error(String.Format("Could not store reading {0} from '{1}'.", reading.Number, SerialNumber ?? "NULL"));
                crashed(SynchronisationError.DATABASE_ERROR, false);
            }
        }

        /// <summary>
        /// Advances the download loop: pops the next reading and downloads it, or, once the stack
        /// is empty, reports completion and polls for new readings. Any exception from the download
        /// chain is caught and logged here without ending the task.
        /// </summary>
        private void startNextOrFinish(CancellationToken cancellationToken)
        {
            if (isEnded)
            {
                return;
            }

            if (Connected && (Connection?.IsAvailable() ?? false) && !cancellationToken.IsCancellationRequested)
            {  
                // Incremented before popping, so it also grows on the final, empty pop.
                currentSyncReading++;

                try
                {
                    if (queryReadings.TryPop(out IQueryReading queryReading))
                    {
                        // Blocks until this reading's download step returns; the chain continues
                        // from the downloader and store callbacks, which call back into this
                        // method.
                        downloadReadingAsync(queryReading, cancellationToken).GetAwaiter().GetResult();
                    }
                    else
                    {
                        logger.Trace("Synchronization of '" + (SerialNumber ?? "NULL") + "' completed.");
                        Status = SynchronisationStatus.COMPLETED;
                        // Reports completion with current set to final, e.g. 6 of 6, whatever the
                        // counter reached.
                        onSynchronizationEnd(new SynchronisationInfo(firstSyncReading, finalSyncReading, finalSyncReading));

                        // Polling loop: waits five seconds, then checks connection and
                        // cancellation, reopens the communicator if needed, and queries readings
                        // newer than the device's last sync time. Every branch except the catch
                        // leaves with break, so a failed query is logged and retried after another
                        // five-second wait.
                        while (queryReadings.None())
                        {
                            DateTime time = DateTime.UtcNow;
                            while (DateTime.UtcNow - time < TimeSpan.FromSeconds(5))
                            {
                                Thread.Sleep(recheckSingleDelay);
                            }

                            if (!Connection?.IsAvailable() ?? true)
                            {
                                logger.Info("Connection on '" + (Connection?.Interface ?? "NULL") + "' to '" + (SerialNumber ?? "NULL") + "' lost.");
                                endAndNotify();
                                break;
                            }
                            else if (cancellationToken.IsCancellationRequested)
                            {
                                endAndNotify();
                                break;
                            }
                            else
                            {
                                logger.Trace("Checking for new readings on '" + (SerialNumber ?? "NULL") + "'.");
                                try
                                {

                                    Boolean connectionAvailable = Connection?.IsAvailable() ?? false;

                                    if (!downloader.IsCommunicatorConnected && connectionAvailable)
                                    {
                                        logger.Trace("Communicator closed but connection available to '" + (SerialNumber ?? "NULL") + "'. Attemting to open connection.");
                                        downloader.OpenCommunicatorConnection();
                                    }
                                    else if (!downloader.IsCommunicatorConnected && !connectionAvailable)
                                    {
                                        logger.Error("No connection and connection not available to '" + (SerialNumber ?? "NULL") + "' while looking for new readings.");
                                        endAndNotify();
                                        break;
                                    }

                                    if (downloader.IsCommunicatorConnected && connectionAvailable)
                                    {
                                        logger.Trace("Query new readings on '" + (SerialNumber ?? "NULL") + "'.");
                                        // The new batch goes to gotQueryReadings unsorted; that
                                        // method orders it by Number itself.
                                        downloader.QueryReadings(Device.LastSyncReadingTimeStamp ?? DateTime.MinValue, (qr) => gotQueryReadings(qr, cancellationTokenSource.Token), katanaDevice);
                                        break;
                                    }
                                    else
                                    {
                                        logger.Error("No connection and unable to reconnect to '" + (SerialNumber ?? "NULL") + "' while looking for new readings.");
                                        endAndNotify();
                                        break;
                                    }
                                }
                                catch (Exception e)
                                {
                                    logger.Error(e, "Error during query readings while looking for new readings on '" + (SerialNumber ?? "NULL") + "'.");
                                }

                            }
                        }
                    }
                }
                catch 
                {
                    logger.Error("Error during download reading for '" + (SerialNumber ?? "NULL") + "'.");
                }
            }
            else
            {
                logger.Trace("Connection of '" + (SerialNumber ?? "NULL") + "' lost, ending.");
                endAndNotify();
            }
        }


        /// <summary>
        /// Handles the downloader's disconnect event with a one-shot UNKNOWN_ERROR; that crash path
        /// does not set isEnded or close the connections.
        /// </summary>
        protected void downloaderDisconnected(Object sender, ConnectedEventArgs e)
        {
            if (!isEnded)
            {
                logger.Info("Downloader of device '" + (SerialNumber ?? "NULL") + "' disconnected, ending.");
                crashed(SynchronisationError.UNKNOWN_ERROR, false);
            }
        }

        /// <summary>
        /// Ends the task and raises the end event once; isEnded turns later calls (cancel callback,
        /// crash loop, lost connection) into no-ops.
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
        /// Clears pending readings and closes connections before setting isEnded, and raises
        /// onEnded last, after all of that.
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
        /// Reports an error without ending the task unless keepConnected is set. With
        /// keepConnected, it blocks the calling thread, repeating the error every five seconds
        /// until the connection is lost or cancellation is requested, then ends. Otherwise it
        /// clears the pending readings, saves the device's sync state if any reading was stored,
        /// and raises the error once.
        /// </summary>
        private void crashed(SynchronisationError error, Boolean keepConnected = false)
        {
            if (!isEnded)
            {

                if (keepConnected)
                {
                    do
                    {
                        onSynchronizationError(error);

                        DateTime time = DateTime.UtcNow;
                        while (DateTime.UtcNow - time < TimeSpan.FromSeconds(5))
                        {
                            Thread.Sleep(recheckSingleDelay);
                        }

                        if (!Connection?.IsAvailable() ?? true)
                        {
                            logger.Info("Connection on '" + (Connection?.Interface ?? "NULL") + "' to '" + (SerialNumber ?? "NULL") + "' lost.");
                            endAndNotify();
                            return;
                        }
                    } while (!cancellationTokenSource.Token.IsCancellationRequested);

                    endAndNotify();
                    return;
                }
                else
                {
                    logger.Info(String.Format("Synchronization of device '{0}' crashed! Error is '{1}'.", SerialNumber ?? "NULL", error));

                    emptyQueryStack();

                    // lastSyncReading counts readings stored in the current batch, so the sync
                    // state is written only after at least one store.
                    if (lastSyncReading > 0)
                    {
                        if (!database.UpdateSync(Device).GetAwaiter().GetResult())
                        {
                            logger.Error(String.Format("Could not update device sync after {0} for '{1}'.", lastSyncReading, SerialNumber ?? "NULL"));
                        }
                    }

                    onSynchronizationError(error);
                }
            }
        }

        /// <summary>
        /// Pops until the stack is empty; a null stack (no download started yet) ends the loop at
        /// once.
        /// </summary>
        private void emptyQueryStack()
        {
            while (queryReadings?.TryPop(out IQueryReading q) ?? false) ;
        }

        /// <summary>
        /// Each close has its own try so a failure in one still lets the others run.
        /// </summary>
        protected void closeConnections()
        {
            try
            {
                downloader.CloseCommunicatorConnection();
            }
            catch (Exception e)
            {
                logger.Warn(e, "Could not close communicator for '" + (SerialNumber ?? "NULL") + "'.");
            }

            try
            {
                downloader.CloseSftpConnection();
            }
            catch (Exception e)
            {
                logger.Warn(e, "Could not close sftp for '" + (SerialNumber ?? "NULL") + "'.");
            }

            try
            {
                downloader.CloseSshConnection();
            }
            catch (Exception e)
            {
                logger.Warn(e, "Could not close ssh for '" + (SerialNumber ?? "NULL") + "'.");
            }
        }


        /// <summary>
        /// Gives Device a value with serial "?" and UNKNOWN type when no real device info is
        /// available before an error is reported.
        /// </summary>
        private Generalized.Device createUnknwonDeviceDummy()
        {
            return new Generalized.Device("?", DeviceType.UNKNOWN, new DataCollection<DataEntry, DataEntryId>(), null);
        }

        private static Logger logger = LogManager.GetCurrentClassLogger();
    }
}
