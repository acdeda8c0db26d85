namespace Lanrilio.Elemental
{
	/// <summary>
	/// Numeric values group families by range and are stored elsewhere, so existing numbers must
	/// not change.
	/// </summary>
	public enum DeviceType
	{
		NONE = -1,
		UNKNOWN = 0,
		UNKNOWN_LANRILIO_DEVICE = 10000,
		FenXT = 10100,
		DXL = 20100,
		XL2 = 20120,
		XL2PLUS = 20121,
		XL3 = 20130,
		XL5 = 20150,
		KT100 = 30000,
		KT100S = 30001,

		// Named by the report plug-ins (007, 017); no device code of this product reads them yet.
		XLt = 20110,
		NDC = 40000,
		Positector = 50000,
		// Named by the synchroniser's licence checks (012); no downloader of this product yields them.
		ESW1 = 60000,
		X46 = 60100
	};
}
