// Stand-in for the MvvmDialogs package (not served on NuGet): settings of the folder browser.
using System;

namespace MvvmDialogs.FrameworkDialogs.FolderBrowser
{
    public class FolderBrowserDialogSettings
    {
        public string Description { get; set; } = string.Empty;
        public Environment.SpecialFolder RootFolder { get; set; } = Environment.SpecialFolder.Desktop;
        public string SelectedPath { get; set; } = string.Empty;
        public bool ShowNewFolderButton { get; set; } = true;
    }
}
