// Stand-in for the MvvmDialogs package (not served on NuGet): settings of the save file dialog.
namespace MvvmDialogs.FrameworkDialogs.SaveFile
{
    public class SaveFileDialogSettings : FileDialogSettings
    {
        public bool CreatePrompt { get; set; }
        public bool OverwritePrompt { get; set; } = true;
    }
}
