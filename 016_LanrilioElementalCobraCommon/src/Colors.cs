namespace Lanrilio.Elemental.Cobra.Common
{
	/// <summary>
	/// Static properties rather than constants, so callers read the value at run time instead of
	/// compiling it in.
	/// </summary>
	public static class Colors
	{
		// Lanrilio Traffic Light Color Scheme
		public static uint LanrilioTrafficLightMediumYellow => /* Lanrilio Yellow */ 0xFFEFD370;

		public static uint LanrilioTrafficLightMediumGreen => /* Lanrilio Green */ 0xFF69BF7A;

		public static uint LanrilioTrafficLightMediumRed => /* Lanrilio Red */ 0xFFD3786B;

		public static uint LanrilioTrafficLightLightYellow => /* Lanrilio light Yellow */ 0xFFFFFF66;

		public static uint LanrilioTrafficLighLightGreen => /* Lanrilio light Green */ 0xFFCEF593;

		public static uint LanrilioTrafficLightLightRed => /* Lanrilio light Red*/ 0xFFFFCCCC;
	}
}
