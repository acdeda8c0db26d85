using System;

namespace Lanrilio.Elemental.Cobra.Common
{
	/// <summary>
	/// Hands on the loader that receives the items of one progressive request; built from the
	/// operation id alone (ProgressiveLoader null) when the request has no items.
	/// </summary>
	public class ProgressiveLoaderEventArgs<T> : EventArgs
	{
		public ProgressiveLoaderEventArgs(ProgressiveLoader<T> progressiveLoader)
		{
			ProgressiveLoader = progressiveLoader;
			Id                = progressiveLoader.Id;
		}

		public ProgressiveLoaderEventArgs(Guid id)
		{
			Id = id;
		}

		public Guid Id { get; }

		public ProgressiveLoader<T> ProgressiveLoader { get; }
	}
}
