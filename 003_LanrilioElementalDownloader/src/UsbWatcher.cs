using System;
using System.Management;
using Lanrilio.Elemental.Downloader.XL23D;
using Lanrilio.Elemental.XL23D;
using NLog;

namespace Lanrilio.Elemental.Downloader
{
    /// <summary>
    /// This a watcher class that scans for connected USB devices that are supported.
    /// It will report directly connected devices and notify through an event if a device is detected or removed.
    /// </summary>
    public class UsbWatcher
    {
        private readonly static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The ManagementEventWatcher instance for serial connect events.
        /// </summary>
        private ManagementEventWatcher managementEventWatcherSerialConnect;

        /// <summary>
        /// The ManagementEventWatcher instance for serial disconnect events.
        /// </summary>
        private ManagementEventWatcher managementEventWatcherSerialDisconnect;

        /// <summary>
        /// The ManagementEventWatcher instance for network connect events of a Katana.
        /// </summary>
        private ManagementEventWatcher managementEventWatcherNetwork;

        /// <summary>
        /// Handler that fires when an XL23D or Katana is connected.
        /// </summary>
        public event ConnectedEventHandler UsbConnected;

        /// <summary>
        /// Handler that fires when an XL23D or Katana is disconnected.
        /// </summary>
        public event ConnectedEventHandler UsbDisconnected;

        /// <summary>
        /// Member accessor that returns true when the watcher is watching, notifying about connections.
        /// </summary>
        public bool IsWatching
        {
            get;
            private set;
        }

        /// <summary>
        /// Method to start the watcher.
        /// The method will first check if a watcher already exists and start a new one if available.
        /// The method will then scan for available devices and notify about them.
        /// After the scan all other connected devices will notified via events.
        /// </summary>
        public void StartWatcher()
        {
            // A second start throws rather than creating a second set of WMI watchers, which would
            // raise every event twice.
            if (IsWatching)
            {
                logger.Error("UsbWatcher is already watching.");
                throw new Exception("UsbWatcher is already watching.");
            }
            logger.Trace("Starting UsbWatcher.");
            IsWatching = true;

            /*
             * EventQuery https://msdn.microsoft.com/en-us/library/system.management.eventquery.aspx
             * Event Arrived https://msdn.microsoft.com/en-us/library/system.management.eventarrivedeventhandler.aspx
             * Event Queries https://msdn.microsoft.com/en-us/library/system.management.eventquery(v=vs.110).aspx
             * WMI https://msdn.microsoft.com/en-us/library/aa394582(v=vs.85).aspx
             * Good test software https://www.microsoft.com/en-us/download/details.aspx?id=8572
             * 
             * Watch instance creation of a serial port for a connect
             */
            WqlEventQuery queryCreate = new WqlEventQuery("SELECT * FROM __InstanceCreationEvent WITHIN 2 WHERE TargetInstance ISA 'Win32_SerialPort'");
            // WITHIN 2 makes WMI poll for new Win32_SerialPort instances every 2 seconds, so a
            // newly plugged device is reported up to about 2 seconds late.
            managementEventWatcherSerialConnect = new ManagementEventWatcher(queryCreate);
            managementEventWatcherSerialConnect.EventArrived += new EventArrivedEventHandler(managementEventWatcherSerial_EventArrived);
            managementEventWatcherSerialConnect.Start();

            /*
             * Watch instance deletion of a serial port for a disconnect
             */
            WqlEventQuery queryDelete = new WqlEventQuery("SELECT * FROM __InstanceDeletionEvent WITHIN 2 WHERE TargetInstance ISA 'Win32_SerialPort'");
            managementEventWatcherSerialDisconnect = new ManagementEventWatcher(queryDelete);
            managementEventWatcherSerialDisconnect.EventArrived += new EventArrivedEventHandler(managementEventWatcherSerialDisconnect_EventArrived);
            managementEventWatcherSerialDisconnect.Start();

            /*
             * Watch instance modification of a network adapter for an active connect or disconnect
             */
            var queryModification = new WqlEventQuery("SELECT * FROM __InstanceModificationEvent WITHIN 15 WHERE TargetInstance ISA 'Win32_NetworkAdapterConfiguration'");
            // Adapter changes are polled every 15 seconds. Each modification event carries both
            // the previous and the new instance, and the handler compares them.
            managementEventWatcherNetwork = new ManagementEventWatcher(queryModification);
            managementEventWatcherNetwork.EventArrived += new EventArrivedEventHandler(managementEventWatcherNetwork_EventArrived);
            managementEventWatcherNetwork.Start();

            // Finally, look for already connected devices and notfiy them
            LookForAlreadyConnected();
        }

        /// <summary>
        /// Method to stop the watcher.
        /// </summary>
        public void StopWatcher()
        {
            // Stopping an idle watcher only logs a warning. Unlike StartWatcher, it never throws.
            if (IsWatching)
            {
                logger.Trace("Stopping UsbWatcher.");
                IsWatching = false;
                managementEventWatcherSerialConnect.Stop();
                // A newly created delegate still detaches the original handler, because delegates
                // compare equal by target and method.
                managementEventWatcherSerialConnect.EventArrived -= new EventArrivedEventHandler(managementEventWatcherSerial_EventArrived);
                managementEventWatcherSerialConnect.Dispose();

                managementEventWatcherSerialDisconnect.EventArrived -= new EventArrivedEventHandler(managementEventWatcherSerialDisconnect_EventArrived);
                managementEventWatcherSerialDisconnect.Dispose();

                managementEventWatcherNetwork.Stop();
                managementEventWatcherNetwork.EventArrived -= new EventArrivedEventHandler(managementEventWatcherNetwork_EventArrived);
                managementEventWatcherNetwork.Dispose();
            }
            else
            {
                logger.Warn("UsbWatcher cannot be stopped as it is not running.");
            }
        }

        /// <summary>
        /// Method to look for already connected and supported devices.
        /// This method is ideally called once at startup.
        /// </summary>
        public void LookForAlreadyConnected()
        {
            logger.Trace("Looking for already connected devices in UsbWatcher.");
            // This uses the same WMI scan as the connect events, so devices attached before the
            // start are reported through UsbConnected like newly plugged ones.
            Connection[] connectionsXl = Finder.FindUsbConnectedDevices();
            logger.Trace("Found " + (connectionsXl?.Length.ToString() ?? "NULL") + " XL23D devices.");
            foreach (Connection connection in connectionsXl)
            {
                // BeginInvoke raises the event on a thread-pool thread without waiting. Handlers
                // therefore run alongside this loop and each other, in no guaranteed order.
                UsbConnected.BeginInvokeEach(this, new ConnectedEventArgs(connection));
            }

            // Katana USB devices are found by their own scan but reported through the same event.
            Connection[] connectionsKatana = Katana.Finder.FindUsbConnectedDevices();
            logger.Trace("Found " + (connectionsKatana?.Length.ToString() ?? "NULL") + " Katana devices.");
            foreach (Connection connection in connectionsKatana)
            {
                UsbConnected.BeginInvokeEach(this, new ConnectedEventArgs(connection));
            }
        }

        /// <summary>
        /// Method that notfies about a serial port event.
        /// </summary>
        /// <param name="sender">Sender that notified.</param>
        /// <param name="e">EventArrivedEventArgs reference.</param>
        private void managementEventWatcherSerial_EventArrived(object sender, EventArrivedEventArgs e)
        {
            logger.Trace("UsbWatcher management event for serial port connect arrived.");
            // Only ports whose device id matches a supported device raise an event, and other
            // serial ports are ignored silently. Every match is reported as an Xl23dFinger USB
            // serial connection.
            if (Finder.CheckManagementBaseObject((ManagementBaseObject)e.NewEvent["TargetInstance"], out string port))
            {
                logger.Trace("UsbWatcher management event for serial port connect looks like an XL23D.");
                UsbConnected.BeginInvokeEach(this, new ConnectedEventArgs(new Connection(DeviceGroup.XL23D, Connection.InterfaceMode.SERIAL_USB, port, false)));
            }
        }

        /// <summary>
        /// Method that notfies about a serial port removed event.
        /// </summary>
        /// <param name="sender">Sender that notified.</param>
        /// <param name="e">EventArrivedEventArgs reference.</param>
        private void managementEventWatcherSerialDisconnect_EventArrived(object sender, EventArrivedEventArgs e)
        {
            logger.Trace("UsbWatcher management event for serial port disconnect arrived.");
            // The deletion event carries the removed instance, so the port name is taken from it
            // the same way as on connect.
            if (Finder.CheckManagementBaseObject((ManagementBaseObject)e.NewEvent["TargetInstance"], out string port))
            {
                logger.Trace("UsbWatcher management event for serial port disconnect looks like an XL23D.");
                UsbDisconnected.BeginInvokeEach(this, new ConnectedEventArgs(new Connection(DeviceGroup.XL23D, Connection.InterfaceMode.SERIAL_USB, port, false)));
            }
        }

        /// <summary>
        /// Method that notfies about network event.
        /// </summary>
        /// <param name="sender">Sender that notified.</param>
        /// <param name="e">EventArrivedEventArgs reference.</param>
        private void managementEventWatcherNetwork_EventArrived(object sender, EventArrivedEventArgs e)
        {
            logger.Trace("UsbWatcher management event for network event arrived.");

            // The new adapter state is checked first. If it looks like a Katana, a connection
            // named after the adapter is raised.
            if (Katana.Finder.CheckManagementBaseObject((ManagementBaseObject)e.NewEvent["TargetInstance"], out string name, out string ip))
            {
                logger.Trace("UsbWatcher management event for network event looks like a katana.");
                UsbConnected.BeginInvokeEach(this, new ConnectedEventArgs(new Connection(DeviceGroup.KATANA, Connection.InterfaceMode.NETWORK_IP, name, false)));
            }

            // One modification can raise both events: connected for the new state, and
            // disconnected for the previous one when its IP address has gone.
            if (checkNetworkDisconnent(e.NewEvent) && Katana.Finder.CheckManagementBaseObject((ManagementBaseObject)e.NewEvent["PreviousInstance"], out string previousName, out string previousIp))
            {
                UsbDisconnected.BeginInvokeEach(this, new ConnectedEventArgs(new Connection(DeviceGroup.KATANA, Connection.InterfaceMode.NETWORK_IP, previousName, false)));
            }
        }

        /// <summary>
        /// Checks if a IpAdress exists in a previous network adapter instance but not in a new one.
        /// </summary>
        /// <param name="managementBaseObject">The ManagementBaseObject with the instance information in it.</param>
        /// <returns>True, when a IpAdress disappeared, else false.</returns>
        private bool checkNetworkDisconnent(ManagementBaseObject managementBaseObject)
        {
            // The argument is the whole event, not the adapter, and both snapshots are read from
            // it.
            var targetInstance = (ManagementBaseObject)managementBaseObject["TargetInstance"];
            var previousInstance = (ManagementBaseObject)managementBaseObject["PreviousInstance"];

            var ipExistsInPreviousInstance = false;
            var ipExistsTargetInstance = false;

            foreach (var prop in previousInstance.Properties)
            {
                if (prop.Name == "IPAddress" && prop.Value != null)
                {
                    ipExistsInPreviousInstance = true;
                }
            }
            foreach (var prop in targetInstance.Properties)
            {
                if (prop.Name == "IPAddress" && prop.Value != null)
                {
                    ipExistsTargetInstance = true;
                }
            }

            // Only a lost address counts. An address that appears, or none on either side, returns
            // false.
            if (ipExistsInPreviousInstance && !ipExistsTargetInstance)
                return true;

            return false;
        }
    }
}
