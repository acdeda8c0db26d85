/*
 * Holds a location and a port for a remote database, exposes them as a new RemoteDatabaseSettings
 * on each read, and offers a command that picks the location through a save-file dialog. The
 * dialog starts in the directory of the current location when that validates without error, and
 * Location changes only when the dialog is confirmed.
 */
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModelInterfaces;
using GalaSoft.MvvmLight.Command;
using MvvmDialogs;
using MvvmDialogs.FrameworkDialogs.SaveFile;
using NLog;
using System.IO;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    public class RemoteDatabaseProviderViewModel : DatabaseProviderViewModelBase
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Port value the constructor assigns.
        /// </summary>
        private const int DEFAULT_PORT = 32275;

        private string location;
        public string Location { get { return location; } set { Set(nameof(Location), ref location, value); } }

        private int port;
        public int Port { get { return port; } set { Set(nameof(Port), ref port, value); } }

        private RelayCommand selectDatabaseCommand;

        private IHandleInput handleInput;

        /// <summary>
        /// Built anew on each get, so validation always sees the current Location and Port.
        /// </summary>
        public override IValidateSetting Settings
        {
            get
            {
                return new RemoteDatabaseSettings(Location, Port);
            }
        }

        public override string LocalizedName
        {
            get { return LocalizedResources.GetStringResource("remoteDatabaseFile"); }
        }

        public RemoteDatabaseProviderViewModel()
        {
            handleInput = App.GetServiceInstance<IHandleInput>();

            Location = "";
            Port = DEFAULT_PORT;

            LocalizedResources.AddLanguageChangedHandler(languageChanged);
        }

        public RelayCommand SelectDatabaseCommand
        {
            // Created on first access and reused afterwards.
            get { return selectDatabaseCommand ?? (selectDatabaseCommand = new RelayCommand(selectDatabase)); }
        }

        protected void selectDatabase()
        {
            IDialogService dialogService = App.GetServiceInstance<IDialogService>();

            string filename;

            // When the settings fail validation, a placeholder name with no directory part is
            // used, so InitialDirectory takes no directory from the invalid location.
            if (Settings.ValidateSetting().Level is var level && level is ValidationLevel.ERROR)
            {
                filename = "Not ok";
            }
            else
            {
                filename = Location;
            }

            SaveFileDialogSettings settings = new SaveFileDialogSettings()
            {
                Title = LocalizedResources.GetStringResource("saveDataTo"),
                InitialDirectory = Path.GetDirectoryName(filename),
                AddExtension = true,
                CheckPathExists = true,
                OverwritePrompt = true,
                Filter = LocalizedResources.GetStringResource("sqliteFilter"),
                CheckFileExists = false
            };

            var result = dialogService.ShowSaveFileDialog(this, settings);

            // The dialog returns bool?; cancel (false) and null both leave Location unchanged.
            if (result == true)
            {
                Location = settings.FileName;
            }
        }

        protected void languageChanged(object sender, Localization.LanguageChangedEventArgs e)
        {
            // Only the name is refreshed; Location and Port are user data, not localized text.
            RaisePropertyChanged(nameof(LocalizedName));
        }
    }
}
