/*
 * Maps device types to their family, their display name and a label that combines type and serial
 * number. FormatDeviceTypeWithSerialNumber builds its prefix from AsNiceString, so the two
 * switches must list the same types.
 */
namespace Lanrilio.Elemental.Extentions
{
	public static class DeviceTypeExtentions
	{
		/// <summary>
		/// Maps a type to its family. Types not listed, including NONE and UNKNOWN_LANRILIO_DEVICE,
		/// fall to UNKNOWN.
		/// </summary>
		public static DeviceGroup GetDeviceGroup(this DeviceType deviceType)
		{
			switch (deviceType)
			{
				case DeviceType.DXL:
				case DeviceType.XL2:
				case DeviceType.XL2PLUS:
				case DeviceType.XL3:
					return DeviceGroup.XL23D;
				case DeviceType.XL5:
					return DeviceGroup.XL5;
				case DeviceType.KT100:
				case DeviceType.KT100S:
					return DeviceGroup.KATANA;
				case DeviceType.FenXT:
					return DeviceGroup.LANRILIO;
				default:
					return DeviceGroup.UNKNOWN;
			}
		}

		/// <summary>
		/// Returns an empty string for FenXT, NONE, UNKNOWN and any other unlisted type, so callers
		/// cannot tell those apart by name.
		/// </summary>
		public static string AsNiceString(this DeviceType deviceType)
		{
			switch (deviceType)
			{
				case DeviceType.XL2:
					return "XL2";
				case DeviceType.XL2PLUS:
					return "XL2 Plus";
				case DeviceType.XL3:
					return "XL3";
				case DeviceType.DXL:
					return "DXL";
				case DeviceType.XL5:
					return "XL5";
				case DeviceType.KT100:
					return "KT-100";
				case DeviceType.KT100S:
					return "KT-100S";
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Formats the device type together with the serial number.
		/// </summary>
		public static string FormatDeviceTypeWithSerialNumber(this DeviceType deviceType, string serialNumber)
		{
			switch (deviceType)
			{
				case DeviceType.DXL:
				case DeviceType.XL2:
				case DeviceType.XL2PLUS:
				case DeviceType.XL3:
				case DeviceType.XL5:
					// Serials that already contain "XL" are returned unchanged; otherwise the
					// display name is prefixed with a hyphen, e.g. XL3 with "12345" gives
					// "XL3-12345". A null serial throws here.
					if (serialNumber.Contains("XL"))
					{
						return serialNumber;
					}
					else
					{
						return $"{deviceType.AsNiceString()}-{serialNumber}";
					}
				case DeviceType.KT100:
				case DeviceType.KT100S:
					// Katana types use a space and no prefix check, e.g. KT100S with "9876" gives
					// "KT-100S 9876".
					return $"{deviceType.AsNiceString()} {serialNumber}";
				default:
					// Other types, FenXT included, return the serial unchanged.
					return serialNumber;
			}
		}
	}
}
