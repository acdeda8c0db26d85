/*
 * Turns the main model's application status into a localized text for the startup screen. Each
 * ApplicationStatusChanged event only raises a change notification for StatusInfo; the text is
 * worked out again on each read by switching over mainModel.ApplicationStatus. The model therefore
 * owns all of the state, and the view model keeps no copy of it.
 */
using Lanrilio.Localization;
using Lanrilio.Elemental.Cobra.WindowsFrontend.Model;
using NLog;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    public class StartupViewModel : LocalViewModelBase
    {
        public StartupViewModel()
        {
            // The handler is attached for the life of this view model, so every status change the
            // model reports triggers a new read of StatusInfo.
            this.mainModel.ApplicationStatusChanged += applicationStatusChanged;
        }

        private void applicationStatusChanged(object sender, ApplicationStatusChangedEventArgs e)
        {
            // No status is cached here, so this notification is the only link between a model
            // change and the shown text.
            RaisePropertyChanged("StatusInfo");
        }

        //properties
        public string StatusInfo
        {
            get { return getStatusInfo(); }
        }

        //methods
        protected string getStatusInfo()
        {
            switch (this.mainModel.ApplicationStatus)
            {
                // NONE shows no text at all, unlike unmapped statuses, which fall through to the
                // default.
                case ApplicationStatus.NONE: return string.Empty;
                case ApplicationStatus.FATAL_ERROR: return LocalizedResources.GetStringResource("fatalError");
                case ApplicationStatus.SHUTTING_DOWN: return LocalizedResources.GetStringResource("shutdownMessage");
                //service
                case ApplicationStatus.STARTING_LOCAL_SERVICE: return LocalizedResources.GetStringResource("startupInfoStart");
                case ApplicationStatus.RESTARTING_LOCAL_SERVICE: return LocalizedResources.GetStringResource("startupInfoRestart");
                case ApplicationStatus.COULD_NOT_START_LOCAL_SERVICE: return LocalizedResources.GetStringResource("startupInfoError");
                case ApplicationStatus.CONNECTING_LOCAL_SERVICE: return LocalizedResources.GetStringResource("startupInfoConnect");
                case ApplicationStatus.RECONNECTING_LOCAL_SERVICE: return LocalizedResources.GetStringResource("startupInfoReonnect");
                case ApplicationStatus.SERVICE_CHECKING_LICENSE: return LocalizedResources.GetStringResource("checkingLicense");
                case ApplicationStatus.CHECKING_FIRST_TIME_SETUP: return LocalizedResources.GetStringResource("checkingFirstTimeSetup");
                case ApplicationStatus.LOADING_DATA_FROM_SERVICE: return LocalizedResources.GetStringResource("loadingData");
                //model 
                case ApplicationStatus.RUNNUNG_NO_VALID_LICENSE: return LocalizedResources.GetStringResource("noLicenseInfo");
                case ApplicationStatus.RUNNING_FIRST_TIME_SETUP: return LocalizedResources.GetStringResource("firstTimeSetup");
                case ApplicationStatus.RUNNING_FIRST_TIME_SETUP_WAIT_CHECK: return LocalizedResources.GetStringResource("finishFirstTimeSetup");
                case ApplicationStatus.RUNNING: return LocalizedResources.GetStringResource("startupInfoComplete");

                //service
                case ApplicationStatus.WAITING_LOCAL_SERVICE_CONNECT:
                // Waiting for a first connect and waiting for a reconnect share one message.
                case ApplicationStatus.WAITING_LOCAL_SERVICE_RECONNECT: return LocalizedResources.GetStringResource("waitForLocalService");
                case ApplicationStatus.SERVICE_CONNECTING_REMOTE: return LocalizedResources.GetStringResource("serviceConnectingToRemoteService");
                case ApplicationStatus.SERVICE_RECONNECETING_REMOTE: return LocalizedResources.GetStringResource("serviceReconnectingToRemoteService");
                case ApplicationStatus.SERVICE_CONNECTING_DATABASE: return LocalizedResources.GetStringResource("serviceConnectingToDatabase");
                case ApplicationStatus.SERVICE_RECONNECTING_DATABASE: return LocalizedResources.GetStringResource("serviceReconnectingToDatabase");
                case ApplicationStatus.SERVICE_INITIATING: return LocalizedResources.GetStringResource("serviceInitiating");
                case ApplicationStatus.SERVICE_LOCAL_CONNECTION_LOST: return LocalizedResources.GetStringResource("serviceLocalConnectionLost");
                case ApplicationStatus.SERVICE_REMOTE_HOST_NOT_FOUND: return LocalizedResources.GetStringResource("serviceRemoteHostNotFound");

                // Statuses without their own case show the literal "STARTUP" instead of a
                // localized text.
                default: return @"STARTUP";
            }
     
        }
    }
}
