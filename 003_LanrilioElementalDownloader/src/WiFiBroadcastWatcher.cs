/*
 * Listens for UDP broadcast datagrams from WiFi devices and raises WiFiConnected for each one it
 * recognizes and can ping. StartWatcher binds the socket and starts one asynchronous receive.
 * receiveCallback ends that receive, at once starts the next one and then parses the payload, so
 * receiving runs as a chain of callbacks until StopWatcher clears IsWatching and closes the
 * client. Two payload shapes are accepted, one of exactly 110 bytes and a dash-separated text
 * form, and each leads to a network connection keyed by the sender's IP address.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Lanrilio.Elemental.XL23D;
using NLog;

namespace Lanrilio.Elemental.Downloader
{
    public class WiFiBroadcastWatcher
    {
        private readonly static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Local UDP port the socket binds to for device announcements.
        /// </summary>
        private const int BROADCAST_PORT = 55555;

        /// <summary>
        /// The UdpClient instance used for scanning while watching.
        /// </summary>
        private UdpClient udpClient;

        /// <summary>
        /// The EndPoint instance for listening to broadcast messages.
        /// </summary>
        private IPEndPoint broadcastAddress;

        /// <summary>
        /// Member accessor that returns true when the watcher is watching, notifying about connections.
        /// </summary>
        public bool IsWatching
        {
            get;
            private set;
        }

        /// <summary>
        /// Handler that fires when a WiFi XL23D module is connected.
        /// </summary>
        public event ConnectedEventHandler WiFiConnected;

        /// <summary>
        /// Method to start the watcher.
        /// The method will first check if a watcher already exists and start a new one if available.
        /// </summary>
        public void StartWatcher()
        {
            if (IsWatching)
            {
                logger.Error("WiFiBroadcastWatcher is already watching.");
                throw new Exception("WiFiBroadcastWatcher is already watching.");
            }
            logger.Trace("Starting WiFiBroadcastWatcher.");
            IsWatching = true;
            broadcastAddress = new IPEndPoint(IPAddress.Any, BROADCAST_PORT);
            udpClient = new UdpClient();
            // Address reuse with non-exclusive use lets this socket share the port with other
            // sockets bound to it on the same machine.
            udpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            udpClient.Client.ExclusiveAddressUse = false;
            udpClient.Client.Bind(broadcastAddress);
            udpClient.BeginReceive(new AsyncCallback(receiveCallback), udpClient);
        }

        /// <summary>
        /// Method to stop the watcher.
        /// </summary>
        public void StopWatcher()
        {
            if (IsWatching)
            {
                logger.Trace("Stopping WiFiBroadcastWatcher.");
                IsWatching = false;
                udpClient.Close();
                udpClient = null;
            }
            else
            {
                logger.Warn("WiFiBroadcastWatcher cannot be stopped as it is not running.");
            }
        }
        protected void receiveCallback(IAsyncResult ar)
        {
            logger.Trace("Received UDP callback in WiFiBroadcastWatcher.");
            // A receive still pending when StopWatcher runs ends up here, and returning without
            // starting another ends the chain of receives.
            if (!IsWatching)
            {
                return;
            }
            byte[] receivedBytes;
            IPAddress ip;
            try
            {
                UdpClient udpClient = (UdpClient)ar.AsyncState;
                // EndReceive overwrites the broadcastAddress field with the sender's endpoint,
                // which is where the device IP comes from. The next receive is started before
                // parsing; if EndReceive throws, none is started and listening stops.
                receivedBytes = udpClient.EndReceive(ar, ref broadcastAddress);
                ip = broadcastAddress.Address;
                this.udpClient.BeginReceive(new AsyncCallback(receiveCallback), this.udpClient);
                if (receivedBytes.Length == 0)
                {
                    return;
                }
            }
            catch (Exception e)
            {
                logger.Info(e, "Could not get broadcast data in WiFiBroadcastWatcher.");
                return;
            }
            try
            {
                // A 110-byte datagram holds a version text at offset 32 over 26 bytes and a serial
                // number at offset 60 over 32 bytes. It becomes an XL23D connection only if the
                // version starts with "wifly" in any letter case and the sender answers a ping.
                if (receivedBytes.Length == 110)
                {
                    string version = Converters.BytesToString(receivedBytes, 32, 26);
                    string serialNumber = Converters.BytesToString(receivedBytes, 60, 32);
                    logger.Trace("Possible wlan module in WiFiBroadcastWatcher: Version is " + (version ?? "NULL") + ", Device id is " + (serialNumber ?? "NULL") + ".");
                    if (version.ToLowerInvariant().StartsWith("wifly") && Network.IsAvailable(ip.ToString()))
                    {
                        WiFiConnected.BeginInvokeEach(this, new ConnectedEventArgs(new Connection(DeviceGroup.XL23D, Connection.InterfaceMode.NETWORK_IP, ip.ToString(), true, serialNumber)));
                    }
                }
                else if (receivedBytes.Length > 6)
                {
                    string answer = Converters.BytesToString(receivedBytes, 0, receivedBytes.Length);
                    if (answer.StartsWith("RIGAKU"))
                    {
                        logger.Trace("RIGAKU detected by WiFiBroadcastWatcher.");
                        // Empty entries are dropped, so a text such as prefix-D1-S9, or
                        // prefix-D1--S9, gives exactly three parts, and the third becomes the
                        // serial number of a DeviceGroup.KATANA connection.
                        string[] splitResult = answer.Split("-".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        if (splitResult.Length == 3)
                        {
                            logger.Trace("Device is " + splitResult[1] + ", serial number is " + splitResult[2] + ".");
                            if (Network.IsAvailable(ip.ToString()))
                            {
                                WiFiConnected.BeginInvokeEach(this, new ConnectedEventArgs(new Connection(DeviceGroup.KATANA, Connection.InterfaceMode.NETWORK_IP, ip.ToString(), true, splitResult[2])));
                            }
                        }
                    }
                }

            }
            catch (Exception e)
            {
                // Parsing failures are only logged; the next receive was already started above, so
                // watching goes on.
                logger.Info(e, "Could not parse broadcast data in WiFiBroadcastWatcher.");
            }
        }
    }
}
