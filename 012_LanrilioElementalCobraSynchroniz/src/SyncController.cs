/*
 * Coordinates device synchronisation from device discovery through download. The constructor
 * starts an asynchronous load of the factory material libraries from the database. Start blocks
 * until that load finishes, then starts an NDT watcher and the device connector. Each connection
 * reported by the connector becomes a SyncTask of the matching device group; the task retrieves
 * its device, passes a licence check and duplicate-connection arbitration, and then downloads,
 * while its events are re-raised from this controller. All tasks live in one list guarded by a
 * reader/writer lock, and Stop unhooks the event sources before stopping and clearing every task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.Common.Licensing;
using Lanrilio.Elemental.Database;
using Lanrilio.Elemental.Downloader;
using Lanrilio.Elemental.Downloader.Katana;
using Lanrilio.Elemental.Downloader.XL23D;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Materials;
using NLog;
using Lanrilio.Elemental.FenXT;
using Lanrilio.Extentions;
using Device = Lanrilio.Elemental.Generalized.Device;

namespace Lanrilio.Elemental.Cobra.Synchronizer
{
    public class SyncController
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The TCP port the XL2 / XL3 / DXL TCP downloaders connect to.
        /// </summary>
        private const int XL23D_TCP_PORT = 2000;
        /// <summary>
        /// Milliseconds slept per check in handleNewConnection's wait loop; with the cap of 20
        /// retries the loop sleeps at most 21 times, about 2.1 s, before giving up on the
        /// connection.
        /// </summary>
        private const int SINGLE_RETRY_TIMEOUT = 100;

        /// <summary>
        /// Passed unchanged into the constructor of each sync task created in handleNewConnection.
        /// </summary>
        private bool isRemoteConnected;
        private DeviceConnector deviceConnector;
        private NdtWatcher ndtWatcher;
        /// <summary>
        /// One entry per handled connection; reads go through syncTasksLock's read lock, and every
        /// add or remove runs under its write lock, either taken directly or held by the caller of
        /// handleNewConnection.
        /// </summary>
        private List<SyncTask> syncTasks;
        private ReaderWriterLockSlim syncTasksLock;
        /// <summary>
        /// Stays null until the load continuation chain stores either the database result or an
        /// empty array, so Start treats null as "still loading".
        /// </summary>
        private MaterialLibrary[] factoryMaterialLibraries;
        /// <summary>
        /// Signalled by the last continuation of the load and never reset, so after a reload it is
        /// already set and Start must also re-check the field itself.
        /// </summary>
        private ManualResetEvent factoryMaterialLibrariesHandle;
        /// <summary>
        /// Set only once a load has actually begun, which lets Start retry the load when the
        /// constructor skipped it because Database was null.
        /// </summary>
        private bool factoryMaterialLibrariesLoadStarted;
        /// <summary>
        /// Receives the interface string of each LANRILIO connection that gets a task; nothing in
        /// this class removes entries.
        /// </summary>
        private List<string> connectedFenxtDevices;

        public event ReadingReceivedHandler ReadingSyncronized;
        public event DeviceSynchronisationStatusUpdateHandler SynchronisationStatusChanged;
        public event Common.DeviceReceivedHandler NewDeviceReceived;
        public event Common.DeviceReceivedHandler RemoveDevice;
        public event BooleanChangedHandler NdtChanged;

        /// <summary>
        /// The material load is started before the device connector and the task list exist; with a
        /// null database it does nothing here, and Start retries it using whatever Database holds
        /// by then.
        /// </summary>
        public SyncController(bool isRemoteConnected, IDatabase database = null)
        {
            Database = database;
            this.isRemoteConnected = isRemoteConnected;

            Lanrilio.Elemental.Cobra.Common.Licensing.LicensingHelper.LicenseUpdated += licenseUpdated;

            factoryMaterialLibrariesHandle = new ManualResetEvent(false);
            logger.Trace("Start getting material libraries.");
            startGetFactoryMaterialLibraries();

            deviceConnector = new DeviceConnector();
            syncTasks = new List<SyncTask>();
            syncTasksLock = new ReaderWriterLockSlim();
            connectedFenxtDevices = new List<string>();
        }

        #region Properties

        /// <summary>
        /// Stays true after the connector stops while any task remains in the list. The read lock
        /// is tried once, and anyActiveTasks keeps its false default unless the lambda runs.
        /// </summary>
        public bool IsRunning
        {
            get
            {
                if (deviceConnector.IsRunning)
                    return true;

                var anyActiveTasks = false;
                syncTasksLock.TryReadLockOnce(() => { anyActiveTasks = syncTasks.Any(); });

                return anyActiveTasks;
            }
        }

        /// <summary>
        /// The getter reports WiFi as active when either the general or the FenxT flag is on. The
        /// setter always forwards the value to the FenxT flag, but only changes the general WiFi
        /// watcher with a professional licence.
        /// </summary>
        public bool IsWiFiActive
        {
            get
            {
                return deviceConnector.IsWiFiActive || deviceConnector.IsWiFiActiveFenxT;
            }
            set
            {
                deviceConnector.IsWiFiActiveFenxT = value;
                if (!Lanrilio.Elemental.Cobra.Common.Licensing.LicensingHelper.HasProfessionalLicense)
                {
                    return;
                }
                if (value)
                {
                    if (deviceConnector != null)
                    {
                        logger.Info("Starting Wifi Watcher...");
                        deviceConnector.IsWiFiActive = true;
                    }
                    else
                        logger.Warn("Unable to start Wifi Watcher! DeviceConnector is NULL.");
                }
                else
                {
                    if (deviceConnector != null)
                    {
                        logger.Info("Stopping Wifi Watcher...");
                        deviceConnector.IsWiFiActive = false;

                        // Wireless tasks are copied out under the read lock and then stopped after
                        // it is released, so StopDownload never runs while the lock is held; a
                        // lock failure or an exception leaves an empty list, and nothing is
                        // stopped.
                        var wirelessSyncTasks = new List<SyncTask>();
                        try
                        {
                            wirelessSyncTasks = syncTasksLock.TryReadLockOnce(() =>
                                {
                                    // IsWireless is a nullable bool read with .Value here, unlike
                                    // handleNewConnection, which compares it with true.
                                    return syncTasks.Where(task => task.Connection.IsWireless.Value).ToList();
                                },
                                    () =>
                                    {
                                        logger.Error("Could not acquire lock to get wireless sync tasks.");
                                        return new List<SyncTask>();
                                    });
                        }
                        catch (Exception e)
                        {
                            logger.Error(e, "Error getting wireless sync tasks.");
                            wirelessSyncTasks = new List<SyncTask>();
                        }
                        foreach (var syncTask in wirelessSyncTasks)
                        {
                            try
                            {
                                syncTask.StopDownload();
                            }
                            catch (Exception e)
                            {
                                logger.Error(e, "Could not stop wireless sync task for serial '" + (syncTask?.SerialNumber ?? "NULL") + "'.");
                            }
                        }
                        logger.Info("Wifi Watcher has been stopped.");
                    }
                    else
                        logger.Warn("Unable to stop Wifi Watcher! DeviceConnector is NULL.");
                }
            }
        }

        public string[] ManualConnections
        {
            get
            {
                return deviceConnector.ManualConnections;
            }
            set
            {
                deviceConnector.ManualConnections = value;
            }
        }

        /// <summary>
        /// False before Start and after Stop, because Stop sets ndtWatcher back to null.
        /// </summary>
        public bool IsNdtRunning
        {
            get
            {
                return ndtWatcher?.IsRunning ?? false;
            }
        }

        public IDatabase Database
        { get; set; }
        #endregion Properties

        /// <summary>
        /// The flags are handed to the device connector. The method returns early without changes
        /// if the connector is already running.
        /// </summary>
        public void Start(bool isWiFiActive = true,bool isWiFiActiveFenxT = true)
        {
            if (deviceConnector.IsRunning)
            {
                logger.Error("Trying to start the synchronizer but it is already running.");
                return;
            }

            if (!factoryMaterialLibrariesLoadStarted)
                startGetFactoryMaterialLibraries();

            logger.Trace("Wait for the factory material libraries to be loaded.");
            // Waits in 5 s slices and re-checks the field instead of trusting the handle alone,
            // because the handle may already be set by an earlier load. A failed load stores an
            // empty array, which also ends the loop.
            while (factoryMaterialLibraries == null)
            {
                factoryMaterialLibrariesHandle.WaitOne(5000);
            }

            logger.Trace("Starting NdtWatcher.");
            // A fresh watcher is created on each start, and Stop discards it.
            ndtWatcher = new NdtWatcher();
            ndtWatcher.NdtChanged += ndtChange;
            ndtWatcher.Start();

            logger.Trace("Starting Synchronizer.");

            // Handlers are attached before deviceConnector.Start so that connections reported
            // during start-up already reach deviceConnected.
            deviceConnector.DeviceConnected += deviceConnected;
            deviceConnector.DeviceDisconnected += deviceDisconnected;
            deviceConnector.Start(isWiFiActive,isWiFiActiveFenxT);

            logger.Trace("The Sync-Controller finished loading.");
        }

        /// <summary>
        /// Runs in a fixed order: detach the NDT handler and stop the watcher, detach the connector
        /// handlers and stop the connector, and only then stop and clear tasks. Unhooking first
        /// keeps connections reported during shutdown from adding new tasks.
        /// </summary>
        public void Stop()
        {
            if (!IsRunning)
            {
                logger.Error("Trying to stop the synchronizer but it is not running.");
                return;
            }

            logger.Trace("Stopping the synchronizer.");

            // ndtWatcher can be null here when only leftover tasks made IsRunning true, so the
            // unsubscribe is wrapped and failures are ignored.
            try { ndtWatcher.NdtChanged -= ndtChange; }
            catch { }

            logger.Trace("Stopping the NdtWatcher.");
            ndtWatcher?.Stop();

            try { deviceConnector.DeviceConnected -= deviceConnected; }
            catch { }

            try { deviceConnector.DeviceDisconnected -= deviceDisconnected; }
            catch { }

            logger.Trace("Stopping the device connector.");
            deviceConnector?.Stop();

            // StopDownload runs for each task while the write lock is held; if the lock times out,
            // the tasks stay in the list and are neither stopped nor cleared.
            if (syncTasks != null && syncTasksLock.TryEnterWriteLock(Global.LOCK_TIMEOUT))
            {
                foreach (var syncTask in syncTasks)
                {
                    try
                    {
                        syncTask.StopDownload();
                    }
                    catch (Exception e)
                    {
                        logger.Error(e, "Unable to stop sync task for serial number '" + (syncTask?.SerialNumber ?? "NULL") + "'.");
                    }
                }
                syncTasks?.Clear();
                syncTasksLock.ExitWriteLock();
            }
            else
                logger.Error("Unable to acquire lock for sync tasks during stop.");

            ndtWatcher = null;

            logger.Trace("Synchronizer stopped.");
        }

        /// <summary>
        /// Uses the first task whose device matches the serial number and device type. With no
        /// match it reports status NONE, no connection, zero counters and not connected.
        /// </summary>
        public DeviceSynchronisationStatusContainer GetCurrentStatus(Device device)
        {
            var syncTask = findSyncTaskForDevice(device);
            if (syncTask != null)
                return new DeviceSynchronisationStatusContainer(device, syncTask.Connection, syncTask.Status, syncTask.Info, syncTask.Connected, false);
            else
                return new DeviceSynchronisationStatusContainer(device, null, SynchronisationStatus.NONE, new SynchronisationInfo(0, 0, 0), false, false);
        }

        /// <summary>
        /// Pushes the device to every matching task, logging each failure without stopping the
        /// rest. The result only says whether any task matched, not whether the updates succeeded.
        /// </summary>
        public bool UpdateDevice(Device device)
        {
            var syncTasksForDevice = findSyncTasksForDevice(device);

            foreach (var syncTask in syncTasksForDevice)
            {
                try
                {
                    syncTask.UpdateDevice(device);
                }
                catch (Exception e)
                {
                    logger.Error(e, "Unable to update sync task for device '" + (device?.SerialNumber ?? "NULL") + "'");
                }
            }

            return syncTasksForDevice.Any();
        }

        #region Private Methods

        /// <summary>
        /// A task matches only when both serial numbers are non-null and equal and the device types
        /// agree, so a null device or a device without a serial number matches nothing. The method
        /// never returns null: a lock failure or an exception gives an empty array.
        /// </summary>
        protected SyncTask[] findSyncTasksForDevice(Device device)
        {
            SyncTask[] syncTask = null;
            try
            {
                syncTask = syncTasksLock.TryReadLockOnce(() =>
                {
                    return syncTasks.Where(task => task.Device != null && task.Device.SerialNumber != null && device != null && device.SerialNumber != null && task.Device.SerialNumber.Equals(device.SerialNumber) && task.Device.DeviceType == device.DeviceType).ToArray();
                },
                () =>
                {
                    logger.Error("Unable to acquire lock to get current sync tasks for device '" + (device?.SerialNumber ?? "NULL") + "'.");
                    return null;
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to get sync task for device with serial number '" + (device?.SerialNumber ?? "NULL") + "'");
            }

            return syncTask ?? new SyncTask[0];
        }

        /// <summary>
        /// Same match rule as findSyncTasksForDevice, but only the first hit is returned; no match,
        /// a lock failure or an exception all return null.
        /// </summary>
        protected SyncTask findSyncTaskForDevice(Device device)
        {
            SyncTask syncTask = null;
            try
            {
                syncTask = syncTasksLock.TryReadLockOnce(() =>
                {
                    return syncTasks.FirstOrDefault(task => task.Device != null && task.Device.SerialNumber != null && device != null && device.SerialNumber != null && task.Device.SerialNumber.Equals(device.SerialNumber) && task.Device.DeviceType == device.DeviceType);
                },
                () =>
                {
                    logger.Error("Unable to acquire lock to get current sync tasko for device '" + (device?.SerialNumber ?? "NULL") + "'.");
                    return null;
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to get sync task for device with serial number '" + (device?.SerialNumber ?? "NULL") + "'");
            }

            return syncTask;
        }

        /// <summary>
        /// When NDT starts, every XL23D task found under the read lock is stopped outside the lock.
        /// When NDT closes, the connector is asked to reconnect so those devices get reported
        /// again. handleNewConnection ignores XL23D connections while NDT runs. The event is
        /// re-raised in both cases.
        /// </summary>
        protected void ndtChange(object sender, BooleanChangedEventArgs e)
        {
            if (e.Value)
            {
                logger.Info("NDT is running. Stopping XL2 / XL3 / DXL syncronization.");
                List<SyncTask> xl23SyncTasks = null;

                try
                {
                    xl23SyncTasks = syncTasksLock.TryReadLockOnce(() =>
                    {
                        return syncTasks.Where(task => task is SyncTaskXL23D).ToList();
                    },
                    () =>
                    {
                        logger.Error("Unable to acquire lock to get XL2 / XL3 / DXL sync tasks.");
                        return new List<SyncTask>();
                    });
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "Unable to get sync tasks for XL2 / XL3 / DXL.");
                }

                foreach (var syncTask in xl23SyncTasks)
                {
                    try
                    {
                        syncTask.StopDownload();
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex, "Unable to stop XL2 / XL3 / DXL sync task for serial number '" + (syncTask?.SerialNumber ?? "NULL") + "'.");
                    }
                }
            }
            else
            {
                logger.Info("NDT was closed. Looking for devices to reconnect.");
                deviceConnector.Reconnect();
            }

            NdtChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Looks the task up by its connection's interface string and marks it disconnected. It is
        /// only removed from the list by a continuation 10000 ms later, so for that time
        /// GetCurrentStatus still sees it.
        /// </summary>
        protected void deviceDisconnected(object sender, ConnectedEventArgs e)
        {
            logger.Trace("Device disconnected from '" + (e?.Connection?.Interface ?? "NULL") + "'.");
            SyncTask syncTask = null;

            try
            {
                syncTask = syncTasksLock.TryReadLockOnce(() =>
                {
                    return syncTasks.FirstOrDefault(t => t.Connection.Interface.Equals(e.Connection.Interface));
                },
                () =>
                {
                    logger.Error("Unable to acquire lock to find disconnected device sync task.");
                    return null;
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to get sync task for disconnected device on interface '" + (e?.Connection?.Interface ?? "NULL") + "'");
            }

            if (syncTask != null)
            {
                logger.Trace("Sync task found for connection '" + (e?.Connection?.Interface ?? "NULL") + "'. Stopping the sync now.");
                syncTask.Disconnected();
            }
            else
                logger.Warn("No sync task found for connection '" + (e?.Connection?.Interface ?? "NULL") + "'.");

            // If handleNewConnection has already dropped this not-connected task in the meantime,
            // the delayed removal finds nothing and only logs a warning.
            Task.Delay(10000).ContinueWith(t => { removeSyncTask(syncTask); });
        }

        /// <summary>
        /// The write lock is held, with the long timeout, for all of handleNewConnection, including
        /// its sleep loop and the new task's GetDevice call. If the lock cannot be taken, the
        /// connection is dropped with an error log.
        /// </summary>
        protected void deviceConnected(object sender, ConnectedEventArgs deviceArgs)
        {
            logger.Trace("Device connected at '" + deviceArgs.Connection.Interface + "' connected.");


            if (syncTasksLock.TryEnterWriteLock(Global.LONG_LOCK_TIMEOUT))
            {
                try
                {
                    handleNewConnection(deviceArgs?.Connection);
                }
                catch (Exception e)
                {
                    logger.Error(e, "Error trying to add new device from connection '" + (deviceArgs?.Connection?.Interface ?? "NULL") + "'.");
                }
                finally
                {
                    syncTasksLock.ExitWriteLock();
                }
            }
            else
                logger.Error("Unable to get lock for sync tasks, unable to add new device from connection '" + (deviceArgs?.Connection?.Interface ?? "NULL") + "'.");
        }

        /// <summary>
        /// The caller must hold the write lock, because the list is read and changed directly here.
        /// A null database or a null connection returns before anything is touched.
        /// </summary>
        protected void handleNewConnection(Connection connection)
        {
            if (Database == null)
            {
                logger.Warn("Cannot handle new connection because Database is null.");
                return;
            }
            if (connection == null)
            {
                logger.Error("Cannot handle new connection if it is NULL.");
                return;
            }

            // Every task whose Connected is not true, including null entries, is purged first,
            // which also drops tasks still waiting for their delayed removal after a disconnect.
            var resetTasks = syncTasks.Where(syncTask => syncTask?.Connected != true).ToArray();
            logger.Trace("Remove any not connected tasks.");
            foreach (var resetTask in resetTasks)
                removeSyncTaskWithoutLock(resetTask);

            if (ndtWatcher.IsNdtRunning() && connection.DeviceGroup == DeviceGroup.XL23D)
            {
                logger.Info("Connection of XL2 / XL3 / DXL on " + (connection?.Interface ?? "NULL") + " ignored because NDT / NDTr is running.");
                return;
            }

            // Comparing with true means a connection whose IsWireless is null is treated as wired
            // and is still accepted while WiFi is off.
            if (!IsWiFiActive && connection.IsWireless == true)
            {
                logger.Info("Wireless connection on " + (connection?.Interface ?? "NULL") + " ignored as WiFi sync is currently disabled.");
                return;
            }

            // A task on an equal connection of the same device group either gets replaced, if its
            // status is still NONE, or makes this call return because the connection is already
            // being handled.
            var existingSyncTask = syncTasks.FirstOrDefault(syncTask => (syncTask?.Connection?.Equals(connection) == true) &&
                                                                        (syncTask?.Connection?.DeviceGroup.Equals(connection.DeviceGroup) == true));
            if (existingSyncTask != null)
            {
                if (existingSyncTask.Status == SynchronisationStatus.NONE)
                    removeSyncTaskWithoutLock(existingSyncTask);
                else
                {
                    logger.Info("Connection " + connection?.Mode + " on " + (connection?.Interface ?? "NULL") + " already active.");
                    return;
                }
            }

            var retries = 0;
            // Polls while a connected task still holds an equal connection. For example, if that
            // task stays connected, retries reaches 21 after 21 sleeps of 100 ms, and the
            // connection is abandoned without a task.
            while (syncTasks.Any(syncTask => syncTask.Connection.Equals(connection) && syncTask.Connected))
            {
                if (retries > 20)
                    return;
                Thread.Sleep(SINGLE_RETRY_TIMEOUT);
                retries++;
            }

            logger.Info(connection?.Mode + " connected on " + (connection?.Interface ?? "NULL"));
            SyncTask syncTask;
            try
            {
                // Picks the task type and its downloader from the device group. An unknown group,
                // or any exception while building a task, returns without adding anything.
                switch (connection.DeviceGroup)
                {
                    case DeviceGroup.LANRILIO:
                        logger.Trace("lanrilio device?");
                        syncTask = new SyncTaskFenxT(Database, getFenXTDownloader(connection), connection,
                        factoryMaterialLibraries, isRemoteConnected);
                        connectedFenxtDevices.Add(connection.Interface);
                        break;

                    case DeviceGroup.XL23D:
                        syncTask = new SyncTaskXL23D(Database, getXL23Downloader(connection), connection, factoryMaterialLibraries, isRemoteConnected);
                        break;
                    case DeviceGroup.KATANA:
                        try
                        {
                            syncTask = new SyncTaskKatana(Database, getKatanaDownloader(connection), connection, factoryMaterialLibraries, isRemoteConnected);
                        }
                        catch (FirmwareVersionNotSupportedException e)
                        {
                            logger.Error(e, "Unable to create katana sync task as firmware version '" + (e?.Version ?? "NULL") + "' is not supported.");
                            syncTask = new SyncTaskKatana(connection, e.Version, isRemoteConnected);
                        }
                        break;
                    case DeviceGroup.UNKNOWN:
                    default:
                        logger.Error("Unsupported or unknown device group '" + (connection?.DeviceGroup.ToString() ?? "NULL") + "' on interface '" + (connection?.Interface ?? "NULL") + "', aborting adding new task.");
                        return;
                }
            }
            catch (Exception e)
            {
                logger.Error(e, "Could not get a new sync task for device of group '" + (connection?.DeviceGroup.ToString() ?? "NULL") + "' on interface '" + (connection?.Interface ?? "NULL") + "', aborting adding new task.");
                return;
            }

            logger.Trace("Adding new sync task for connection on " + (syncTask?.Connection?.Interface ?? "NULL"));
            // The task is added and all handlers are attached before GetDevice is called, so its
            // events always find both the list entry and the subscriptions.
            syncTasks.Add(syncTask);
            logger.Trace("Number of sync tasks is now " + (syncTasks?.Count.ToString() ?? "NULL"));
            syncTask.ReadingReceived += syncTaskReadingReceived;
            syncTask.DeviceRetrieved += syncTaskDeviceReceived;
            syncTask.SynchronizationEnd += syncTaskSynchronizationEnd;
            syncTask.RemoveDevice += syncTaskRemoveDevice;
            syncTask.SynchronisationStatusChanged += syncTaskSynchronisationStatusChanged;
            syncTask.Ended += syncTaskEnded;
            syncTask.GetDevice();
        }

        /// <summary>
        /// Serial modes pass the interface string as the port; IP mode must parse as an address,
        /// and hostname mode passes the string on, both on TCP port 2000. For example, a host name
        /// configured in IP mode fails TryParse and throws ArgumentException, which
        /// handleNewConnection logs before aborting.
        /// </summary>
        protected Downloader.XL23D.Downloader getXL23Downloader(Connection connection)
        {
            switch (connection.Mode)
            {
                case Connection.InterfaceMode.SERIAL_RS232:
                case Connection.InterfaceMode.SERIAL_USB:
                    return new Downloader.XL23D.SerialDownloader(connection.Interface);
                case Connection.InterfaceMode.NETWORK_IP:
                    IPAddress ipAddress;
                    if (IPAddress.TryParse(connection.Interface, out ipAddress))
                        return new Downloader.XL23D.TcpDownloader(ipAddress, XL23D_TCP_PORT);
                    else
                    {
                        logger.Error("Could not parse ip address from " + (connection?.Interface ?? "NULL") + ".");
                        throw new ArgumentException("Could not parse ip address from " + (connection?.Interface ?? "NULL") + ".");
                    }
                case Connection.InterfaceMode.NETWORK_HOSTNAME:
                    return new Downloader.XL23D.TcpDownloader(connection.Interface, XL23D_TCP_PORT);
                default:
                    logger.Error($"Cannot connect on {connection.Mode} interface.");
                    throw new NotSupportedException($"Cannot connect on {connection.Mode} interface.");
            }
        }

        /// <summary>
        /// Both network modes pass the interface string to the communicator unchanged; every other
        /// mode throws NotSupportedException.
        /// </summary>
        protected FenXT.Communicator getFenXTDownloader(Connection connection)
        {
            switch (connection.Mode)
            {
                case Connection.InterfaceMode.NETWORK_IP:
                case Connection.InterfaceMode.NETWORK_HOSTNAME:
                    
                        return new Communicator(connection.Interface);
                   

                default:
                    logger.Error($"FenXTCannot connect on {connection.Mode} interface.");
                    throw new NotSupportedException($"Cannot connect on {connection.Mode} interface.");
            }
        }

        /// <summary>
        /// Only IP mode is accepted, and the interface must parse as an address; a host name or a
        /// serial mode throws.
        /// </summary>
        protected Downloader.Katana.Downloader getKatanaDownloader(Connection connection)
        {
            switch (connection.Mode)
            {
                case Connection.InterfaceMode.NETWORK_IP:
                    IPAddress ipAddress;
                    if (IPAddress.TryParse(connection.Interface, out ipAddress))
                        return new WindowsDownloader(ipAddress);
                    else
                    {
                        logger.Error("Could not parse ip address from " + (connection?.Interface ?? "NULL") + ".");
                        throw new ArgumentException("Could not parse ip address from " + (connection?.Interface ?? "NULL") + ".");
                    }
                default:
                    logger.Error($"Cannot connect on {connection.Mode} interface.");
                    throw new NotSupportedException($"Cannot connect on {connection.Mode} interface.");
            }
        }

        /// <summary>
        /// The write lock is tried once; on a timeout the task stays in the list and only an error
        /// is logged.
        /// </summary>
        protected void removeSyncTask(SyncTask syncTask)
        {
            logger.Trace("Removing sync task for connection on " + (syncTask?.Connection?.Interface ?? "NULL") + ".");
            syncTasksLock.TryWriteLockOnce(() =>
                                            {
                                                removeSyncTaskWithoutLock(syncTask);
                                                logger.Trace("Number of sync tasks is now " + (syncTasks?.Count.ToString() ?? "NULL") + ".");
                                            },
                                            () =>
                                            {
                                                logger.Error("Error removing sync task for connection on " + (syncTask?.Connection?.Interface ?? "NULL") + ", could not get lock (timeout).");
                                            });
        }

        /// <summary>
        /// The caller must already hold the write lock. A null task, or one no longer in the list,
        /// makes Remove return false and only logs a warning.
        /// </summary>
        protected void removeSyncTaskWithoutLock(SyncTask syncTask)
        {
            if (syncTasks.Remove(syncTask))
                logger.Trace("Sync task removed for connection on " + (syncTask?.Connection?.Interface ?? "NULL"));
            else
                logger.Warn("Unable to remove sync task for connection on " + (syncTask?.Connection?.Interface ?? "NULL"));
        }

        /// <summary>
        /// Runs once a task has read its device. The device must first pass a licence check, and
        /// then the task competes with any other task for the same device.
        /// </summary>
        protected void syncTaskDeviceReceived(object sender, DeviceReceivedEventArgs e)
        {
            if (!(sender is SyncTask syncTask))
            {
                logger.Error("Sync task in syncTaskDeviceReceived was null.");
                return;
            }

            // The device passes with the ultimate licence or a licence for this device. Otherwise
            // only an ESW1 device under a basic licence passes. For example, a non-ESW1 device
            // under a basic licence without a device licence gets NOT_LICENSED, and its task stays
            // in the list without downloading.
            if (!LicensingHelper.HasLanrilioUltimateLicense && !LicensingHelper.HasDevice(syncTask.Device))
            {
                if (!Lanrilio.Elemental.Cobra.Common.Licensing.LicensingHelper.HasBasicLicense || syncTask.Device.DeviceType != DeviceType.ESW1)
                {
                    SynchronisationStatusChanged?.Invoke(sender, new DeviceSynchronisationStatusUpdateEventArgs(
                        Guid.Empty,
                        new DeviceSynchronisationStatusContainer(
                            syncTask.Device,
                            syncTask.Connection,
                            SynchronisationError.NOT_LICENSED,
                            false,
                            false
                    )));
                    return;
                }
            }

            // The new-device event is raised before duplicate arbitration, so it fires even when
            // this task is discarded below.
            if (e.IsNewDevice)
                NewDeviceReceived?.Invoke(this, new Common.DeviceReceivedEventArgs(e.Device, Guid.Empty));


            SyncTask oldSyncTask = null;
            try
            {
                oldSyncTask = syncTasksLock.TryReadLockOnce(() =>
                {
                    // Finds another task, not this one, for the same serial number and device
                    // type, which means the same device reached over a second connection.
                    return syncTasks.FirstOrDefault(st => st.Device != null && st.Device.SerialNumber != null && syncTask.Device != null && syncTask.Device.SerialNumber != null && st.Device.DeviceType == syncTask.Device.DeviceType && st.Device.SerialNumber.Equals(syncTask.Device.SerialNumber) && st != syncTask);
                },
                () =>
                {
                    logger.Error("Unable to acquire lock to find existing sync task.");
                    return null;
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to get sync task for received device");
            }

            if (oldSyncTask == null)
            {
                logger.Trace("Starting sync task for '" + (syncTask?.SerialNumber ?? "NULL") + "'.");
                try
                {
                    syncTask.StartDownload();
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "Unable to start download for device '" + (e?.Device?.SerialNumber ?? "NULL") + "'");
                }
            }
            else
            {
                //Ãœberschreibe falls neue Verbindung kabelgebunden
                if (syncTask.Connection.IsWireless != true && oldSyncTask.Connection.IsWireless == true)
                {
                    logger.Trace("New wired connection for " + syncTask.SerialNumber + ", killing old task.");
                    oldSyncTask.SendsSynchronizationUpdate = false;
                    try
                    {
                        oldSyncTask.StopDownload();
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex, "Unable to stop download for device '" + (oldSyncTask?.SerialNumber ?? "NULL") + "'");
                    }
                    var retries = 0;
                    while (oldSyncTask.Connected && retries < 200)
                    {
                        Thread.Sleep(50);
                        retries++;
                    }
                    if (oldSyncTask.Connected)
                        logger.Warn("Existing sync task for device '" + (oldSyncTask?.SerialNumber ?? "NULL") + "' still running.");
                    removeSyncTask(oldSyncTask);

                    try
                    {
                        syncTask.StartDownload();
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex, "Unable to start download for device '" + (e?.Device?.SerialNumber ?? "NULL") + "'");
                    }
                }
                else
                {
                    logger.Trace("Existing sync task for " + e.Device.SerialNumber + " is wired, killing new task.");
                    syncTask.SendsSynchronizationUpdate = false;
                    try
                    {
                        syncTask.StopDownload();
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex, "Unable to start download for new sync task of device '" + (syncTask?.SerialNumber ?? "NULL") + "'");
                    }
                    removeSyncTask(syncTask);
                }
            }
        }

        protected void syncTaskReadingReceived(object sender, ReadingReceivedEventArgs e)
        {
            // Readings are re-raised with the controller as sender.
            ReadingSyncronized?.Invoke(this, e);
        }

        protected void syncTaskSynchronisationStatusChanged(object sender, DeviceSynchronisationStatusUpdateEventArgs e)
        {
            // Unlike readings, status updates keep the originating task as sender.
            SynchronisationStatusChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// A task that ends is removed from the list through one attempt at the write lock.
        /// </summary>
        protected void syncTaskEnded(object sender, EventArgs e)
        {
            if (sender is SyncTask syncTask)
                removeSyncTask(syncTask);
            else
                logger.Warn("Ended event raised by an object that is no sync task. " + $"Object was of type '{sender.GetType()}'.");
        }

        protected void syncTaskSynchronizationEnd(object sender, EventArgs e)
        {
            if (sender is SyncTask syncTask)
                logger.Trace("Finished with synchronization of " + syncTask.SerialNumber + ".");
        }

        protected void syncTaskRemoveDevice(object sender, Common.DeviceReceivedEventArgs e)
        {
            RemoveDevice?.Invoke(this, e);
        }

        /// <summary>
        /// Does nothing without a database. The flag is set and the field cleared before the
        /// asynchronous call, so Start will wait for this load's result.
        /// </summary>
        protected void startGetFactoryMaterialLibraries()
        {
            if (Database == null)
                return;

            factoryMaterialLibrariesLoadStarted = true;
            factoryMaterialLibraries = null;

            // A faulted load makes task.Result throw inside the first continuation, which then
            // faults. The OnlyOnFaulted step logs that failure and stores an empty array; after a
            // successful load it is cancelled instead. The last continuation has no options and
            // sets the handle in both cases.
            Database.GetFactoryMaterialLibraries()
                .ContinueWith(task => factoryMaterialLibraries = task.Result)
                .ContinueWith(task =>
                    {
                        logger.Error(task.Exception, "Could not get factory material libraries");
                        factoryMaterialLibraries = new MaterialLibrary[0];
                    }, TaskContinuationOptions.OnlyOnFaulted)
                .ContinueWith(task => factoryMaterialLibrariesHandle.Set());
        }

        protected void licenseUpdated(object sender, EventArgs e)
        {
        }

        #endregion Private Methods
    }
}
