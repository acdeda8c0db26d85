using System.IO.Ports;
using System.Linq;
using Lanrilio.Elemental.XL23D;

namespace Lanrilio.Elemental.Downloader
{
    /// <summary>
    /// This static class holds all helpers for serial port communication.
    /// </summary>
    public static class Serial
    {
        /// <summary>
        /// Determines if a serial port is available.
        /// </summary>
        /// <param name="port">Port as string, e.g. 'COM1'.</param>
        /// <returns>True if available, else false.</returns>
        public static bool IsAvailable(string port) => port != null && SerialPort.GetPortNames().Any(comPort => comPort?.Equals(port) ?? false);

        /// <summary>
        /// Determines if a serial port with a given connection is available.
        /// </summary>
        /// <param name="connection">The connection holder.</param>
        /// <returns>True if available, else false.</returns>
        public static bool IsAvailable(Connection connection)
        {
            if (connection?.Interface == null)
            {
                return false;
            }
            // The mode is checked too, so a USB or network connection whose interface looks like a
            // port name is not reported as a plain serial port. The name must match GetPortNames
            // exactly, including case.
            return connection.Mode == Connection.InterfaceMode.SERIAL_RS232 && Serial.IsAvailable(connection.Interface);
        }
    }
}
