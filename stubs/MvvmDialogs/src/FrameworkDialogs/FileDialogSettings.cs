// Stand-in for the MvvmDialogs package (not served on NuGet): settings shared by the file dialogs.
namespace MvvmDialogs.FrameworkDialogs
{
    public abstract class FileDialogSettings
    {
        public bool AddExtension { get; set; } = true;
        public bool CheckFileExists { get; set; }
        public bool CheckPathExists { get; set; } = true;
        public string DefaultExt { get; set; } = string.Empty;
        public string FileName { get; set; } = string.Empty;
        public string[] FileNames { get; set; } = new string[0];
        public string Filter { get; set; } = string.Empty;
        public int FilterIndex { get; set; } = 1;
        public string InitialDirectory { get; set; } = string.Empty;
        public string Title { get; set; } = string.Empty;
    }
}
