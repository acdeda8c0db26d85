/*
 * Synchronises readings from an XL2 / XL3 / DXL analyser into the database as a long-running
 * SyncTask. getDevice identifies the instrument and stores or refreshes its device record.
 * startDownload then loops: it counts readings, downloads the ones not yet synchronised and polls
 * for more until the session ends. Downloads take a shortcut path that walks reading numbers
 * downward when the stored first and last readings still match the device, and otherwise a query
 * path over readings the database lacks. Each successful store goes through afterStore, which
 * advances the device's sync markers, while isEnded and the cancellation token are shared by every
 * loop and crashed, end and endAndNotify are the exit routes.
 */
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Database;
using Lanrilio.Elemental.Downloader;
using Lanrilio.Elemental.Downloader.XL23D;
using Lanrilio.Elemental.Extentions;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Condition;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Elemental.Materials;
using Lanrilio.Elemental.XL23D;
using Lanrilio.Extentions;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using QueryReading = Lanrilio.Elemental.XL23D.QueryReading;

namespace Lanrilio.Elemental.Cobra.Synchronizer
{
    /// <summary>
    /// Binds the base synchronisation lifecycle to an XL23D Downloader. The blocking getDevice and
    /// startDownload overrides run the async workers to completion on the calling thread, and abort
    /// is turned into token cancellation.
    /// </summary>
    public class SyncTaskXL23D
    : SyncTask
    {
        private static NLog.Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Pause in milliseconds before each download attempt when Connection reports a wireless
        /// link.
        /// </summary>
        protected const int WiFiDownloadDelay = 2000;
        /// <summary>
        /// Attempts per reading in both download paths, and the retry count handed to Trial when
        /// counting readings.
        /// </summary>
        protected const int maxDownloadRetries = 5;
        /// <summary>
        /// Seconds between polls in waitForNewReadings and between repeated error events in
        /// crashed; recheckSingleDelay is the millisecond sleep slice used while waiting them out.
        /// </summary>
        protected const int recheckDelay = 5;
        protected const int recheckSingleDelay = 10;

        /// <summary>
        /// Device reading counts above this value let shortcutDownload try its direct walk; at or
        /// below it, the query path always runs.
        /// </summary>
        protected const int REASONABLE_MAX_QUERY_NUMBER = 200;

        /// <summary>
        /// Transport that performs every device command; its connection is closed by end and by
        /// crashed.
        /// </summary>
        protected Downloader.XL23D.Downloader downloader;
        /// <summary>
        /// Raw instrument record returned by downloader.GetDevice, separate from the generalized
        /// Device of the base class; the query path queries and converts readings with it.
        /// </summary>
        protected XL23D.Device device;

        /// <summary>
        /// Reset to false before each reading's retry loop and set to true only by afterStore after
        /// a successful store, so the retry loops stop once a reading is saved.
        /// </summary>
        protected bool lastDownloadAndStoreSuccess;

        /// <summary>
        /// Set once the session has closed the downloader; startDownloadAsync stops on it, and
        /// endAndNotify does nothing while it is set.
        /// </summary>
        protected bool isEnded;

        public SyncTaskXL23D(IDatabase database, Downloader.XL23D.Downloader downloader, Connection connection, MaterialLibrary[] factoryMaterialLibraries, bool isRemoteConnected)
        : base(database, connection, factoryMaterialLibraries, isRemoteConnected)
        {
            this.downloader = downloader;
            isEnded = false;

            cancellationTokenSource = new CancellationTokenSource();
            // Cancelling the token, as abort does, runs this callback synchronously on the
            // cancelling thread, so the session is closed even while a worker is sleeping or
            // inside a device call.
            cancellationTokenSource.Token.Register(() =>
            {
                endAndNotify();
            });
        }

        public override bool IsAbortRequested => cancellationTokenSource.IsCancellationRequested;

        /// <summary>
        /// True once the session has closed by any exit route, not only after an abort.
        /// </summary>
        public override bool IsAborted => isEnded;

        /// <summary>
        /// Blocks until device identification finishes; failures are reported through crashed or
        /// end inside the worker.
        /// </summary>
        protected override void getDevice()
        {
            getDeviceAsync(cancellationTokenSource.Token).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Blocks for the whole session, because startDownloadAsync returns normally only once
        /// isEnded is set.
        /// </summary>
        protected override void startDownload()
        {
            startDownloadAsync(cancellationTokenSource.Token).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Cancels the session token. The callback registered in the constructor then ends and
        /// notifies, and the worker loops exit at their next cancellation or isEnded check.
        /// </summary>
        protected override void abort()
        {
            if (Device == null)
            {
                logger.Warn("Device was null.");

                // Falls back to updatedDevice so Device is populated before the cancellation below
                // triggers endAndNotify, with its checkUpdateDevice and end event.
                Device = updatedDevice;
            }

            logger.Info($"Abort requested for '{SerialNumber ?? "NULL"}'");

            cancellationTokenSource.Cancel();
        }

        /// <summary>
        /// Identifies the connected instrument and records it as Device. After the connection
        /// checks, it reads the device and builds a generalized device, adding software-version
        /// info on version-8 firmware when available. It rejects unsupported CPU versions and
        /// unlicensed devices. It then refreshes an existing database record or stores a new one,
        /// and raises onDeviceReceived with whether the device was new. Any failure goes through
        /// crashed or end; firmware and licence errors keep reporting while the link stays up.
        /// </summary>
        protected async Task getDeviceAsync(CancellationToken cancellationToken)
        {
            if (openConnection(cancellationToken))
            {
                // A second test after openConnection; a failure here closes through end, which
                // raises onEnded but neither the synchronisation error of crashed nor the end info
                // of endAndNotify.
                if (downloader.TestConnection() == false)
                {
                    logger.Trace($"No XL23D connection on {Connection.Interface ?? "NULL"}.");

                    end();

                    return;
                }

                if (cancellationToken.IsCancellationRequested == true)
                {
                    end();

                    return;
                }

                logger.Trace("Retrieving device information for XL2 / XL3 / DXL.");

                if (downloader.GetDevice(out device) == true)
                {
                    Generalized.Device generalizedDevice;

                    // Version-8 devices provide extra software-version data; if reading it fails,
                    // the plain device info is used instead of aborting.
                    if (device.IsVersion8 == true)
                    {
                        logger.Trace("XL2 / XL3 / DXL device is software version 8.");

                        SoftwareVersions softwareVersions = default;

                        if (downloader.GetSoftwareVersions(out softwareVersions))
                        {
                            logger.Trace("Got software version 8 info for XL2 / XL3 / DXL device. Using data.");

                            generalizedDevice = device.GetGeneralizedDeviceInfo(softwareVersions);
                        }
                        else
                        {
                            logger.Warn("Failed to get software version 8 info for XL2 / XL3 / DXL device. Falling back.");

                            generalizedDevice = device.GetGeneralizedDeviceInfo();
                        }


                    }
                    else
                        generalizedDevice = device.GetGeneralizedDeviceInfo();

                    logger.Trace($"Got device information, device is {generalizedDevice?.SerialNumber ?? "NULL"}.");

                    // test if device CPU version is supported
                    bool xlCpuSupported = false;

                    // The CPU version must be a string entry whose trimmed text starts with one of
                    // the listed prefixes. For example " 7.4" trims to "7.4" and passes, while a
                    // missing or non-string entry leaves the device unsupported.
                    if (generalizedDevice.Data.TryGetEntry(DataEntryId.XL23D_CPU_VERSION, out DataEntry cpuDataEntry)
                        && cpuDataEntry.Value is string cpuVersionString)
                    {
                        xlCpuSupported = cpuVersionString.Trim().StartsWith("HH-XRF_8")
                        || cpuVersionString.Trim().StartsWith("HH-XRF 8")
                        || cpuVersionString.Trim().StartsWith("HH-XRF_REL_8")
                        || cpuVersionString.Trim().StartsWith("8")
                        || cpuVersionString.Trim().StartsWith("7");
                    }
                    else
                    {
                        logger.Error($"Unable to get the cpu version from XL2 / XL3 / DXL '{device?.SerialNumber ?? "NULL"}'");
                    }

                    // Device is set before crashed so the error handler and listeners see the
                    // rejected instrument. keepConnected true makes crashed repeat the error every
                    // recheckDelay seconds until the link drops or the task is cancelled.
                    if (!xlCpuSupported)
                    {
                        Device = generalizedDevice;

                        logger.Trace($"Device {generalizedDevice?.SerialNumber ?? "NULL"} has software version '{device.CpuVersion ?? "NULL"}' which is not supported.");

                        crashed(SynchronisationError.FIRMWARE_VERSION_NOT_SUPPORTED, cancellationToken, true);

                        return;
                    }

                    // Same handling as the CPU check, reported as NOT_LICENSED when checkLicense
                    // refuses the device.
                    if (checkLicense(generalizedDevice) == false)
                    {
                        Device = generalizedDevice;

                        logger.Trace($"Device {generalizedDevice?.SerialNumber ?? "NULL"} has software version '{device.CpuVersion ?? "NULL"}' which is not supported.");

                        crashed(SynchronisationError.NOT_LICENSED, cancellationToken, true);

                        return;
                    }


                    // The result is compared with true and with false; any other result is treated
                    // as a database error in the last branch.
                    var exists = await database.Exists(generalizedDevice);

                    if (exists == true)
                    {
                        logger.Trace($"Device (XL) {generalizedDevice?.SerialNumber ?? "NULL"} is already known. Updating info.");

                        // Loads the stored record first so its AdditionalData can be merged into
                        // the freshly read device info before the update writes it back.
                        var dbDevices = await database.Get(Devices.Where.SerialNumberIs(generalizedDevice.SerialNumber).DeviceIs(generalizedDevice.DeviceType));

                        Device = dbDevices.FirstOrDefault();

                        generalizedDevice.AdditionalData.AddArray(Device.AdditionalData.ToArray());

                        var updated = await database.Update(generalizedDevice);

                        if (updated == true)
                        {
                            logger.Trace($"Device (XL) {generalizedDevice?.SerialNumber ?? "NULL"} updated.");

                            // Re-reads after the update so Device is the database copy that the
                            // download paths and afterStore work with.
                            dbDevices = await database.Get(Devices.Where.SerialNumberIs(generalizedDevice.SerialNumber).DeviceIs(generalizedDevice.DeviceType));

                            Device = dbDevices.FirstOrDefault();

                            if (Device == null)
                            {
                                logger.Error($"Error getting updated device (XL) {generalizedDevice?.SerialNumber ?? "NULL"}.");

                                crashed(SynchronisationError.DATABASE_ERROR, cancellationToken);

                                return;
                            }

                            onDeviceReceived(false);
                        }
                        else
                        {
                            logger.Error($"Error updateing device (XL) {generalizedDevice?.SerialNumber ?? "NULL"}.");

                            crashed(SynchronisationError.DATABASE_ERROR, cancellationToken);

                            return;
                        }
                    }
                    else if (exists == false)
                    {
                        logger.Trace($"Device (XL) {generalizedDevice?.SerialNumber ?? "NULL"} is new, adding to database.");

                        // A new device is stored and used directly as Device, and listeners are
                        // told it is new.
                        await database.Store(generalizedDevice);

                        Device = generalizedDevice;

                        onDeviceReceived(true);
                    }
                    else
                    {
                        logger.Error("Error checking database for device (XL).");

                        crashed(SynchronisationError.DATABASE_ERROR, cancellationToken);

                        return;
                    }

                    generalizedDevice = null;
                }
                else
                {
                    // A failed device-information read ends through crashed with DATABASE_ERROR,
                    // which closes the connection.
                    logger.Error("Error checking database for device (XL).");

                    crashed(SynchronisationError.DATABASE_ERROR, cancellationToken);

                    return;
                }
            }
        }

        /// <summary>
        /// Main session loop. Each pass refreshes the device, announces STARTING and counts
        /// readings. It then downloads through the shortcut or the query path and blocks in
        /// waitForNewReadings until the count changes. It returns only after isEnded is set, which
        /// it checks at the top of each pass and after the download.
        /// </summary>
        protected async Task startDownloadAsync(CancellationToken cancellationToken)
        {
            while (true)
            {
                if (isEnded == true)
                    return;

                checkUpdateDevice();

                onSynchronizationUpdate(SynchronisationStatus.STARTING, new SynchronisationInfo(firstSyncReading, currentSyncReading, finalSyncReading));

                // A fresh list per pass, so NewlySynchronisedReadings holds only readings stored
                // since the latest count.
                NewlySynchronisedReadings = new List<Generalized.Reading>();

                short numberOfReadings = 0;

                // countReadings gets maxDownloadRetries attempts through Trial, and the Catch
                // handler ends the session. Only a result that casts to true leads to a download
                // pass; otherwise the loop goes round and re-checks isEnded. A failed count
                // returns -1 after crashed has already ended the session.
                var exceptions = (bool)Trial.Try(() => { return numberOfReadings = countReadings(cancellationToken); }, maxDownloadRetries)
                    .Catch(exs => { endAndNotify(); });

                if (exceptions)
                {
                    // The shortcut returns false when it did not take over, and only then does the
                    // query path run.
                    if (await shortcutDownload(numberOfReadings, cancellationToken) == false)
                        await queryBasedDownload(numberOfReadings, cancellationToken);

                    if (isEnded == true)
                        return;

                    // Blocks until the device count differs from numberOfReadings, the link drops
                    // or the task is cancelled; the next pass then counts and downloads again.
                    waitForNewReadings(cancellationToken, numberOfReadings);
                }
            }
        }

        /// <summary>
        /// Tries to avoid a device query when the count is above REASONABLE_MAX_QUERY_NUMBER and
        /// Device has both first and last sync ids. It requires the stored first reading's Number
        /// to equal the device count. Both stored readings must also match the device's readings of
        /// the same numbers. If so, it walks reading numbers downward to 1, stores any the database
        /// lacks and completes the session. It returns true whenever it took over, even after a
        /// lost connection or cancellation, and false to fall back.
        /// </summary>
        protected async Task<bool> shortcutDownload(short numberOfReadings, CancellationToken cancellationToken)
        {
            logger.Trace($"Using shortcut download without a query for '{SerialNumber ?? "NULL"}'.");

            if (numberOfReadings > REASONABLE_MAX_QUERY_NUMBER && Device.FirstSyncReadingId != null && Device.LastSyncReadingId != null)
            {
                var firstStoredReading = await database.GetReading(Device.FirstSyncReadingId.Value);

                // firstReading is assigned here even when the method later returns false, and
                // afterStore keeps a non-null firstReading as the first sync reading.
                firstReading = firstStoredReading;

                if (firstReading == null)
                {
                    logger.Trace($"No first reading for '{SerialNumber ?? "NULL"}', cannot continue with shortcut download.");

                    return false;
                }
                else if (firstReading.Number == numberOfReadings)
                {
                    var finalStoredReading = await database.GetReading(Device.LastSyncReadingId.Value);

                    if (finalStoredReading == null)
                        return false;

                    // finalSyncReading is the stored last number, against which progress in the
                    // walk below is measured.
                    finalSyncReading = finalStoredReading.Number;


                    XL23D.Reading firstDeviceReading = null;
                    XL23D.Reading lastDeviceReading = null;

                    var firstDownloaded = downloader.DownloadReading((short)firstReading.Number, false, out firstDeviceReading);
                    var lastDownloaded = downloader.DownloadReading((short)finalStoredReading.Number, false, out lastDeviceReading);

                    // The stored first and last readings must match the device's readings of the
                    // same numbers by timestamp. If either download fails or either differs, the
                    // method returns false and the query path runs.
                    if (firstDownloaded && lastDownloaded &&
                        firstReading.TimeStamp == firstDeviceReading.TimeStamp &&
                        finalStoredReading.TimeStamp == lastDeviceReading.TimeStamp)
                    {
                        // With a stored last number of 250, the walk visits 249, 248, down to 1,
                        // while currentSyncReading runs 1, 2, up to 249.
                        for (int currentReadingNumber = finalStoredReading.Number - 1; currentReadingNumber > 0; currentReadingNumber--)
                        {
                            // On a wireless link each reading first waits WiFiDownloadDelay
                            // milliseconds, so 249 readings take at least about 498 seconds.
                            var lazyWiFi_ConnectionDelay = (Connection?.IsWireless == true);

                            if (lazyWiFi_ConnectionDelay)
                            {
                                logger.Trace($"Waiting {WiFiDownloadDelay} ms because of wireless connection " +
                                             $"synchronizing '{SerialNumber ?? "NULL"}'.");

                                Thread.Sleep(WiFiDownloadDelay);

                                logger.Trace($"Completed waiting for {WiFiDownloadDelay} ms " +
                                             $"synchronizing '{SerialNumber ?? "NULL"}'.");
                            }

                            // A lost link or cancellation ends the session but still returns true,
                            // so the caller does not start the query path.
                            if (Connection?.IsAvailable() != true || downloader.TestConnection() == false)
                            {
                                logger.Info($"Connection on '{Connection?.Interface ?? "NULL"}' to '{SerialNumber ?? "NULL"}' lost.");

                                endAndNotify();

                                return true;
                            }

                            if (cancellationToken.IsCancellationRequested)
                            {
                                endAndNotify();

                                return true;
                            }

                            checkUpdateDevice();

                            onSynchronizationUpdate(SynchronisationStatus.RUNNING, new SynchronisationInfo(firstSyncReading, currentSyncReading, finalSyncReading));

                            // Cleared so that only a successful store of this reading, through
                            // afterStore, ends the retry loop.
                            lastDownloadAndStoreSuccess = false;

                            var readingNumber = currentReadingNumber;

                            XL23D.Reading reading = null;

                            for (int retry = 0; retry < maxDownloadRetries; retry++)
                            {
                                currentSyncReading = finalSyncReading - currentReadingNumber;

                                if (Connection?.IsAvailable() != true || downloader.TestConnection() == false)
                                {
                                    logger.Info($"Connection on '{Connection?.Interface ?? "NULL"}' to '{SerialNumber ?? "NULL"}' lost.");

                                    endAndNotify();

                                    return true;
                                }

                                try
                                {
                                    logger.Trace($"Downloading {readingNumber} from '{SerialNumber ?? "NULL"}'.");

                                    var downloadSuccess = downloader.DownloadReading((short)readingNumber, false, out reading);

                                    if (downloadSuccess)
                                    {
                                        logger.Trace($"Downloaded {readingNumber} from '{SerialNumber ?? "NULL"}'.");

                                        var generalizedReading = reading.GetGeneralisedReading(Device);

                                        var qr = new QueryReading(generalizedReading);

                                        // Readings the database lacks, or whose existence check
                                        // gave no answer, are stored; a reading already present is
                                        // not written again.
                                        var exists = await database.Exists(qr);

                                        if (exists == null || exists == false)
                                        {
                                            logger.Trace($"Assigning materials to {qr.Number} from '{SerialNumber ?? "NULL"}'.");

                                            assignSelectedMaterial(ref generalizedReading);

                                            // Awaiting the ContinueWith task waits for afterStore
                                            // itself to finish, so lastDownloadAndStoreSuccess is
                                            // already updated on the next line. An exception
                                            // thrown in afterStore resurfaces here and is caught
                                            // below.
                                            await database.Store(generalizedReading).ContinueWith(task =>
                                            {
                                                afterStore(task, generalizedReading, cancellationToken);
                                            });

                                            if (lastDownloadAndStoreSuccess == true)
                                                break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    logger.Error(ex, $"Error getting generalized reading or storing in database for reading {readingNumber}.");
                                }
                            }
                        }

                        // After the walk the session is marked COMPLETED and the end event is
                        // raised. The connection stays open, and startDownloadAsync goes on to
                        // wait for new readings.
                        logger.Trace($"Synchronization of '{SerialNumber ?? "NULL"}' completed.");

                        checkUpdateDevice();

                        Status = SynchronisationStatus.COMPLETED;

                        onSynchronizationEnd(new SynchronisationInfo(firstSyncReading, currentSyncReading, finalSyncReading));

                        return true;
                    }
                }
            }

            // Reached when the count is too small, a sync id or stored reading is missing, the
            // first number differs from the count, or a download or timestamp check fails.
            return false;
        }

        /// <summary>
        /// Downloads the readings that getQueryReadings reports as missing from the database,
        /// newest first by timestamp. Each gets up to maxDownloadRetries attempts, each preceded by
        /// the Wi-Fi delay and connection and cancellation checks. An attempt counts only when the
        /// downloaded number matches the query entry and afterStore records a successful store.
        /// Afterwards the status is COMPLETED and the end event is raised, also when nothing needed
        /// downloading.
        /// </summary>
        protected async Task queryBasedDownload(short numberOfReadings, CancellationToken cancellationToken)
        {
            logger.Trace($"Using query based download for '{SerialNumber ?? "NULL"}'.");


            // success is false for a negative count or a failed device query.
            var readings = getQueryReadings(numberOfReadings, cancellationToken);

            var validCount = readings.success;
            var queryReadings = readings.queryReadings;

            if (validCount == false)
            {
                logger.Error($"Could not count query readings for '{SerialNumber ?? "NULL"}', aborting.");

                crashed(SynchronisationError.COMMUNICATION_ERROR, cancellationToken);

                return;
            }

            // Progress is reset only when there is something to fetch: firstSyncReading is 0 and
            // finalSyncReading is the number of missing readings. currentSyncReading is the
            // 1-based position in the sorted list.
            if (queryReadings != null && numberOfReadings > 0 && queryReadings.Length > 0)
            {
                firstSyncReading = 0;
                lastSyncReadingTimeStamp = Device?.LastSyncReadingTimeStamp ?? DateTime.MinValue;

                currentSyncReading = firstSyncReading;
                finalSyncReading = queryReadings.Count();

                // Descending timestamp order downloads the newest readings first.
                queryReadings = (from qr in queryReadings
                                 orderby qr.TimeStamp descending
                                 select qr).ToArray();

                var queryIndex = 0;
                foreach (var qr in queryReadings)
                {
                    currentSyncReading = ++queryIndex;

                    logger.Trace($"Query Reading {qr.Number} is not in database.");

                    lastDownloadAndStoreSuccess = false;

                    XL23D.Reading reading = null;

                    // A number mismatch, a failed download, an already stored reading or a failed
                    // store each leave lastDownloadAndStoreSuccess false, so another attempt
                    // follows until the limit.
                    for (int retry = 0; retry < maxDownloadRetries; retry++)
                    {
                        var lazyWiFi_ConnectionDelay = (Connection?.IsWireless == true);

                        if (lazyWiFi_ConnectionDelay)
                        {
                            logger.Trace($"Waiting {WiFiDownloadDelay} ms because of wireless connection " +
                                         $"synchronizing '{SerialNumber ?? "NULL"}'.");

                            Thread.Sleep(WiFiDownloadDelay);

                            logger.Trace($"Completed waiting for {WiFiDownloadDelay} ms " +
                                         $"synchronizing '{SerialNumber ?? "NULL"}'.");
                        }

                        if (Connection?.IsAvailable() != true || downloader.TestConnection() == false)
                        {
                            logger.Info($"Connection on '{Connection?.Interface ?? "NULL"}' to '{SerialNumber ?? "NULL"}' lost.");

                            endAndNotify();

                            return;
                        }

                        if (cancellationToken.IsCancellationRequested)
                        {
                            endAndNotify();

                            return;
                        }

                        checkUpdateDevice();

                        logger.Trace($"Downloading {qr.Number}, Mode {qr.Mode} from '{SerialNumber ?? "NULL"}'.");

                        onSynchronizationUpdate(SynchronisationStatus.RUNNING, new SynchronisationInfo(firstSyncReading, currentSyncReading, finalSyncReading));

                        // Downloads by the query entry rather than by number alone, and the
                        // returned Number is compared with the entry before anything is stored.
                        var downloadSuccess = downloader.DownloadReading(qr, out reading);

                        if (downloadSuccess)
                        {
                            logger.Trace($"Downloaded {qr.Number} from '{SerialNumber ?? "NULL"}'.");

                            if (reading.Number != qr.Number)
                            {
                                logger.Warn($"Number mismatch on '{SerialNumber ?? "NULL"}', retry {retry + 1}");
                            }
                            else
                            {
                                try
                                {
                                    var exists = await database.Exists(qr);

                                    if (exists == null || exists == false)
                                    {
                                        // Converted with the raw XL23D device record, whereas the
                                        // shortcut path converts with the generalized Device.
                                        var generalizedReading = reading.GetGeneralisedReading(device);

                                        logger.Trace($"Assigning materials to {qr.Number} from '{SerialNumber ?? "NULL"}'.");

                                        assignSelectedMaterial(ref generalizedReading);

                                        // Same store handling as the shortcut path; the awaited
                                        // continuation has set the flag before it is checked.
                                        await database.Store(generalizedReading).ContinueWith(task =>
                                        {
                                            afterStore(task, generalizedReading, cancellationToken);
                                        });

                                        if (lastDownloadAndStoreSuccess == true)
                                            break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    logger.Error(ex, $"Error getting generalized reading or storing in database for reading {reading.Number}.");
                                }
                            }
                        }

                        if (lastDownloadAndStoreSuccess == false)
                        {
                            logger.Error($"Reached the max number of retrys for '{SerialNumber ?? "NULL"}', " +
                                         $"query reading {qr.Number}. Skipping.");
                        }

                        reading = null;
                    }
                }

                queryReadings = null;
            }

            logger.Trace($"Synchronization of '{SerialNumber ?? "NULL"}' completed.");

            Status = SynchronisationStatus.COMPLETED;

            checkUpdateDevice();

            onSynchronizationEnd(new SynchronisationInfo(firstSyncReading, currentSyncReading, finalSyncReading));
        }

        /// <summary>
        /// Asks the device for its reading list and keeps the entries that are not teach-mode
        /// readings and that the database reports as absent. A negative count or a failed query
        /// returns success false, the latter after crashed has ended the session. An empty device
        /// list returns success with an empty array.
        /// </summary>
        protected (bool success, QueryReading[] queryReadings) getQueryReadings(short numberOfReadings, CancellationToken cancellationToken)
        {
            if (numberOfReadings < 0)
                return (false, null);

            logger.Trace($"Query readings on '{SerialNumber ?? "NULL"}'");

            if (downloader.QueryReadings(numberOfReadings, out var queryResults, out var deviceStatus, device))
            {
                logger.Trace($"Successfully queried readings on '{SerialNumber ?? "NULL"}'");
            }
            else
            {
                logger.Error($"Could not query readings on '{SerialNumber ?? "NULL"}'");

                crashed(SynchronisationError.COMMUNICATION_ERROR, cancellationToken);

                return (false, null);
            }

            var results = new List<QueryReading>();

            if (queryResults.None() == true)
                return (true, queryResults.ToArray());

            // The highest-numbered entry anchors firstReading: if it is already stored, the
            // database reading with the same device timestamp becomes firstReading, which
            // afterStore then keeps as the first sync reading.
            var last = queryResults.OrderByDescending(qr => qr.Number).First();

            var exists = database.Exists(last).GetAwaiter().GetResult();

            if (exists == true)
            {
                firstReading =  database.Get(Readings.Where.DeviceTimeStampIs(new Generalized.Condition.Comparison<DateTime>(last.TimeStamp, Relation.EQUAL))).GetAwaiter().GetResult().First();
            }


            foreach (var qr in queryResults)
            {
                // Teach-mode entries are skipped without a database check.
                if (qr.Mode.IsTeachMode() == false)
                {
                    exists = database.Exists(qr).GetAwaiter().GetResult();

                    // Only an explicit false adds the entry; true or no answer leaves it out.
                    if (exists == false)
                    {
                        logger.Trace($"Add query reading {qr.Number} of {Device.SerialNumber} to synchronization.");

                        results.Add(qr);
                    }
                    else
                    {
                        logger.Trace($"Ignore query reading {qr.Number} of {Device.SerialNumber} for synchronization; reason: TeachMode.");

                    }
                }
            }

            return (true, results.ToArray());
        }

        /// <summary>
        /// Returns the device's reading count, or -1 when counting fails, after crashed has closed
        /// the connection with COMMUNICATION_ERROR. Callers treat -1 as failure: getQueryReadings
        /// rejects negatives and waitForNewReadings ignores counts of 0 or less.
        /// </summary>
        protected short countReadings(CancellationToken cancellationToken)
        {
            logger.Trace($"Count readings on '{SerialNumber ?? "NULL"}'");

            if (downloader.CountReadings(out var result))
            {
                logger.Trace($"{result} readings found on '{SerialNumber ?? "NULL"}'");
            }
            else
            {
                logger.Error($"Could not count readings on '{SerialNumber ?? "NULL"}'");

                crashed(SynchronisationError.COMMUNICATION_ERROR, cancellationToken);

                result = -1;
            }

            return result;
        }

        /// <summary>
        /// Opens the downloader and checks that it answers; either failure calls crashed with
        /// COMMUNICATION_ERROR, which closes the connection, and returns false.
        /// </summary>
        protected bool openConnection(CancellationToken cancellationToken)
        {
            if (downloader.OpenConnection() == true)
            {
                logger.Trace("Connection to XL2 / XL3 /DXL established.");
            }
            else
            {
                logger.Error("Could not open connection to XL2 / XL3 / DXL.");

                crashed(SynchronisationError.COMMUNICATION_ERROR, cancellationToken);

                return false;
            }

            if (downloader.TestConnection() == true)
            {
                logger.Trace("Communication with XL2 / XL3 /DXL ok.");
            }
            else
            {
                logger.Error("Could not communicate with XL2 / XL3 / DXL.");

                crashed(SynchronisationError.COMMUNICATION_ERROR, cancellationToken);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Polls the device every recheckDelay seconds until its count differs from
        /// numberOfReadings. For example, with 120 readings at the last count and the device now
        /// reporting 121, it returns and startDownloadAsync starts a new pass. A lost connection or
        /// cancellation ends the session instead.
        /// </summary>
        protected void waitForNewReadings(CancellationToken cancellationToken, short numberOfReadings)
        {
            while (true)
            {
                var startTime = DateTime.UtcNow;

                // Sleeps in recheckSingleDelay-millisecond slices until five seconds of UTC wall
                // time have passed.
                while (DateTime.UtcNow - startTime < TimeSpan.FromSeconds(recheckDelay))
                    Thread.Sleep(recheckSingleDelay);

                checkUpdateDevice();

                if (Connection?.IsAvailable() != true || downloader.TestConnection() == false)
                {
                    logger.Info($"Connection on '{Connection?.Interface ?? "NULL"}' to '{SerialNumber ?? "NULL"}' lost.");

                    endAndNotify();

                    return;
                }

                if (cancellationToken.IsCancellationRequested)
                {
                    endAndNotify();

                    return;
                }

                logger.Trace($"Checking for new readings on '{SerialNumber ?? "NULL"}'.");

                var readingCount = countReadings(cancellationToken);

                // A count of 0, or the -1 failure value, never counts as new readings; a lower
                // positive count also differs and so also triggers a new pass.
                if (readingCount > 0 && numberOfReadings != readingCount)
                {
                    logger.Trace($"'{SerialNumber ?? "NULL"}' seems to have new readings.");

                    return;
                }

                logger.Trace($"'{SerialNumber ?? "NULL"}' has no new readings.");
            }
        }

        /// <summary>
        /// Does nothing once isEnded is set. A failure inside end is logged, and the device refresh
        /// and the end event are still raised.
        /// </summary>
        protected void endAndNotify()
        {
            if (isEnded == false)
            {
                try
                {
                    end();
                }
                catch (Exception ex)
                {
                    logger.Warn(ex, $"Could not close downloader for '{SerialNumber ?? "NULL"}'.");
                }

                logger.Info($"Synchronization of device '{SerialNumber ?? "NULL"}' ended!");

                checkUpdateDevice();

                onSynchronizationEnd(new SynchronisationInfo(firstSyncReading, currentSyncReading, finalSyncReading));
            }
        }

        /// <summary>
        /// Closes the downloader, marks the task disconnected and ended and raises onEnded, without
        /// the synchronisation end info that endAndNotify adds.
        /// </summary>
        private void end()
        {
            downloader.CloseConnection();

            Connected = false;

            isEnded = true;

            onEnded();
        }

        /// <summary>
        /// Continuation for each database Store. On success it records the reading as the latest
        /// synchronised one and takes it as firstReading if none is set. It writes both storage ids
        /// and the timestamp into Device via SetLastSync and persists them with UpdateSync. It then
        /// raises onReadingReceived and sets lastDownloadAndStoreSuccess. A false result calls
        /// crashed with DATABASE_ERROR, which closes the connection and ends the session.
        /// </summary>
        protected void afterStore(Task<bool> task, Generalized.Reading reading, CancellationToken cancellationToken)
        {
            if (task.Result == true)
            {
                logger.Trace($"Stored reading {reading.Number} from '{SerialNumber ?? "NULL"}'.");

                if (firstReading == null)
                {
                    firstReading = reading;
                }

                lastSyncReading = reading.Number;

                lastSyncReadingTimeStamp = reading.TimeStamp;

                checkUpdateDevice();

                // A missing StorageId on either reading throws here, before UpdateSync and the
                // success flag, so the attempt counts as failed in the calling retry loop.
                Device.SetLastSync(reading.StorageId ?? throw new Exception("not stored stored lastReading???"),
                                   firstReading.StorageId ?? throw new Exception("not stored stored reading???"),
                                   lastSyncReadingTimeStamp, DateTime.Now, false);

                // A failed UpdateSync is only logged; the reading still counts as stored.
                if (database.UpdateSync(Device).GetAwaiter().GetResult() == false)
                {
                    logger.Error($"Could not update device sync after {reading.Number} from '{SerialNumber ?? "NULL"}'.");
                }

                onReadingReceived(reading, new SynchronisationInfo(firstSyncReading, currentSyncReading, finalSyncReading), true);

                lastDownloadAndStoreSuccess = true;

                NewlySynchronisedReadings.Add(reading);
            }
            else
            {
                logger.Error($"Could not store reading {reading.Number} from '{SerialNumber ?? "NULL"}'.");

                crashed(SynchronisationError.DATABASE_ERROR, cancellationToken);
            }
        }

        /// <summary>
        /// Handles a fatal error. It first persists Device's sync state when Device.GetStorage() is
        /// true and lastSyncReading is above 0. With keepConnected, it raises the error and waits
        /// recheckDelay seconds, repeating until the link drops or cancellation, then ends through
        /// endAndNotify. Otherwise it closes the downloader at once, marks the task ended and
        /// raises the error without onEnded or the end event.
        /// </summary>
        protected void crashed(SynchronisationError error, CancellationToken cancellationToken, bool keepConnected = false)
        {
            if (Device == null)
            {
                logger.Error("Could not get device.");
            }
            else if (Device.GetStorage() && lastSyncReading > 0)
            {
                if (database.UpdateSync(Device).GetAwaiter().GetResult() == false)
                {
                    logger.Error($"Could not update device sync after {currentSyncReading} for '{SerialNumber ?? "NULL"}'.");
                }
            }

            if (keepConnected)
            {
                do
                {

                    onSynchronizationError(error);

                    var startTime = DateTime.UtcNow;
                    while (DateTime.UtcNow - startTime < TimeSpan.FromSeconds(recheckDelay))
                        Thread.Sleep(recheckSingleDelay);

                    if (Connection?.IsAvailable() != true || downloader.TestConnection() == false)
                    {
                        logger.Info($"Connection on '{Connection?.Interface ?? "NULL"}' to '{SerialNumber ?? "NULL"}' lost.");

                        endAndNotify();

                        return;
                    }

                } while (!cancellationToken.IsCancellationRequested);

                // If the cancellation callback has already ended the session, this call does
                // nothing.
                endAndNotify();
            }
            else
            {
                downloader.CloseConnection();

                Connected = false;

                // Sets isEnded directly, so a later endAndNotify, including the one run on
                // cancellation, raises no end event.
                isEnded = true;

                onSynchronizationError(error);
            }
        }

    }
}
