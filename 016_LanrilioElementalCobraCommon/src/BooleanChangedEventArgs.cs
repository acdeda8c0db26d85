/*
 * Event data carrying one boolean value, where True() and False() are shortcuts that each build a
 * new instance.
 */
using System;

namespace Lanrilio.Elemental.Cobra.Common
{
	public class BooleanChangedEventArgs : EventArgs
	{
		public BooleanChangedEventArgs(bool value)
		{
			Value = value;
		}

		public bool Value { get; protected set; }

		public static BooleanChangedEventArgs True()
		{
			return new BooleanChangedEventArgs(true);
		}

		public static BooleanChangedEventArgs False()
		{
			return new BooleanChangedEventArgs(false);
		}
	}
}
