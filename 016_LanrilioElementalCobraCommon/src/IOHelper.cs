using System.IO;

namespace Lanrilio.Elemental.Cobra.Common
{
	/// <summary>
	/// File system helpers for the dialogs' start folders.
	/// </summary>
	public static class IOHelper
	{
		/// <summary>
		/// Returns path when it, or the folder it names a file in, exists; otherwise fallback.
		/// </summary>
		public static string EnsurePathExists(string path, string fallback)
		{
			if (!string.IsNullOrWhiteSpace(path)
				&& (Directory.Exists(path) || Directory.Exists(Path.GetDirectoryName(path))))
			{
				return path;
			}

			return fallback;
		}
	}
}
