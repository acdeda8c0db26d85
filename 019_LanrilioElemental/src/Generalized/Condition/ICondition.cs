/*
 * Tests items of type T against a condition whose own validity is checked separately.
 */
namespace Lanrilio.Elemental.Generalized.Condition
{
	public interface ICondition<T>
	{
		bool MeetsCondition(T item);
		bool IsValid();
	}
}
