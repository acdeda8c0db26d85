// Stand-in for the MvvmDialogs package (not served on NuGet): the dialog service the front-end's
// view models call, showing the WPF (Microsoft.Win32) file dialogs and the WinForms folder browser.
using MvvmDialogs.FrameworkDialogs.FolderBrowser;
using MvvmDialogs.FrameworkDialogs.OpenFile;
using MvvmDialogs.FrameworkDialogs.SaveFile;

namespace MvvmDialogs
{
    /// <summary>
    /// Shows framework dialogs on behalf of a view model.
    /// </summary>
    public interface IDialogService
    {
        /// <summary>Shows an open file dialog; the chosen names are written back into <paramref name="settings"/>.</summary>
        bool? ShowOpenFileDialog(object ownerViewModel, OpenFileDialogSettings settings);

        /// <summary>Shows a save file dialog; the chosen name is written back into <paramref name="settings"/>.</summary>
        bool? ShowSaveFileDialog(object ownerViewModel, SaveFileDialogSettings settings);

        /// <summary>Shows a folder browser; the chosen path is written back into <paramref name="settings"/>.</summary>
        bool? ShowFolderBrowserDialog(object ownerViewModel, FolderBrowserDialogSettings settings);
    }
}
