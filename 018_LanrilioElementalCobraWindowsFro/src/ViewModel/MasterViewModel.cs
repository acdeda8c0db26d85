using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Threading;
using MvvmDialogs;
using NLog;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    /// <summary>
    /// Master view model between the application model and its views.
    /// </summary>
    public class MasterViewModel : HandleInputViewModelBase
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// <see langword="protected"/> to grant derived classes access
        /// to an <see cref="IDialogService"/> instance for using dialogs.
        /// </summary>
        protected IDialogService dialogService;
        /// <summary>
        /// <see langword="protected"/> to grand direved classes access
        /// to the backing field for the <see cref="CloseFrontend"/> command.
        /// </summary>
        protected RelayCommand<CancelEventArgs> commandClose;
        /// <summary>
        /// <see langword="protected"/> to grant derived classes access
        /// to the backing field for the <see cref="ToggleDebugMode"/> command.
        /// </summary>
        protected RelayCommand commandToggleDebugMode;
        /// <summary>
        /// <see langword="protected"/> to grant derived classes access
        /// to the backing field for the <see cref="ToggleExpertMode"/> command.
        /// </summary>
        protected RelayCommand commandToggleExpertMode;

        /// <summary>
        /// Initialises a new instance of the <see cref="MasterViewModel"/> class.
        /// </summary>
        /// <param name="dialogService">The dialog service instance to use for dialogs.</param>
        public MasterViewModel(IDialogService dialogService)
            : base ()
        {
            this.dialogService = dialogService;

            Common.Licensing.LicensingHelper.LicenseUpdated += licenseUpdated;
            mainModel.ApplicationStatusChanged += mainModel_ApplicationStatusChanged;
            checkConnection();
        }

        /// <summary>
        /// Gets the dialog service instance to use for dialogs.
        /// </summary>
        public IDialogService DialogService => dialogService;
        /// <summary>
        /// Gets the information in the Windows title bar.
        /// </summary>
        public string MainTitle
        {
            get
            {
                return App.Title;
            }
        }
        /// <summary>
        /// Gets the according view model to the current application status.
        /// </summary>
        public LocalViewModelBase ActiveViewModel => getActiveViewModel();
        
        /// <summary>
        /// Gets the command to invoke to close the frontend.
        /// </summary>
        public RelayCommand<CancelEventArgs> CloseFrontend
        {
            get
            {
                return commandClose ?? (commandClose = new RelayCommand<CancelEventArgs>(e =>
                {
                    // The window close is always cancelled. The model's shutdown decides when the
                    // application actually ends.
                    e.Cancel = true;

                    shutdown();
                }));
            }
        }
        /// <summary>
        /// Gets the command to invoke to toggle the language GUI mode
        /// between displaying names of literals or their translations.
        /// </summary>
        public RelayCommand ToggleDebugMode => commandToggleDebugMode ?? (commandToggleDebugMode = new RelayCommand(() => Localization.LocalizationHelper.DebugOutputResourceNames = !Localization.LocalizationHelper.DebugOutputResourceNames));
        /// <summary>
        /// Gets the command to invoke to toggle the GUI mode
        /// between Basic Mode and Expert Mode.
        /// </summary>
        public RelayCommand ToggleExpertMode => commandToggleExpertMode ?? (commandToggleExpertMode = new RelayCommand(mainModel.ToggleExpertMode));

        /// <summary>
        /// Handles the event of the application status changing: updates the respective part of the GUI.
        /// </summary>
        /// <param name="sender">The object invoking the event.</param>
        /// <param name="e">Parameter containing the new application status.</param>
        private void mainModel_ApplicationStatusChanged(object sender, Model.ApplicationStatusChangedEventArgs e)
        {
            // ActiveViewModel is computed, so the view only re-reads it after this notification.
            RaisePropertyChanged(nameof(ActiveViewModel));
            
        }
        
        /// <summary>
        /// Handles the event of the license being updated: update the UI if necessary.
        /// </summary>
        /// <param name="sender">The object invoking the event.</param>
        /// <param name="e">Parameter that is irrelevant for frontend license checking.</param>
        protected void licenseUpdated(object sender, Common.LicenseUpdatedEventArgs e)
        {
            // The status is a flag set. Only the tampered-date flag shows a message, and every
            // other update is ignored here.
            if (e.LicenseUpdateStatus.HasFlag(Common.LicenseUpdateStatus.DATE_TAMPERED))
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    GetInput(LocalizedResources.GetStringResource("dateTamperedTitle"), LocalizedResources.GetStringResource("dateTamperedMessage"),
                        LocalizedResources.GetStringResource("ok"));
                });
            }
        }
        
        /// <summary>
        /// Gets the according view model to the current application status.
        /// </summary>
        /// <returns>The view model according to the current application status</returns>
        protected LocalViewModelBase getActiveViewModel()
        {
            // Each read resolves the view for the current status. Any status not listed, including
            // start-up and shutting down, shows the start-up view.
            switch (mainModel.ApplicationStatus)
            {
                case Model.ApplicationStatus.RUNNUNG_NO_VALID_LICENSE:
                    return App.GetServiceInstance<NoLicenseViewModel>();
                case Model.ApplicationStatus.RUNNING_FIRST_TIME_SETUP:
                    return App.GetServiceInstance<FirstTimeSetupViewModel>();
                case Model.ApplicationStatus.RUNNING:
                    return App.GetServiceInstance<MainViewModel>();
                default:
                    return App.GetServiceInstance<StartupViewModel>();
            }
        }

        /// <summary>
        /// Frontend shutdown procedure.
        /// </summary>
        protected void shutdown()
        {
            // A close request that arrives during shutdown is ignored, so shutdown is never
            // started twice.
            if (mainModel.ApplicationStatus == Model.ApplicationStatus.SHUTTING_DOWN)
            {
                // already shutting down, avoid concurrent shutdown - this gets really messy but
                // unfortunately WPF still does not really solve this issue other than by adding
                // a ton of workarounds (see https://stackoverflow.com/questions/12963037/wpf-application-is-shutting-down-scenario)
                return;
            }
            
            logger.Trace("Calling shutdown from MasterViewModel.");
            // Shutdown runs off the UI thread so the cancelled close handler returns at once and
            // does not block the dispatcher.
            Task.Factory.StartNew(() => mainModel.ShutdownApplication());
        }
    }
}
