/*
 * Range indicator styles whose numeric value equals their number of colors.
 */
namespace Lanrilio.Elemental.Cobra.Common {
	public enum ValueRangeIndicationTypes {
		TWO_COLOR_INDICATOR = 2,
		THREE_COLOR_INDICATOR = 3
	}   
}
