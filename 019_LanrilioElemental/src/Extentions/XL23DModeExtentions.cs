/*
 * Treats the three teach modes of XL23D.Mode as one case; every other mode gives false.
 */
namespace Lanrilio.Elemental.Extentions
{
	public static class XL23DModeExtentions
	{
		public static bool IsTeachMode(this XL23D.Mode mode)
		{
			switch (mode)
			{
				case XL23D.Mode.TEACH_MODE:
				case XL23D.Mode.SUPER_TEACH_MODE:
				case XL23D.Mode.SUPER_PREC_TEACH_MODE:
					return true;
				default:
					return false;
			}
		}
	}
}
