using System;
using System.Linq;
using System.Management;
using Lanrilio.Elemental.Downloader.XL23D;
using Lanrilio.Elemental.XL23D;
using NLog;

namespace Lanrilio.Elemental.Downloader
{
    /// <summary>
    /// This static class holds all helpers for serial port USB device communication.
    /// </summary>
    public static class UsbSerial
    {
        /// <summary>
        /// Determines if a USB connected device is available, identified by is serial port.
        /// </summary>
        /// <param name="port">Port as string, e.g. 'COM1'.</param>
        /// <returns>True if available, else false.</returns>
        public static bool IsAvailable(string port) => port != null && Finder.FindUsbConnectedDevices().Any(connection => connection.Interface?.Equals(port) ?? false);

        /// <summary>
        /// Determines if a USB connected device is available, identified by is serial port.
        /// </summary>
        /// <param name="connection">The connection holder.</param>
        /// <returns>True if available, else false.</returns>
        public static bool IsAvailable(Connection connection)
        {
            if (connection?.Interface == null)
            {
                return false;
            }
            // Unlike Serial, this runs a WMI query on every call. It matches only ports whose
            // device ids Finder recognises, so a plain COM port with the same name does not count.
            return connection.Mode == Connection.InterfaceMode.SERIAL_USB && UsbSerial.IsAvailable(connection.Interface);
        }
    }
}
