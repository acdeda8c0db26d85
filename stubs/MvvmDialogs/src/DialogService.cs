// Stand-in for the MvvmDialogs package (not served on NuGet): the dialog service the front-end's
// view models call, showing the WPF (Microsoft.Win32) file dialogs and the WinForms folder browser.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Interop;
using MvvmDialogs.FrameworkDialogs;
using MvvmDialogs.FrameworkDialogs.FolderBrowser;
using MvvmDialogs.FrameworkDialogs.OpenFile;
using MvvmDialogs.FrameworkDialogs.SaveFile;
using Win32 = Microsoft.Win32;
using WinForms = System.Windows.Forms;

namespace MvvmDialogs
{
    /// <summary>
    /// Shows the framework dialogs, owned by the window that shows the view model.
    /// </summary>
    public class DialogService : IDialogService
    {
        public bool? ShowOpenFileDialog(object ownerViewModel, OpenFileDialogSettings settings)
        {
            var dialog = new Win32.OpenFileDialog
            {
                Multiselect = settings.Multiselect,
                ReadOnlyChecked = settings.ReadOnlyChecked,
                ShowReadOnly = settings.ShowReadOnly,
            };
            apply(dialog, settings);

            var result = dialog.ShowDialog(findOwner(ownerViewModel));
            settings.FileName = dialog.FileName;
            settings.FileNames = dialog.FileNames;
            settings.FilterIndex = dialog.FilterIndex;
            return result;
        }

        public bool? ShowSaveFileDialog(object ownerViewModel, SaveFileDialogSettings settings)
        {
            var dialog = new Win32.SaveFileDialog
            {
                CreatePrompt = settings.CreatePrompt,
                OverwritePrompt = settings.OverwritePrompt,
            };
            apply(dialog, settings);

            var result = dialog.ShowDialog(findOwner(ownerViewModel));
            settings.FileName = dialog.FileName;
            settings.FileNames = dialog.FileNames;
            settings.FilterIndex = dialog.FilterIndex;
            return result;
        }

        public bool? ShowFolderBrowserDialog(object ownerViewModel, FolderBrowserDialogSettings settings)
        {
            using (var dialog = new WinForms.FolderBrowserDialog
            {
                Description = settings.Description,
                SelectedPath = settings.SelectedPath,
                ShowNewFolderButton = settings.ShowNewFolderButton,
                RootFolder = settings.RootFolder,
            })
            {
                var owner = findOwner(ownerViewModel);
                var result = owner == null
                    ? dialog.ShowDialog()
                    : dialog.ShowDialog(new Win32Window(new WindowInteropHelper(owner).Handle));

                if (result != WinForms.DialogResult.OK)
                    return false;

                settings.SelectedPath = dialog.SelectedPath;
                return true;
            }
        }

        private static void apply(Win32.FileDialog dialog, FileDialogSettings settings)
        {
            dialog.AddExtension = settings.AddExtension;
            dialog.CheckFileExists = settings.CheckFileExists;
            dialog.CheckPathExists = settings.CheckPathExists;
            dialog.DefaultExt = settings.DefaultExt ?? string.Empty;
            dialog.FileName = settings.FileName ?? string.Empty;
            dialog.Filter = settings.Filter ?? string.Empty;
            dialog.FilterIndex = settings.FilterIndex;
            dialog.InitialDirectory = settings.InitialDirectory ?? string.Empty;
            dialog.Title = settings.Title ?? string.Empty;
        }

        /// <summary>
        /// The window whose own data context, or that of one of its elements, is the view model;
        /// else the active window; else the main window.
        /// </summary>
        private static Window findOwner(object ownerViewModel)
        {
            // The owner is picked from the application's open windows: first by the window's own
            // data context, then by any element's data context, then the active window, then the
            // main window, and null when there is no current application. MvvmDialogs itself finds
            // the owner through views registered with DialogServiceViews and throws when the view
            // model's view is not registered.
            var application = Application.Current;
            if (application == null)
                return null;

            var windows = application.Windows.OfType<Window>().ToList();
            return windows.FirstOrDefault(w => ReferenceEquals(w.DataContext, ownerViewModel))
                ?? windows.FirstOrDefault(w => holds(w, ownerViewModel))
                ?? windows.FirstOrDefault(w => w.IsActive)
                ?? application.MainWindow;
        }

        private static bool holds(DependencyObject element, object viewModel)
        {
            foreach (var child in LogicalTreeHelper.GetChildren(element).OfType<DependencyObject>())
            {
                if (child is FrameworkElement fe && ReferenceEquals(fe.DataContext, viewModel))
                    return true;
                if (holds(child, viewModel))
                    return true;
            }
            return false;
        }

        private class Win32Window : WinForms.IWin32Window
        {
            public Win32Window(IntPtr handle) { Handle = handle; }

            public IntPtr Handle { get; }
        }
    }
}
