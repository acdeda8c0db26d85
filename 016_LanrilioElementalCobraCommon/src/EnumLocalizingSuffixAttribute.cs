/*
 * Attribute that stores one localizing suffix string, fixed at construction.
 */
using System;

namespace Lanrilio.Elemental.Cobra.Common
{
	public class EnumLocalizingSuffixAttribute : Attribute
	{
		public EnumLocalizingSuffixAttribute(string localizingSuffix)
		{
			LocalizingSuffix = localizingSuffix;
		}

		public string LocalizingSuffix { get; }
	}
}
