/*
 * Include/exclude choices; Include is first, so it is the default.
 */
namespace Lanrilio.Elemental.Cobra.Common {
	public enum Inclusion {
		Include,
		Exclude,
		IncludeExclusive
	}
}
