using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Management;
using Lanrilio.Elemental.XL23D;
using NLog;

namespace Lanrilio.Elemental.Downloader.XL23D
{
    /// <summary>
    /// This static class holds all helpers for XL23D device discovery and interaction.
    /// </summary>
    public static class Finder
    {
        private readonly static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Method to search for XL23D devices connected via USB.
        /// </summary>
        /// <returns>An array or null if not found.</returns>
        public static Connection[] FindUsbConnectedDevices()
        {
            var connections = new List<Connection>();

            var managementObjects = new ManagementObjectSearcher(getManagementScope(getConnectionOptions()), getObjectQuery()).Get();
            foreach (var managementBaseObject in managementObjects)
            {
                // Each serial port instance is filtered by CheckManagementBaseObject. When nothing
                // matches, the result is an empty array, never null.
                if (managementBaseObject != null && CheckManagementBaseObject(managementBaseObject, out string port))
                {
                    connections.Add(new Connection(DeviceGroup.XL23D, Connection.InterfaceMode.SERIAL_USB, port, false));
                }
            }

            return connections.ToArray();
        }

        /// <summary>
        /// This method uses the USB scanner method but checks if a given connection is available.
        /// </summary>
        /// <param name="connection">The connection holder in question.</param>
        /// <returns>True, when found, else false.</returns>
        public static bool CheckStillConnected(Connection connection) => Array.Exists(FindUsbConnectedDevices(), c => Equals(c, connection));

        /// <summary>
        /// Checks a given ManagementBaseObject for its serial device description and port.
        /// </summary>
        /// <param name="managementBaseObject">A given ManagementBaseObject (e.g. from a WMI call).</param>
        /// <param name="port">The port if available, else null.</param>
        /// <returns>True if a supported device with a serial port was found, else false.</returns>
        public static bool CheckManagementBaseObject(ManagementBaseObject managementBaseObject, out string port)
        {
            var compareInfo = CultureInfo.InvariantCulture.CompareInfo;
            try
            {
                var caption = managementBaseObject["Caption"].ToString();
                var pnpDeviceId = managementBaseObject["PNPDeviceID"].ToString();
                // Devices are matched by USB vendor and product id inside the PnP device id,
                // ignoring case. The invariant culture keeps the result independent of the system
                // locale.
                if (compareInfo.IndexOf(pnpDeviceId, "Vid_04D6&Pid_4002", CompareOptions.IgnoreCase) >= 0 ||
                    compareInfo.IndexOf(pnpDeviceId, "Vid_0EBB&Pid_0802", CompareOptions.IgnoreCase) >= 0 ||
                    compareInfo.IndexOf(pnpDeviceId, "Vid_0EBB&Pid_0800", CompareOptions.IgnoreCase) >= 0 ||
                    compareInfo.IndexOf(pnpDeviceId, "Vid_0EBB&Pid_0801", CompareOptions.IgnoreCase) >= 0)
                {
                    // For a caption such as "USB Serial Device (COM3)", begin points just past "("
                    // and end at ")", giving "COM3".
                    if (caption.Contains("COM"))
                    {
                        var portBegin = caption.LastIndexOf("(COM") + 1;
                        var portEnd = caption.IndexOf(")");
                        port = caption.Substring(portBegin, portEnd - portBegin);
                        return true;
                    }
                }
                port = null;
                return false;
            }
            catch (Exception e)
            {
                // A missing Caption or PNPDeviceID makes ToString throw, and the object is then
                // treated as unsupported.
                logger.Warn(e, "Exception in XL23D finder during CheckManagementBaseObject.");
                port = null;
                return false;
            }
        }

        private static ConnectionOptions getConnectionOptions() =>
        new ConnectionOptions()
        {
            Impersonation = ImpersonationLevel.Impersonate,
            Authentication = AuthenticationLevel.Default,
            EnablePrivileges = true,
        };

        private static ManagementScope getManagementScope(ConnectionOptions connectionOptions)
        {
            var scope = new ManagementScope()
            {
                Path = new ManagementPath(@"\\" + System.Environment.MachineName + @"\root\CIMV2"),
                Options = connectionOptions,
            };
            // Connecting here means a WMI access failure throws out of FindUsbConnectedDevices
            // before any query runs.
            scope.Connect();
            return scope;
        }

        private static ObjectQuery getObjectQuery() =>
        new ObjectQuery("Select * from Win32_SerialPort");
    }
}
