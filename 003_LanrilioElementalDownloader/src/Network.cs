using System;
using System.Net.NetworkInformation;
using NLog;

namespace Lanrilio.Elemental.Downloader
{
    /// <summary>
    /// This static class holds all helpers for network device communication.
    /// </summary>
    public static class Network
    {
        /// <summary>
        /// Logger.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Method that determines if a network device under a supposed IP address or name is available.
        /// </summary>
        /// <param name="nameOrAddress">The name or IP address.</param>
        /// <returns>True if available, else false.</returns>
        public static bool IsAvailable(string nameOrAddress)
        {
            try
            {
                logger.Trace("Pinging " + (nameOrAddress ?? "NULL") + ".");
                Ping ping = new Ping();
                // Given a host name, Ping.Send resolves it first and then waits up to its default
                // timeout of 5 seconds, so this call can block that long.
                PingReply pingReply = ping.Send(nameOrAddress);
                if (pingReply.Status == IPStatus.Success)
                {
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                // A null or unresolvable name throws inside Ping and ends here as false, so
                // callers only ever get true or false.
                logger.Warn(e, "Exception when pinging " + (nameOrAddress ?? "NULL") + ".");
                return false;
            }
        }

        /// <summary>
        /// Method that determines if a network device under a supposed IP address or name in a given connection is available.
        /// </summary>
        /// <param name="connection">The connection holder that holds the IP address or name.</param>
        /// <returns>True if available, else false.</returns>
        public static bool IsAvailable(Connection connection)
        {
            if (connection?.Interface == null)
            {
                return false;
            }
            // Only network modes are pinged. Otherwise a serial port name would be handed to Ping
            // as a host name.
            switch (connection.Mode)
            {
                case Connection.InterfaceMode.NETWORK_IP:
                case Connection.InterfaceMode.NETWORK_HOSTNAME:
                    return IsAvailable(connection.Interface);
                default:
                    return false;
            }
        }
    }
}
