namespace Lanrilio.Elemental.Generalized.Condition
{
	/// <summary>
	/// The _IGNORE_CASE variants apply to text. LESS and GREATER imply ordered values.
	/// </summary>
	public enum Relation
	{
		EQUAL,
		EQUAL_IGNORE_CASE,
		NOT_EQUAL,
		NOT_EQUAL_IGNORE_CASE,
		LESS,
		GREATER,
		LESS_OR_EQUAL,
		GREATER_OR_EQUAL,
		CONTAINS,
		CONTAINS_IGNORE_CASE,
		// Set operators the database applies to additional and user data terms (011).
		AND,
		OR,
		XOR,
		AndNot
	}
}
