namespace Lanrilio.Elemental.Cobra.Common {
	/// <summary>
	/// Implemented by anything that exposes a display name.
	/// </summary>
	public interface INamed {

        /// <summary>
        /// Gets the name
        /// </summary>
		string Name { get; }

	}
}
