/*
 * Names the five positions an element can be aligned to.
 */
namespace Lanrilio.Elemental.Cobra.Common {

	public enum Alignment {		
		Top,
		Bottom,
		Left,
		Right,
		Center
	}
}
