/*
 * Configures a SQLite database file as a data store: the user either keeps a default file in the
 * shared documents folder or picks a custom path through a save-file dialog. Location holds the
 * path shown to the user, while IsUsingCustomLocation decides whether Settings passes that path on
 * or passes null. The constructor fills Location with the default path, and the command opens the
 * dialog starting from the current or default location. A language-change handler keeps the
 * localized name current.
 */
using System;
using System.IO;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MvvmDialogs.FrameworkDialogs.SaveFile;
using Lanrilio.Localization;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModelInterfaces;
using NLog;
using MvvmDialogs;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    public class SQLiteDatabaseProviderViewModel : DatabaseProviderViewModelBase
    {
        //fields
        private const string DEFAULT_FILE_NAME = @"cobra.data";
        private bool isUsingCustomLocation;
        private string location;
        private RelayCommand selectDatabaseCommand;
        private IHandleInput handleInput;
        private static Logger logger = LogManager.GetCurrentClassLogger();

        //constructor
        public SQLiteDatabaseProviderViewModel()
        {
            this.handleInput = App.GetServiceInstance<IHandleInput>();
            // Location is filled with the default even though custom mode starts off, so the
            // dialog and the view have a concrete path to show.
            this.Location = getDefaultLocation();
            this.IsUsingCustomLocation = false;
            LocalizedResources.AddLanguageChangedHandler(this.languageChanged);
        }

        //properties
        public string Location
        {
            get { return location; }
            // The final false argument to MvvmLight's Set means no broadcast message is sent, only
            // PropertyChanged.
            set { base.Set(nameof(Location), ref location, value, false); }
        }

        public override IValidateSetting Settings
        {
            get
            {
                // In default mode the settings get null instead of the displayed path, even if
                // Location has been edited.
                return new SQLiteSettings(IsUsingCustomLocation ? Location : null);
            }
        }

        public bool IsUsingCustomLocation
        {
            get { return isUsingCustomLocation; }
            set { base.Set(nameof(IsUsingCustomLocation), ref isUsingCustomLocation, value, false); }
        }

        public override string LocalizedName
        {
            get { return LocalizedResources.GetStringResource("localDatabaseFile"); }
        }


        public RelayCommand SelectDatabaseCommand
        {
            get
            {
                return selectDatabaseCommand ?? (selectDatabaseCommand =
                            new RelayCommand(selectDatabase, false));
            }
        }

        //methods
        protected void selectDatabase()
        {
            IDialogService dialogService = App.GetServiceInstance<IDialogService>();
            // If the current settings fail validation at ERROR level, the dialog starts from the
            // default path instead of the invalid one.
            string initialSelection = Settings.ValidateSetting().Level == ValidationLevel.ERROR ? getDefaultLocation() : Location;
            string fileName = System.IO.Path.GetFileName(Location); //File name doesn't start with directory seperator
            // An empty file name, for example when Location ends in a separator, falls back to
            // cobra.data.
            if (string.IsNullOrWhiteSpace(fileName)) { fileName = DEFAULT_FILE_NAME; }
            initialSelection = IOHelper.EnsurePathExists(initialSelection, System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal));
            SaveFileDialogSettings settings = new SaveFileDialogSettings
            {
                Title = LocalizedResources.GetStringResource("saveDataTo"),
                InitialDirectory = System.IO.Path.GetDirectoryName(initialSelection),
                FileName = fileName,
                AddExtension = true,
                CheckPathExists = true,
                OverwritePrompt = true,
                Filter = LocalizedResources.GetStringResource("sqliteFilter"),
                CheckFileExists = false
            };
            // ShowSaveFileDialog returns a nullable bool, so a cancelled or closed dialog (false
            // or null) leaves Location unchanged.
            if (dialogService.ShowSaveFileDialog(this, settings) == true)
            {
                this.Location = settings.FileName;
            }
        }

        protected string getDefaultLocation()
        {
            // For example, this gives the shared documents folder plus "cobra.data".
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), DEFAULT_FILE_NAME);
        }

        protected void languageChanged(object sender, Lanrilio.Localization.LanguageChangedEventArgs e)
        {
            // The localized name is read fresh on each get, so raising the change is enough to
            // refresh it.
            RaisePropertyChanged("LocalizedName");
        }
    }
}
