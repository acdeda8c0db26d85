using System;

namespace Lanrilio.Elemental.Cobra.Common
{
	/// <summary>
	/// Page margins of a report, in PDF presentation units.
	/// </summary>
	[Serializable]
	public class Margin
	{
		public Margin(int left, int top, int right, int bottom)
		{
			Left   = left;
			Top    = top;
			Right  = right;
			Bottom = bottom;
		}

		/// <summary>
		/// The same margin left and right, and the same top and bottom.
		/// </summary>
		public Margin(int horizontal, int vertical) : this(horizontal, vertical, horizontal, vertical)
		{
		}

		public Margin(Margin margin) : this(margin.Left, margin.Top, margin.Right, margin.Bottom)
		{
		}

		public int Left { get; set; }

		public int Top { get; set; }

		public int Right { get; set; }

		public int Bottom { get; set; }
	}
}
