using System;
using System.Collections.Generic;
using System.Globalization;
using System.Management;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Katana;
using NLog;

namespace Lanrilio.Elemental.Downloader.Katana {
	/// <summary>
	/// Scans the local machine's network adapter settings through WMI and reports each adapter
	/// whose DHCP domain names a katana over USB.
	/// </summary>
	public static class Finder {
		private static Logger logger = LogManager.GetCurrentClassLogger();


		/// <summary>Finds the USB connected devices.</summary>
		/// <returns>Katana connections.</returns>
		public static Connection[] FindUsbConnectedDevices() {
			List<Connection> connections = new List<Connection>();

			ManagementObjectSearcher searcher = new ManagementObjectSearcher(
				getManagementScope(getConnectionOptions()), 
				getObjectQuery());

			foreach (ManagementBaseObject managementObject in searcher.Get()) {
				if (managementObject == null) continue;

				// Adapters without both a DNS domain and a DHCP server, or whose domain does not
				// match, are skipped here rather than ending the search.
				if (!CheckManagementBaseObject(managementObject, out string ipAddress, out string serialNumber))
					continue;

				if (ipAddress == null || serialNumber == null) continue;

				Connection connection = new Connection(
					DeviceGroup.KATANA, 
					Connection.InterfaceMode.NETWORK_IP, 
					ipAddress, 
					false, 
					serialNumber);

				// Duplicates are dropped using the equality of Connection, so two adapters
				// reporting the same katana yield one entry.
				if (!connections.Contains(connection))
					connections.Add(connection);
			}

			return connections.ToArray();
		}


		/// <summary>Checks if a katana is still connected.</summary>
		/// <param name="connection">The connection.</param>
		/// <returns>True if the katana is still connected.</returns>
		public static bool CheckStillConnected(Connection connection) =>
			Array.Exists(FindUsbConnectedDevices(), c => 
				Equals(c, connection));


		/// <summary>Checks if a katana is visible in a management search result.</summary>
		/// <param name="managementBaseObject">The management base object.</param>
		/// <param name="ipAddress">
		/// The IP address if a katana was found, or null.
		/// </param>
		/// <param name="serialNumber">
		/// The serial number if a katana was found, or null.
		/// </param>
		/// <returns>True if a katana was found.</returns>
		public static bool CheckManagementBaseObject(
			ManagementBaseObject managementBaseObject, out string ipAddress,
			out string serialNumber) {

			CompareInfo compare = CultureInfo.InvariantCulture.CompareInfo;

			try {
				string dnsDomain = managementBaseObject["DNSDomain"]?.ToString();
				ipAddress = managementBaseObject["DHCPServer"]?.ToString();

				if (dnsDomain != null && ipAddress != null) {
					// Matching ignores case and uses the invariant culture, so the machine's
					// locale cannot change which domains are accepted.
					int usbIndex = compare.IndexOf(
						dnsDomain, "usb.starlight", CompareOptions.IgnoreCase);

					int rigakuIndex = compare.IndexOf(
						dnsDomain, ".rigaku", CompareOptions.IgnoreCase);

					// the domain suffix must come after the usb prefix for a match.
					if (usbIndex >= 0 && rigakuIndex > usbIndex) {
						// The serial number is the text between the two markers; for
						// "usb.starlight123.rigaku.local" it is "123", and an empty serial is
						// possible when the markers touch.
						usbIndex += "usb.starlight".Length;
						serialNumber = dnsDomain.Substring(usbIndex, rigakuIndex - usbIndex);

						return true;
					}

					// Clears both outputs so callers never see an address from an adapter that did
					// not match.
					ipAddress    = null;
					serialNumber = null;

					return false;
				}
			} catch (Exception e) {
				logger.Warn(e,
					"Exception in katana finder during CheckManagementBaseObject.");

				ipAddress    = null;
				serialNumber = null;

				return false;
			}

			// Reached when the adapter has no DNS domain or no DHCP server, so both outputs stay
			// null.
			ipAddress    = null;
			serialNumber = null;

			return false;
		}


		private static ConnectionOptions getConnectionOptions() =>
			new ConnectionOptions() {
				Impersonation  = ImpersonationLevel.Impersonate,
				Authentication = AuthenticationLevel.Default,
				EnablePrivileges = true
			};


		private static ManagementScope getManagementScope(
			ConnectionOptions connectionOptions) {

			ManagementScope managementScope = new ManagementScope() {
				Path    = new ManagementPath("\\\\" + 
					Environment.MachineName + "\\root\\CIMV2"),
				Options = connectionOptions
			};

			// Connects up front so a WMI connection failure throws here, outside the per-adapter
			// try block.
			managementScope.Connect();

			return managementScope;
		}


		private static ObjectQuery getObjectQuery() =>
			new ObjectQuery("Select * from Win32_NetworkAdapterConfiguration");
	}
}
