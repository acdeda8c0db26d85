using Lanrilio.Elemental.XL23D;

namespace Lanrilio.Elemental.Downloader
{
    /// <summary>
    /// Static class with extension methods for the Connection class.
    /// </summary>
    public static class ConnectionExtentions
    {
        /// <summary>
        /// Determines if this connection instance is available.
        /// </summary>
        /// <param name="connection">This connection instance.</param>
        /// <returns>True if available, else false.</returns>
        public static bool IsAvailable(this Connection connection)
        {
            // A null connection or one without an interface is never available, whatever its mode.
            if (connection?.Interface == null)
            {
                return false;
            }
            // Network and Zeroconf connections are both checked by ping. Any other mode, including
            // one added later, counts as unavailable.
            switch (connection.Mode)
            {
                case Connection.InterfaceMode.SERIAL_RS232:
                    return Serial.IsAvailable(connection);
                case Connection.InterfaceMode.SERIAL_USB:
                    return UsbSerial.IsAvailable(connection);
                case Connection.InterfaceMode.NETWORK_IP:
                case Connection.InterfaceMode.NETWORK_HOSTNAME:
                    return Network.IsAvailable(connection);
                default:
                    return false;
            }
        }
    }
}
