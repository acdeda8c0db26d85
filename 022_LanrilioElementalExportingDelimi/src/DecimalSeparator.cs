/*
 * Immutable name and value pair for one decimal separator option; through INamed,
 * ObjectLocalizingViewModel uses its Name as the localization key.
 */
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Localization;

namespace Lanrilio.Elemental.Exporting.DelimitedTextCrossTabExport {
	public class DecimalSeparator : INamed {
		public DecimalSeparator(string name, string value) {
			Name = name;
			Value = value;
		}
		public string Name { get; }
		public string Value { get; }
	}
}
