/*
 * Date selection modes; None comes first, so it is the default.
 */
namespace Lanrilio.Elemental.Cobra.Common {
	public enum DatePickType {
		None,
		FromTo,
		Since,
		SelectsDate,
		Relative
	}

}
