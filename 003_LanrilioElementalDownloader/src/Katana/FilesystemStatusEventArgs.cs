using System;
using Lanrilio.Elemental.Katana.Universal;

namespace Lanrilio.Elemental.Downloader.Katana {
	/// <summary>
	/// Filesystem status event arguments to pass the current filesystem status back
	/// to subscribers of a katana downloader.
	/// </summary>
	public class FilesystemStatusEventArgs : EventArgs {
		/// <summary>The filesystem status.</summary>
		public FilesystemStatus FilesystemStatus { get; }


		/// <summary>
		/// Initializes a new instance of the FilesystemStatusEventArgs class.
		/// </summary>
		/// <param name="filesystemStatus">The filesystem status.</param>
		public FilesystemStatusEventArgs(FilesystemStatus filesystemStatus) {
			FilesystemStatus = filesystemStatus;
		}
	}
}
