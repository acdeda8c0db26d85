using Lanrilio.Elemental.FenXT.Relays;
using Lanrilio.Elemental.FenXT.Utilities;
using Lanrilio.Elemental.Generalized;
using Grpc.Core;
using NLog;
using System;
using System.Security;
using System.Threading.Tasks;

namespace Lanrilio.Elemental.FenXT
{
    /// <summary>
    /// Establishes and holds the connections to the FenXT device services.
    /// </summary>
    public class Communicator
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        private string host;

        /// <summary>
        /// Gets the authenticator object for this set of services.
        /// </summary>
        /// <remarks>
        /// Useful for when you want tighter control over the service
        /// container (for heartbeat).
        /// </remarks>
        public Authenticator Authenticator { get; private set; }

        /// <summary>
        /// Provides a Downloader component connected to the device and also
        /// containing the download request handler from Communicator.
        /// </summary>
        public Downloader Downloader { get; private set; }
        public DeviceServiceRelay DeviceServiceRelay { get; private set; }

        private Channel heartbeatChannel;
        public event EventHandler Disconnected;

        /// <summary>
        /// Raised when a reading is received.
        /// </summary>
        public event ReadingReceivedEventHandler ReadingReceived;

        /// <summary>
        /// Always returns true.
        /// </summary>
        public bool IsConnected => true;

        /// <summary>
        /// Device-level heartbeat connection provided for CONVENIENCE, but please just make another Grpc.Core.Channel for heartbeats.
        /// </summary>
        public Channel HeartbeatChannel { get => heartbeatChannel ?? (heartbeatChannel = new Channel(host + ":3001", ChannelCredentials.Insecure)); }

        /// <summary>
        /// Establishes and opens connections to various services.
        /// </summary>
        public Communicator(string host)
        {
            this.host = host;
            logger.Trace("Starting FenXT Communicator.");
            var channel = new Channel(host + ":3001", ChannelCredentials.Insecure);
            DeviceServiceRelay = new DeviceServiceRelay(channel);
            Authenticator = new Authenticator(new AuthenticationServiceRelay(channel));

            Authenticator.LogIn(new UserPasswordCredentials("downloader", new SecureString().AppendString("PASSWORD_PLACEHOLDER")));

            // Make the downloader object and connect it to the device.
            Downloader = new Downloader(new ExportServiceRelay(channel));
            Downloader.RequestAuth += Authenticator.Metadata.Read;

            // Get and store the device.
            LoadDevice();

            logger.Trace("FenXT Communicator initialized.");
        }

        /// <summary>
        /// Reloads all connections.
        /// </summary>
        public bool Reload()
        {
            Channel channel = null;
            try
            {
                logger.Trace("Reload FenXT Communicator.");
                channel = new Channel(host + ":3001", ChannelCredentials.Insecure);
                DeviceServiceRelay = new DeviceServiceRelay(channel);
                Authenticator.Dispose();
                Authenticator = new Authenticator(new AuthenticationServiceRelay(channel));

                Authenticator.LogIn(new UserPasswordCredentials("downloader", new SecureString().AppendString("PASSWORD_PLACEHOLDER")));

                // Make the downloader object and connect it to the device.
                Downloader = new Downloader(new ExportServiceRelay(channel));
                Downloader.RequestAuth += Authenticator.Metadata.Read;

                // Get and store the device.
                LoadDevice();

                logger.Trace("FenXT Communicator reloaded.");
                return true;
            }
            catch (Exception)
            {
                channel?.ShutdownAsync();
                logger.Trace("Reloading FenXT Communicator failed.");
                return false;
            }
        }

        public IDevice LoadDevice()
        {
            var response = DeviceServiceRelay.GetPublicDeviceinfo();

            // The device model enum must match the model number given to us.
            var device = new Device(response.DeviceInfo.SerialNumber);
            device.DeviceType = DeviceType.FenXT;

            Downloader.Device = device;
            return device;
        }

        private void dataService_ReadingReceived(object sender, RedingReceivedEventArgs e)
        {
            ReadingReceived?.Invoke(this, e);
        }

        /// <summary>
        /// Spawns a blocking process that sends heartbeat requests at a given interval.
        /// </summary>
        /// <remarks>
        /// The default gRPC CS client library will have made an attempt at establishing a connection,
        /// but it will not fail on initial try. Heartbeats are regular status requests that can be used to passively determine
        /// if a node/relay has fallen off the grid.
        /// </remarks>
        public void StartConnectionWatcher(DateTime? deadline)
        {
            try
            {
                HeartbeatChannel.ConnectAsync(deadline).GetAwaiter().GetResult();

                // We're connected now start to check for state transitions until a disconnect.
                do
                {
                    heartbeatChannel.WaitForStateChangedAsync(ChannelState.Ready).GetAwaiter().GetResult();
                } while (heartbeatChannel?.State != ChannelState.TransientFailure && heartbeatChannel?.State != ChannelState.Shutdown);

                // A transient failure or shutdown is reported as a disconnect.
                Disconnected?.Invoke(this, new EventArgs());

                // Close up connections if still alive and unfinished (State.Shutdown)
                HeartbeatChannel.ShutdownAsync().GetAwaiter().GetResult();
            }
            catch (TaskCanceledException e)
            {
                System.Console.WriteLine(e);
                Disconnected?.Invoke(this, new EventArgs());
            }
        }
    }
}
