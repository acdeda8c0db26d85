/*
 * Device families that GetDeviceGroup maps each device type into.
 */
namespace Lanrilio.Elemental
{
	public enum DeviceGroup
	{
		UNKNOWN = 0,
		XL23D = 1,
		XL5 = 2,
		KATANA = 4,
		LANRILIO = 5
	}
}
