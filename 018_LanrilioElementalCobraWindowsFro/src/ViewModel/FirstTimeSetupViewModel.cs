using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using MvvmDialogs;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    /// <summary>
    /// ViewModel for the first time set up GUI.
    /// </summary>
    public class FirstTimeSetupViewModel : LocalViewModelBase
    {
        private ViewModelInterfaces.IHandleInput handleInput;
        private DatabaseProviderViewModelBase selectedDatabaseProvider;
        private DatabaseProviderViewModelBase[] databaseProviders;
        private RelayCommand submitSetupCommand;

        /// <summary>
        /// Initialises a new instance of the <see cref="FirstTimeSetupViewModel"/> class.
        /// </summary>
        public FirstTimeSetupViewModel()
        {
            handleInput = App.GetServiceInstance<ViewModelInterfaces.IHandleInput>();
            databaseProviders = new DatabaseProviderViewModelBase[] { new SQLiteDatabaseProviderViewModel(), new RemoteDatabaseProviderViewModel() };

            Common.Licensing.LicensingHelper.LicenseUpdated += licenseUpdated;
            mainModel.FirstTimeSetupResultReceived += mainModel_FirstTimeSetupResultReceived;

            // just for design mode - does not do any harm otherwise because its validation result should always not be validated
            SelectedDatabaseProvider = databaseProviders.First();
            LocalizedResources.AddLanguageChangedHandler(languageChanged);
        }

        /// <summary>
        /// Gets or sets the selected database provider - the provider
        /// that the user wants to connect Cobra to.
        /// </summary>
        public DatabaseProviderViewModelBase SelectedDatabaseProvider
        {
            get { return selectedDatabaseProvider; }
            set
            {
                Set(nameof(SelectedDatabaseProvider), ref selectedDatabaseProvider, value);
                // The submit button is enabled only while a provider is selected, so its state
                // must be re-evaluated on every selection change.
                SubmitSetupCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets a collection of available database providers so that the user
        /// can select which one to connect Cobra to.
        /// </summary>
        public IEnumerable<DatabaseProviderViewModelBase> AvailableDatabaseProviders
        {
            get
            {
                // Without a professional licence the remote provider is filtered out of the list,
                // leaving only the local SQLite option. The instance stays in databaseProviders,
                // so a later licence update can show it again.
                return Common.Licensing.LicensingHelper.HasProfessionalLicense ? databaseProviders : databaseProviders.Where(dataProvider => dataProvider.GetType() != typeof(RemoteDatabaseProviderViewModel));
            }
        }

        /// <summary>
        /// Gets the command to invoke to submit the first time set up.
        /// </summary>
        public RelayCommand SubmitSetupCommand => submitSetupCommand ?? (submitSetupCommand = new RelayCommand(submitSetup, canSubmitSetup));

        /// <summary>
        /// Handles the event of getting results from the first time set up validation.
        /// </summary>
        /// <param name="sender">The object invoking the event.</param>
        /// <param name="e">Parameter that is irrelevant for this method.</param>
        protected void mainModel_FirstTimeSetupResultReceived(object sender, Common.ValidationResultEventArgs e)
        {
            var validationResult = e.ValidationResult;
            // The data is built from the provider selected when the result arrives. Its true flag
            // marks a resubmission the user confirmed after a warning, as opposed to the first
            // submission in submitSetup.
            var setupData = new Common.FirstTimeSetupData(SelectedDatabaseProvider.Settings, true);

            // The result event may be raised off the UI thread, and the dialogs below must be
            // shown on it.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                switch (validationResult.Level)
                {
                    case Common.ValidationLevel.OK:
                        if (validationResult == Common.ValidationResult.NOT_VALIDATED)
                        {
                            // this only happens in design mode
                            return;
                        }

                        handleInput.GetInput(string.Empty, getMessageFromResultData(validationResult.Data), LocalizedResources.GetStringResource("ok"));
                        break;
                    case Common.ValidationLevel.WARN:
                        handleInput.GetInput(LocalizedResources.GetStringResource("messageWarning"), getMessageFromResultData(validationResult.Data), LocalizedResources.GetStringResource("applyAnyway"), LocalizedResources.GetStringResource("cancel"),
                            () =>
                            {
                                // Only the warning path submits again, and only when the user
                                // picks "apply anyway". Ok and Error just inform the user.
                                mainModel.SubmitFirstTimeSetupData(setupData);
                            });
                        break;
                    case Common.ValidationLevel.ERROR:
                        handleInput.GetInput(LocalizedResources.GetStringResource("messageError"), getMessageFromResultData(validationResult.Data), LocalizedResources.GetStringResource("ok"), () => { });
                        break;
                }
            });
        }

        /// <summary>
        /// Submits the user's first time set up.
        /// </summary>
        protected void submitSetup()
        {
            if (SelectedDatabaseProvider == null)
            {
                return;
            }

            // The remote flag is set before the data is submitted, so the model knows which
            // backend the settings belong to when validation runs.
            mainModel.IsUsingRemoteService = SelectedDatabaseProvider.GetType().Equals(typeof(RemoteDatabaseProviderViewModel));
            mainModel.SubmitFirstTimeSetupData(new Common.FirstTimeSetupData(SelectedDatabaseProvider.Settings, false));
        }
        /// <summary>
        /// Gets a value indicating whether the user's first time set up can be submitted.
        /// </summary>
        /// <returns></returns>
        protected bool canSubmitSetup()
        {
            return SelectedDatabaseProvider != null;
        }

        /// <summary>
        /// Gets the message derived from a result data object.
        /// </summary>
        /// <param name="data">The result data.</param>
        /// <returns>The message</returns>
        protected string getMessageFromResultData(object data)
        {
            string message = string.Empty;

            // The validation data arrives either as an array of several SQLite findings or as a
            // single finding. Anything else yields an empty message.
            if (data is object[] dataArray) // for SQLite only
            {
                foreach (var d in dataArray)
                {
                    if (d is Common.SQLiteDatabaseSettingValidations)
                    {
                        switch ((Common.SQLiteDatabaseSettingValidations)d)
                        {
                            case Common.SQLiteDatabaseSettingValidations.RELATIVE_PATH:
                                // Each finding adds its text with a leading space. For example,
                                // two findings give " text1 text2".
                                message += " " + LocalizedResources.GetStringResource("messageRelativePath");
                                break;
                            case Common.SQLiteDatabaseSettingValidations.NETWORK_PATH:
                                message += " " + LocalizedResources.GetStringResource("messageNetworkLocation");
                                break;
                            case Common.SQLiteDatabaseSettingValidations.INVALID_PATH:
                                message += " " + LocalizedResources.GetStringResource("messageNotAPath");
                                break;
                            case Common.SQLiteDatabaseSettingValidations.CANNOT_WRITE:
                                message += " " + LocalizedResources.GetStringResource("messageCannotWrite");
                                break;
                            case Common.SQLiteDatabaseSettingValidations.REMOVABLE_STORAGE:
                                message += " " + LocalizedResources.GetStringResource("messageRemovableStorage");
                                break;
                        }
                    }
                }
            }
            else if (data is Common.SQLiteDatabaseSettingValidations validation)
            { 
                switch (validation)
                {
                    case Common.SQLiteDatabaseSettingValidations.RELATIVE_PATH:
                        message += " " + LocalizedResources.GetStringResource("messageRelativePath");
                        break;
                    case Common.SQLiteDatabaseSettingValidations.NETWORK_PATH:
                        message += " " + LocalizedResources.GetStringResource("messageNetworkLocation");
                        break;
                    case Common.SQLiteDatabaseSettingValidations.INVALID_PATH:
                        message += " " + LocalizedResources.GetStringResource("messageNotAPath");
                        break;
                    case Common.SQLiteDatabaseSettingValidations.CANNOT_WRITE:
                        message += " " + LocalizedResources.GetStringResource("messageCannotWrite");
                        break;
                    case Common.SQLiteDatabaseSettingValidations.REMOVABLE_STORAGE:
                        message += " " + LocalizedResources.GetStringResource("messageRemovableStorage");
                        break;
                }
            }

            return message;
        }

        /// <summary>
        /// Handles the event of changing the frontend language: update UI.
        /// </summary>
        /// <param name="sender">The object invoking the event.</param>
        /// <param name="e">Parameter that contains the new language.</param>
        protected void languageChanged(object sender, Localization.LanguageChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(SelectedDatabaseProvider));
            // The provider entries display localised names, so both bindings are refreshed to pick
            // up the new language.
            RaisePropertyChanged(nameof(AvailableDatabaseProviders));
        }
        /// <summary>
        /// Handles the event of the license being updated: update UI.
        /// </summary>
        /// <param name="sender">The object invoking the event.</param>
        /// <param name="e">Parameter that is irrelevant for this method.</param>
        protected void licenseUpdated(object sender, EventArgs e)
        {
            // The licence level decides whether the remote provider is offered, so the list must
            // be rebuilt.
            RaisePropertyChanged(nameof(AvailableDatabaseProviders));
        }
    }
}
