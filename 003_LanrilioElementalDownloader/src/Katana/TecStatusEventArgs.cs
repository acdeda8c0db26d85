using Lanrilio.Elemental.Katana.Universal;

namespace Lanrilio.Elemental.Downloader.Katana {
	/// <summary>
	/// Tec status event arguments to pass the current TEC status back
	/// to subscribers of the katana downloader.
	/// </summary>
	public class TecStatusEventArgs {
		/// <summary>The TEC status.</summary>
		public TecStatus TecStatus { get; }


		/// <summary>Initializes a new instance of the TecStatusEventArgs class.</summary>
		/// <param name="tecStatus">The TEC status.</param>
		public TecStatusEventArgs(TecStatus tecStatus) {
			TecStatus = tecStatus;
		}
	}
}
