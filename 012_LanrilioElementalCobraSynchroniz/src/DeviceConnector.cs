using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Lanrilio.Elemental.Cobra.Common.Licensing;
using Lanrilio.Elemental.Downloader;
using Lanrilio.Extentions;
using NLog;

namespace Lanrilio.Elemental.Cobra.Synchronizer
{
    /// <summary>
    /// Centralized class for connecting to Cobra HD devices
    /// </summary>
    public class DeviceConnector
    {
        /// <summary>
        /// NLog Logger
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Recheck delay for manual connections
        /// </summary>
        private const int manualConnectionsRecheckDelay = 5000;

        /// <summary>
        /// Declaration of the event for handling a connected CobraHD device
        /// </summary>
        public event ConnectedEventHandler DeviceConnected;

        /// <summary>
        /// Declaration of the event for handling a disconnected CobraHD device
        /// </summary>
        public event ConnectedEventHandler DeviceDisconnected;

        /// <summary>
        /// WiFiWatcher for finding WiFi devices
        /// </summary>
        protected WiFiBroadcastWatcher WiFiWatcher;

        /// <summary>
        /// Zeroconf for finding bonjour devices
        /// </summary>
        protected ZeroconfWatcher zeroconfWatcher;

        /// <summary>
        /// USBWatcher for finding USB devices
        /// </summary>
        protected UsbWatcher usbWatcher;

        /// <summary>
        /// List of manual connection strings
        /// </summary>
        protected string[] manualConnections;

        /// <summary>
        /// Lock object for accessing the manual connections
        /// </summary>
        protected ReaderWriterLockSlim manualConnectionsLock;

        /// <summary>
        /// Timer used for checking manual connections
        /// </summary>
        protected Timer manualConnectionsCheckTimer;

        /// <summary>
        /// Constructor
        /// </summary>
        public DeviceConnector()
        {
            // Starts stopped with an empty list, so the manual check loop has nothing to read
            // until ManualConnections is set and Start runs.
            IsRunning = false;
            manualConnections = new string[0];
            manualConnectionsLock = new ReaderWriterLockSlim();
            // Subscribed once for the life of the object, so losing the professional licence stops
            // WiFi even when the connector is not running.
            LicensingHelper.AddLicenseUpdatedHandler(licensingHelper_LicenseUpdated);
        }

        /// <summary>
        /// Gets and sets a list of 'connection strings' we should manually try to connect with, including hostnames and IP addresses and COM strings.
        /// </summary>
        public string[] ManualConnections
        {
            get
            {
                // Readers get a copy of the array, so callers can iterate while another thread
                // replaces the list.
                if (manualConnectionsLock.TryEnterReadLock(Global.LOCK_TIMEOUT))
                {
                    try
                    {
                        var copiedArray = new string[manualConnections.Length];
                        Array.Copy(manualConnections, copiedArray, manualConnections.Length);
                        return copiedArray;
                    }
                    catch (Exception e)
                    {
                        logger.Error(e, "Unable to get and copy the manual connections. Returning empty.");
                        return new string[0];
                    }
                    finally
                    {
                        manualConnectionsLock.ExitReadLock();
                    }
                }
                // A lock timeout after LOCK_TIMEOUT (5000 ms) is treated like an empty list, so
                // one check pass simply skips all manual entries.
                logger.Error("Unable to get lock to get the manual connections. Returning empty.");
                return new string[0];
            }
            set
            {
                // If the write lock is not taken within LOCK_TIMEOUT, the new list is dropped and
                // the old one stays in use.
                if (manualConnectionsLock.TryEnterWriteLock(Global.LOCK_TIMEOUT))
                {
                    try
                    {
                        // Null becomes an empty array so the getter and the check loop never see
                        // null.
                        manualConnections = value ?? new string[0];
                    }
                    catch (Exception e)
                    {
                        logger.Error(e, "Unable to set the manual connections.");
                    }
                    finally
                    {
                        manualConnectionsLock.ExitWriteLock();
                    }
                }
                else
                {
                    logger.Error("Unable to get lock to set the manual connections.");
                    return;
                }
            }
        }

        /// <summary>
        /// Starts the watchers
        /// </summary>
        /// <param name="isWiFiActive"></param>
        /// <param name="isWiFiActiveFenxT"></param>
        public void Start(bool isWiFiActive = true, bool isWiFiActiveFenxT = true)
        {
            // check if we're running
            if(IsRunning)
            {
                logger.Error("Cannot start device connector as it is already running.");
                return;
            }

            // USB and Zeroconf start without a licence check; only WiFi broadcast and the manual
            // checks need the professional licence.
            checkAndStartUsbWatcher();
            checkAndStartZeroconfWatcher();
            if (isWiFiActive && LicensingHelper.HasProfessionalLicense)
            {
                checkAndStartWiFiWatcher();
            }
            // Set before IsRunning so the Zeroconf filter already sees the flag when the first
            // events arrive.
            IsWiFiActiveFenxT = isWiFiActiveFenxT;
            IsRunning = true;
            logger.Error("Starting manual connections timer."); // error level so it always shows up in the log
            // Fires once at once (period Infinite); checkManualConnections re-arms the timer
            // itself, so passes never overlap.
            manualConnectionsCheckTimer = new Timer(checkManualConnections, null, Timeout.Infinite, Timeout.Infinite);
            manualConnectionsCheckTimer.Change(0, Timeout.Infinite);
        }

        /// <summary>
        /// Stops all watchers
        /// </summary>
        public void Stop()
        {
            // Cleared first so a manual check pass already under way stops at its next entry and
            // does not re-arm the timer.
            IsRunning = false;
            checkAndStopUsbWatcher();
            checkAndStopZeroconfWatcher();
            checkAndStopWiFiWatcher();
        }

        /// <summary>
        /// Determines whether the device connector is running (even if no devices connected)
        /// </summary>
        public bool IsRunning { get; protected set; }

        /// <summary>
        /// Determines whether the WiFi is activated
        /// </summary>
        public bool IsWiFiActive
        {
            // A null watcher reads as false, so this reflects the watcher actually running rather
            // than the value last set.
            get { return (WiFiWatcher?.IsWatching == true); }
            set
            {
                // check value
                if (value && LicensingHelper.HasProfessionalLicense)
                {
                    // check if we're running
                    if (!(WiFiWatcher?.IsWatching ?? false))
                    {
                        // A new watcher is made each time because stopping below throws the old
                        // one away.
                        WiFiWatcher = new WiFiBroadcastWatcher();
                        WiFiWatcher.WiFiConnected += watcherDeviceConnected;
                        WiFiWatcher.StartWatcher();
                        logger.Trace("WiFi Watcher started.");
                    }
                }
                else
                {
                    // check if we're running
                    if (WiFiWatcher?.IsWatching == true)
                    {
                        WiFiWatcher.WiFiConnected -= watcherDeviceConnected;
                        WiFiWatcher.StopWatcher();
                        WiFiWatcher = null;
                        logger.Trace("WiFi Watcher stopped.");
                    }
                }
            }
        }

        /// <summary>
        /// Determines if the WiFi is activated from zeroconf (not 169.254.*) for a FenXT device. Some FenXT devices cannot receive a zeroconf.
        /// </summary>
        public bool IsWiFiActiveFenxT { get; set; }

        /// <summary>
        /// Simple call to check for already connected devices
        /// </summary>
        public void Reconnect()
        {
            usbWatcher?.LookForAlreadyConnected();
        }

        #region Connection Watcher functions

        /// <summary>
        /// Checks and starts the USB watcher
        /// </summary>
        protected void checkAndStartUsbWatcher()
        {
            // Stopped watchers are replaced, not restarted, so each Start wires its handlers to a
            // fresh instance.
            if (usbWatcher?.IsWatching != true)
            {
                usbWatcher = new UsbWatcher();
                usbWatcher.UsbConnected += watcherDeviceConnected;
                usbWatcher.UsbDisconnected += watcherDeviceDisconnected;
                // Started on a worker task so a slow USB start does not block Start; failures are
                // only logged.
                Task.Factory.StartNew(() =>
                {
                    usbWatcher.StartWatcher();
                    logger.Trace("USB Watcher started.");
                }).ContinueWith(task =>
                {
                    logger.Error(task.Exception, "Error starting USB Watcher."); // error so it always shows in the log
                }, TaskContinuationOptions.OnlyOnFaulted);
            }
        }

        /// <summary>
        /// Checks and starts the Zeroconf watcher
        /// </summary>
        protected void checkAndStartZeroconfWatcher()
        {
            if (zeroconfWatcher?.IsWatching != true)
            {
                zeroconfWatcher = new ZeroconfWatcher();
                zeroconfWatcher.WiFiConnected += checkZeroconfThenWatcherDeviceConnected; 
                Task.Factory.StartNew(() =>
                {
                    zeroconfWatcher.StartWatcher();
                    logger.Trace("Zeroconf Watcher started.");
                }).ContinueWith(task =>
                {
                    logger.Error(task.Exception, "Error starting Zeroconf Watcher."); // error so it always shows in the log
                }, TaskContinuationOptions.OnlyOnFaulted);
            }
        }

        /// <summary>
        /// Check if it's a 169.254.* (or fenxt device and active)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkZeroconfThenWatcherDeviceConnected(object sender, ConnectedEventArgs e)
        {
            // Link-local 169.254.* addresses always pass; other Zeroconf finds pass only when
            // IsWiFiActiveFenxT is true.
            if (e.Connection.Interface.Contains("169.254.") || IsWiFiActiveFenxT)
            {
                watcherDeviceConnected(sender, e);
            }
        }

        /// <summary>
        /// Checks and starts the WiFi watcher.
        /// </summary>
        protected void checkAndStartWiFiWatcher()
        {
            // Checked here as well as in Start so this helper cannot start WiFi without the
            // professional licence.
            if (!LicensingHelper.HasProfessionalLicense)
                return;
            if (WiFiWatcher?.IsWatching != true)
            {
                WiFiWatcher = new WiFiBroadcastWatcher();
                WiFiWatcher.WiFiConnected += watcherDeviceConnected;
                WiFiWatcher.StartWatcher();
                logger.Trace("WiFi Watcher started.");
            }
        }

        /// <summary>
        /// Checks and stops the USB watcher
        /// </summary>
        protected void checkAndStopUsbWatcher()
        {
            if (usbWatcher?.IsWatching == true)
            {
                usbWatcher.StopWatcher();
                logger.Trace("USB Watcher stopped.");
            }
        }

        /// <summary>
        /// Checks and stops the WiFi watcher
        /// </summary>
        protected void checkAndStopWiFiWatcher()
        {
            // Unlike the IsWiFiActive setter, this keeps the watcher and its handler, so only the
            // watching stops.
            if (WiFiWatcher?.IsWatching == true)
            {
                WiFiWatcher.StopWatcher();
                logger.Trace("WiFi Watcher stopped.");
            }
        }

        /// <summary>
        /// Checks and stops the Zeroconf watcher
        /// </summary>
        protected void checkAndStopZeroconfWatcher()
        {
            if (zeroconfWatcher?.IsWatching == true)
            {
                zeroconfWatcher.StopWatcher();
                logger.Trace("Zeroconf Watcher stopped.");
            }
        }

        #endregion

        #region Proxy Events

        /// <summary>
        /// Watcher connected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void watcherDeviceConnected(object sender, ConnectedEventArgs e)
        {
            DeviceConnected?.Invoke(this, e);
        }

        /// <summary>
        /// Watcher disconnected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void watcherDeviceDisconnected(object sender, ConnectedEventArgs e)
        {
            DeviceDisconnected?.Invoke(this, e);
        }

        #endregion

        #region Manual Connections

        protected void checkManualConnections(object state)
        {
            // we really shouldn't get here if we don't have a pro license, but...
            if (!LicensingHelper.HasProfessionalLicense)
                return;

            // stop if we're not running
            if (!IsRunning)
                return;

            // iterate through the connections
            logger.Trace("Manual connection timer expired, starting check now.");
            // Works on a copy taken under the read lock, so changes to ManualConnections apply
            // from the next pass.
            foreach (var tryString in ManualConnections)
            {
                logger.Trace("Checking");
                // check to see if we're stopped
                if (!IsRunning)
                    return;

                // what are we checking?
                if (tryString.FindAll(@"^COM\d+$").Any()) // serial
                    checkManualSerialConnection(tryString);
                else if (IsWiFiActive && tryString.FindAll(@"^(?:(?:25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9][0-9]|[0-9])\.){3}(?:25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9][0-9]|[0-9])$").Any()) // ip
                    checkManualNetworkIpConnection(tryString);
                else if (IsWiFiActive) // presume hostname
                    checkManualNetworkHostnameConnection(tryString);
            }

            // lastly, sleep for a period of time, then check them all again
            logger.Trace($"Waiting {manualConnectionsRecheckDelay} ms to recheck manual connections.");
            // Re-armed only while running, so after Stop the timer stays idle until Start makes a
            // new one.
            if (IsRunning)
            {
                // Next pass starts 5000 ms after this pass ends, so slow host checks lengthen the
                // cycle.
                manualConnectionsCheckTimer.Change(manualConnectionsRecheckDelay, Timeout.Infinite);
            }

            return;
        }

        protected void licensingHelper_LicenseUpdated(object sender, EventArgs e)
        {
            if (!LicensingHelper.HasProfessionalLicense)
            {
                // Only WiFi is stopped here; manual checks stop on their own because each pass
                // checks the licence first.
                checkAndStopWiFiWatcher();
                // interesting... if you downgrade your license while we're connected, there's no way to disconnect the device without a forced re-connect. So don't do that.
            }
        }

        private void checkManualSerialConnection(string connectionString)
        {
            if (!LicensingHelper.HasProfessionalLicense)
                return;

            // Serial entries are raised as Cobra only, with no availability check beforehand.
            var connection = new Connection(DeviceGroup.XL23D, Connection.InterfaceMode.SERIAL_RS232, connectionString, false);
            DeviceConnected?.Invoke(this, new ConnectedEventArgs(connection));
        }
        private void checkManualNetworkIpConnection(string connectionString)
        {
            logger.Trace("checking available");
            // An unreachable address raises nothing this pass and is tried again on the next one.
            if (!Lanrilio.Elemental.Downloader.Network.IsAvailable(connectionString))
                return;

            // The device type is unknown, so one reachable address is raised once for each of the
            // three device groups and listeners work out which one answers.
            var connection = new Connection(DeviceGroup.XL23D, Connection.InterfaceMode.NETWORK_IP, connectionString, true);
            var connectionNdtr = new Connection(DeviceGroup.KATANA, Connection.InterfaceMode.NETWORK_IP, connectionString, true);
            var connectionFenXT = new Connection(DeviceGroup.LANRILIO, Connection.InterfaceMode.NETWORK_IP, connectionString, true);
            logger.Trace("checking fenxt");
            DeviceConnected?.Invoke(this, new ConnectedEventArgs(connectionNdtr));
            DeviceConnected?.Invoke(this, new ConnectedEventArgs(connection));
            DeviceConnected?.Invoke(this, new ConnectedEventArgs(connectionFenXT));
        }
        private void checkManualNetworkHostnameConnection(string connectionString)
        {
            if (!Lanrilio.Elemental.Downloader.Network.IsAvailable(connectionString))
                return;

            // Same fan-out as the IP case but with host-name mode, so listeners can resolve the
            // name themselves.
            var connection = new Connection(DeviceGroup.XL23D, Connection.InterfaceMode.NETWORK_HOSTNAME, connectionString, true);
            var connectionNdtr = new Connection(DeviceGroup.KATANA, Connection.InterfaceMode.NETWORK_HOSTNAME, connectionString, true);
            var connectionFenXT = new Connection(DeviceGroup.LANRILIO, Connection.InterfaceMode.NETWORK_HOSTNAME, connectionString, true);
            DeviceConnected?.Invoke(this, new ConnectedEventArgs(connection));
            DeviceConnected?.Invoke(this, new ConnectedEventArgs(connectionFenXT));
            logger.Trace("checking fenxt");
            DeviceConnected?.Invoke(this, new ConnectedEventArgs(connectionNdtr));
        }

        #endregion
    }
}
