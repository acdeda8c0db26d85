/*
 * Edits a file-output target through a token editor. Text typed in the editor is written into the
 * target's FilePath and reported as a settings change. A target assigned from outside is pushed
 * back into the editor, and a guard flag keeps that push from being treated as an edit. Whether a
 * local base path may be chosen is taken from the main view model at construction, then updated by
 * each remote-settings message from the service communicator.
 */
namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    using System;

    using Lanrilio.Elemental.Cobra.Automation.Targets;
    using Lanrilio.Elemental.Cobra.Common;
    using Lanrilio.Elemental.Cobra.WindowsFrontend.Model;
    using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;

    using NLog;

    using File = Lanrilio.Elemental.Cobra.Automation.Targets.Target.File;
    using Target = Lanrilio.Elemental.Cobra.Automation.Targets.Target;

    public class FileTargetSettingsViewModel : TargetSettingsViewModelBase
    {
        protected readonly IServiceCommunicator serviceCommunicator;

        protected File target;

        private Logger logger = LogManager.GetCurrentClassLogger();

        private bool isUpdating;

        /// <summary>
        /// Without a target, starts from a new File whose path is the user's Personal folder
        /// followed by a token template built by generateDefaultFileName.
        /// </summary>
        public FileTargetSettingsViewModel()
            : this(new File(generateDefaultFileName()))
        {
        }

        public FileTargetSettingsViewModel(File target)
        {
            this.target = target;
            this.FileNameTokenEditorViewModel = new TokenEditorViewModel(TokenEditorModes.LOCAL_FULL_PATH_WITH_FILE_NAME)
            {
                CanSelectLocalBasePath = true,
                DirectorySeperatorChar = '\\',
                TokenText = target.FilePath
            };
            this.FileNameTokenEditorViewModel.TokenTextChanged += this.tokenEditorViewModel_TokenTextChanged;

            var mainViewModel = App.GetServiceInstance<MainViewModel>();
            // Overrides the true set in the initializer: local base path selection is turned off
            // while the main view model reports a remote service, and the RemoteSettingsReceived
            // handler keeps it current afterwards.
            this.FileNameTokenEditorViewModel.CanSelectLocalBasePath = mainViewModel.IsUsingRemoteService == false;

            this.serviceCommunicator = App.GetServiceInstance<IServiceCommunicator>();
            this.serviceCommunicator.RemoteSettingsReceived += this.serviceCommunicator_RemoteSettings;
        }

        public override Target Target
        {
            get => this.target;

            set
            {
                // Values that are not File targets are ignored, and the current target stays in
                // place.
                if (value is File target)
                {
                    // The flag is raised around the TokenText assignment so the TokenTextChanged
                    // handler skips its work, and loading a target is neither written back nor
                    // reported as a user edit.
                    this.isUpdating = true;

                    this.target = target;
                    this.FileNameTokenEditorViewModel.TokenText = this.target.FilePath;

                    this.isUpdating = false;
                }
            }
        }

        public override string Description => LocalizedResources.GetStringResource("FileTarget");

        public override System.Windows.Media.ImageSource Icon => LocalizedResources.GetResource<System.Windows.Media.ImageSource>("fileTargetImg");

        public override bool IsLicensed => true;

        public TokenEditorViewModel FileNameTokenEditorViewModel { get; }

        private void tokenEditorViewModel_TokenTextChanged(object sender, TextChangedEventArgs e)
        {
            if (this.isUpdating == false)
            {
                // User edits flow straight into the target's FilePath, then listeners are told
                // that the settings changed.
                this.target.FilePath = e.NewValue;

                this.onTargetSettingsChanged();
            }
        }

        private void serviceCommunicator_RemoteSettings(object sender, RemoteSettingsEventArgs e)
        {
            this.FileNameTokenEditorViewModel.CanSelectLocalBasePath = e.IsUsingRemoteService == false;
        }

        private static string generateDefaultFileName()
        {
            var path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            // Example: a folder path without a trailing backslash gets one appended before the
            // template, so the template never fuses with the last folder name; a path already
            // ending in a backslash is kept as is.
            if (!path.EndsWith("\\"))
            {
                path = path + "\\";
            }

            path = path + "{SerialNumbers} {TimeStamp,0:yyyy-MM-dd} {TimeStamp,0:HH\\hmm\\m} #{ReadingNumber}";

            return path;
        }
    }
}
