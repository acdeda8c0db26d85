// Stand-in for the MvvmDialogs package (not served on NuGet): settings of the open file dialog.
namespace MvvmDialogs.FrameworkDialogs.OpenFile
{
    public class OpenFileDialogSettings : FileDialogSettings
    {
        public OpenFileDialogSettings()
        {
            CheckFileExists = true;
        }

        public bool Multiselect { get; set; }
        public bool ReadOnlyChecked { get; set; }
        public bool ShowReadOnly { get; set; }
    }
}
