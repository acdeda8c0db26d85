using System.Threading;

namespace Lanrilio.Elemental.Cobra.Common
{
	/// <summary>
	/// A manual reset event that carries the result of the operation it waits for: the answering
	/// side sets Result, then Set; the waiter reads Result after Wait (null when no answer came).
	/// </summary>
	public class ManualResetResultEventSlim : ManualResetEventSlim
	{
		public object Result { get; set; }
	}
}
