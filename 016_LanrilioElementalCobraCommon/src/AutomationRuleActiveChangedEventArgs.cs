/*
 * Event data reporting that the item with the given numeric id became active or inactive.
 */
using System;

namespace Lanrilio.Elemental.Cobra.Common
{
	public class AutomationRuleActiveChangedEventArgs : EventArgs
	{
		public AutomationRuleActiveChangedEventArgs(long id, bool active)
		{
			Id = id;
			Active = active;
		}

		public long Id { get; }

		public bool Active { get; }
	}
}
