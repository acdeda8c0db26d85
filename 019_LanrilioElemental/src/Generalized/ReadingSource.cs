/*
 * Records where a reading came from: device, import or calculation.
 */
namespace Lanrilio.Elemental.Generalized
{
	public enum ReadingSource
	{
		UNKNOWN,
		DEVICE,
		IMPORT,
		CALCULATION
	}
}
