/*
 * Holds a FenXT device's serial number, id and type, and wraps them into a generalized Device
 * record.
 */
namespace Lanrilio.Elemental.FenXT
{
	public class Device
		: Lanrilio.Elemental.Generalized.IDevice
	{
		public Device(string serialNumber)
		{
			SerialNumber = serialNumber;
			// New devices start as UNKNOWN_LANRILIO_DEVICE until a caller assigns a specific type.
			this.DeviceType = DeviceType.UNKNOWN_LANRILIO_DEVICE;
		}

		public string SerialNumber { get; set; }
		public string UniqueId { get; set; }
		public DeviceType DeviceType { get; set; }

		public Generalized.Device GetGeneralizedDeviceInfo()
		{			
			var deviceData =
				new Generalized.Data.DataCollection<Generalized.Data.DataEntry, Generalized.Data.DataEntryId>();

			// Both collections are created empty, so the generalized record carries only serial
			// and type; UniqueId is not passed on.
			return new Generalized.Device(SerialNumber, DeviceType, deviceData, new Generalized.Data.DataCollection<Generalized.Data.AdditionalDataEntry, Generalized.Data.AdditionalDataEntryId>());
		}

		public override string ToString()
		{
			return $"FenXT -> Serial: {SerialNumber}\n";
		}
	}
}
