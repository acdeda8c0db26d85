/*
 * Shows the current license and lets the user load, replace, delete or activate one, turning data
 * read from the static LicensingHelper into localized display strings and command states for the
 * view. A new license comes from a file dialog, a single dropped file or an embedded resource
 * string. It is parsed with License.ReadFromFile or ReadFromString and handed to
 * mainModel.UpdateLicense, while deleting passes null to the same call. WaitingForLicenseUpdate is
 * set before each update and cleared either when UpdateLicense returns false or when the
 * LicenseUpdated event arrives, and while it is set the load and delete commands are disabled.
 * Language changes, license updates and day changes all funnel into updateInterface, which
 * re-raises every derived property on the UI thread.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Threading;
using Lanrilio.Elemental.Extentions;
using Lanrilio.EventProviders;
using Lanrilio.Licensing;
using Lanrilio.Localization;
using Lanrilio.Windows.DragDrop;
using Lanrilio.Windows.DragDrop.ViewModel;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.Common.Licensing;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModelInterfaces;
using MvvmDialogs;
using MvvmDialogs.FrameworkDialogs.OpenFile;
using NLog;
using System;
using System.Linq;
using System.Security;
using System.IO;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    /// <summary>
    /// Every displayed value is computed from LicensingHelper on each read rather than cached, so
    /// the view only sees a change after updateInterface raises PropertyChanged.
    /// </summary>
    public class LicenseViewModel : LocalViewModelBase, IDropableFiles
    {

        #region constants

        /// <summary>
        /// Feature key that marks a license feature as a device entry. Features with this key go to
        /// LicensedDevices, and all others with a non-null key go to LicensedFeatures.
        /// </summary>
        private const string DEVICE_FEATURE_KEY = "Device";

        #endregion


        #region non public fields

        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Used only by requestLoadLicenseFile, to show the open-file dialog with this view model
        /// as its owner.
        /// </summary>
        protected IDialogService dialogService;
        /// <summary>
        /// Shows confirmation prompts and error messages; every call to it in this class is posted
        /// through DispatcherHelper to the UI thread.
        /// </summary>
        protected IHandleInput handleInput;

        protected RelayCommand commandLoadLicenseFile;
        protected RelayCommand commandDeleteLicense;

        protected RelayCommand commandActivateFenxtBasic;

        /// <summary>
        /// Backing field of WaitingForLicenseUpdate. licenseUpdated reads it directly to decide
        /// whether an incoming event answers a request made here.
        /// </summary>
        protected bool waitingForLicenseUpdate;

        #endregion


        #region constructors

        /// <summary>
        /// Creates the three commands with their CanExecute predicates and subscribes to language,
        /// license and day-change notifications, each of which ends in updateInterface.
        /// </summary>
        public LicenseViewModel(IMainModel mainModel, IDialogService dialogService, IHandleInput handleInput)
        {
            this.dialogService = dialogService;
            this.handleInput = handleInput;

            waitingForLicenseUpdate = false;

            // Load and delete are gated by WaitingForLicenseUpdate, and delete also needs a loaded
            // license. Activation is gated only by whether any license exists.
            commandLoadLicenseFile = new RelayCommand(requestLoadLicenseFile, canRequestLicenseFile);
            commandDeleteLicense = new RelayCommand(requestDeleteLicense, canDeleteLicense);
            commandActivateFenxtBasic = new RelayCommand(activateFenxtBasic, canActivateFenxtBasic);

            LocalizedResources.AddLanguageChangedHandler(localizedResources_LanguageChanged);

            LicensingHelper.LicenseUpdated += licenseUpdated;

            // A day change can move a license past its expiration or issue date without any
            // license update, so the status strings are recomputed then.
            DayChangedNotifier.DayChanged += dayChangedNotifier_DayChanged;
        }

        #endregion


        #region public properties

        public RelayCommand CommandLoadLicenseFile
        {
            get
            {
                return commandLoadLicenseFile;
            }
        }

        public RelayCommand CommandDeleteLicense
        {
            get
            {
                return commandDeleteLicense;
            }
        }

        public RelayCommand CommandActivateFenxtBasic
        {
            get
            {
                return commandActivateFenxtBasic;
            }
        }


        /// <summary>
        /// is the licensing informations available and notnull
        /// </summary>
        public bool HasLicenseInfo
        {
            get { return (LicensingHelper.License != null); }
        }

        public string LicenseTitle
        {
            get { return getLicenseTitle(); }
        }

        public bool IsTrialLicense
        {
            // False both for a non-trial license and when no license is loaded.
            get { return LicensingHelper.License?.IsTrialLicense ?? false; }
        }

        public string Customer
        {
            // Falls back to the localized noCustomer text when LicensingHelper has no customer
            // name to display.
            get { return LicensingHelper.CustomerNameToDisplay ?? LocalizedResources.GetStringResource("noCustomer"); }
        }

        public string IssuedOn
        {
            get { return getIssuedOn(); }
        }

        public string ExpiresOn
        {
            get { return getExpiresOn(); }
        }

        public string LicenseStatus
        {
            get { return getLicenseStatus(); }
        }

        public bool IsLicenseValid
        {
            get { return isLicenseValid(); }
        }

        public string[] LicensedDevices
        {
            get { return getLicensedDevices(); }
        }

        /// <summary>
        /// Evaluates LicensedDevices, which rebuilds the whole device array on every read.
        /// </summary>
        public bool HasLicensedDevices
        {
            get
            {
                string[] array = LicensedDevices;
                return ((array != null) && (array.Any()));
            }
        }

        public string[] LicensedFeatures
        { 
            get { return getLicensedFeatures(); }
        }

        public bool HasLicensedFeatures
        {
            get
            {
                string[] array = LicensedFeatures;
                return ((array != null) && (array.Any()));
            }
        }


        /// <summary>
        /// Is set to true as long as waiting for a response from the service to the update of the license to prevent asynchronous changes.
        /// </summary>
        public bool WaitingForLicenseUpdate
        {
            get 
            { 
                return waitingForLicenseUpdate; 
            }

            set
            {
                // Set from MvvmLight stores the value and raises PropertyChanged only when the
                // value actually changes.
                Set(nameof(WaitingForLicenseUpdate), ref waitingForLicenseUpdate, value);

                // The CanExecute predicates of the load and delete commands read this flag, so
                // their CanExecuteChanged is raised on every assignment. CheckBeginInvokeOnUI runs
                // inline when already on the UI thread and posts otherwise.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    CommandLoadLicenseFile?.RaiseCanExecuteChanged();
                    CommandDeleteLicense?.RaiseCanExecuteChanged();
                });
            }
        }

        #endregion

        #region interface IDropableFiles (determines which DragDropModes are supported and handles drops)

        /// <summary>
        /// Dropped files are only ever offered a copy operation.
        /// </summary>
        public DragDropModes DropModes
        {
            get
            {
                return DragDropModes.CopyOnly;
            }
        }


        /// <summary>
        /// Only a drop of exactly one file is handled; a drop of any other count is ignored without
        /// a message.
        /// </summary>
        public void DoFilesDrop(string[] fileNames, bool copy)
        {
            if (fileNames.Length != 1)
            {
                return;
            }

            // When a license is already present, the user is asked first and loadLicense runs from
            // the callback handed to GetInput. Without a license, the file is loaded right away.
            if (HasLicenseInfo)
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    handleInput.GetInput(
                        LocalizedResources.GetStringResource("license"),
                        LocalizedResources.GetStringResource("replaceLicenseAreYouSure"),
                        LocalizedResources.GetStringResource("yes"),
                        LocalizedResources.GetStringResource("no"),
                            () => { loadLicense(fileNames[0]); });
                });
            }
            else
            {
                loadLicense(fileNames[0]);
            }
        }


        /// <summary>
        /// Decides whether to accept a drop by actually parsing the file. Any exception or a null
        /// result rejects it.
        /// </summary>
        public bool FilesCanBeDropped(string[] fileNames, bool copy)
        {
            if (fileNames.Length != 1)
            {
                return false;
            }

            try
            {
                Lanrilio.Licensing.License license = Lanrilio.Licensing.License.ReadFromFile(fileNames[0]);
                return license != null;
            }
            catch
            {
                return false;
            }
        }

        #endregion


        #region non public methods

        /// <summary>
        /// Requests user to choose a license file.
        /// </summary>
        private void requestLoadLicenseFile()
        {
            // The Desktop is the starting folder, and .alx is both the default extension and the
            // first filter.
            OpenFileDialogSettings dialogSettings = new OpenFileDialogSettings
            {
                Title = "Lizenzdatei öffnen...",
                Filter = "Lanrilio Lizenzdateien|*.alx|Alle Dateien|*.*",
                DefaultExt = ".alx",
                FilterIndex = 0,
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop)
            };

            bool? result = dialogService.ShowOpenFileDialog(this, dialogSettings);

            // The result is a nullable bool, so a dialog that returns false or null loads nothing.
            if (result == true)
            {
                loadLicense(dialogSettings.FileName);
            }
        }


        /// <summary>
        /// Return true, if FenxtBasic can be activated.
        /// </summary>
        private bool canActivateFenxtBasic()
        {
            // Nur wenn noch keine Lizenz aktiv ist.
            return !LicensingHelper.HasAnyLicense;
        }


        /// <summary>
        /// Reads a built-in license from the localized resource FxtBasicLicense and installs it
        /// through the same UpdateLicense path that a file license uses.
        /// </summary>
        private void activateFenxtBasic()
        {
            // Repeats the CanExecute condition inside the method, so nothing is replaced when a
            // license already exists.
            if (LicensingHelper.HasAnyLicense)
            {
                return;
            }

            Lanrilio.Licensing.License license = Lanrilio.Licensing.License.ReadFromString(LocalizedResources.GetResource<string>("FxtBasicLicense"));

            // Set before the call so that the load and delete commands are disabled while the
            // update is in flight.
            WaitingForLicenseUpdate = true;

            // A false return clears the flag right away. On true, the flag stays set until
            // licenseUpdated clears it.
            if (!mainModel.UpdateLicense(license))
            {
                WaitingForLicenseUpdate = false;
            }
        }


        private bool canRequestLicenseFile()
        {
            return !WaitingForLicenseUpdate;
        }


        /// <summary>
        /// Only asks for confirmation; deleteLicense runs from the callback handed to GetInput.
        /// </summary>
        private void requestDeleteLicense()
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                handleInput.GetInput(
                        LocalizedResources.GetStringResource("deleteLicense"),
                        LocalizedResources.GetStringResource("deleteLicenseAreYouSure"),
                        LocalizedResources.GetStringResource("yes"),
                        LocalizedResources.GetStringResource("no"),
                        deleteLicense);
            });
        }


        /// <summary>
        /// Delete needs a loaded license and no update in progress.
        /// </summary>
        private bool canDeleteLicense()
        {
            return !WaitingForLicenseUpdate && (LicensingHelper.License != null);
        }


        /// <summary>
        /// Returns the title for the license view depending on current license.
        /// </summary>
        private string getLicenseTitle()
        {
            if (LicensingHelper.License == null)
            {
                return LocalizedResources.GetStringResource("notLicensed");
            }
            else
            {
                // Joins the program name and the license level with a single space.
                return App.Program + " " + LicensingHelper.License.Level;
            }
        }


        /// <summary>
        /// DateOfIssue is formatted without .Value, so it is a plain DateTime, and the null check
        /// only catches the case of no license.
        /// </summary>
        private string getIssuedOn()
        {
            if (LicensingHelper.License?.DateOfIssue == null)
            {
                return LocalizedResources.GetStringResource("noIssueDate");
            }

            // The "d" format selects the short date pattern of the culture from
            // LocalizationHelper, and the result is inserted into the issuedOn resource.
            string issueDateString = LicensingHelper.License.DateOfIssue.ToString("d", LocalizationHelper.CurrentCultureInfo.DateTimeFormat);
            return LocalizedResources.GetStringResource("issuedOn", issueDateString);
        }


        /// <summary>
        /// A null Expiration, or no license at all, shows noExpiration.
        /// </summary>
        private string getExpiresOn()
        {
            if (LicensingHelper.License?.Expiration == null)    // Gültigkeit unbeschränkt? 
            {
                return LocalizedResources.GetStringResource("noExpiration");
            }

            string expirationDateString = LicensingHelper.License.Expiration.Value.ToString("d", LocalizationHelper.CurrentCultureInfo.DateTimeFormat);
            return LocalizedResources.GetStringResource("validUntil", expirationDateString);
        }


        /// <summary>
        /// Provides a human readable string representation of the current validity of the license.
        /// </summary>
        private string getLicenseStatus()
        {
            // The checks run in a fixed order and the first one that fails decides the text: no
            // license, wrong product, not yet issued, expired, bad signature. For example, a
            // license for another product that has also expired shows wrongProduct.
            if (LicensingHelper.License == null)
            {
                return LocalizedResources.GetStringResource("noLicenseInfo");
            }

            // The product name must equal "Cobra" exactly. String.Equals compares ordinally, so
            // case matters, and a null Product also counts as the wrong product.
            if(LicensingHelper.License?.Product?.Equals("Cobra") != true)
            {
                return LocalizedResources.GetStringResource("wrongProduct");
            }

            if (LicensingHelper.License?.DateOfIssue > DateTime.Now)
            {
                return LocalizedResources.GetStringResource("beforeIssueDate");
            }

            if ((LicensingHelper.License?.Expiration != null) && (LicensingHelper.License?.Expiration < DateTime.Now))
            {
                return LocalizedResources.GetStringResource("afterExpirationDate");
            }

            // Only reached when the product and date checks pass, so a bad signature is reported
            // only for an otherwise acceptable license.
            if (LicensingHelper.License?.ValidSignature != true)
            {
                return LocalizedResources.GetStringResource("invalidSignature");
            }

            // all checks passed = everything was fine
            return LocalizedResources.GetStringResource("licenseOk");
        }


        /// <summary>
        /// Returns true, if the current license is valid.
        /// </summary>
        private bool isLicenseValid()
        {
            // Combines LicensingHelper's own validity flag with the same exact "Cobra" product
            // check that getLicenseStatus uses.
            if (LicensingHelper.IsValid)
            {
                return (LicensingHelper.License?.Product?.Equals("Cobra") == true);
            }
            return false;
        }


        /// <summary>
        /// Returns list of all licensed devices.
        /// </summary>
        private string[] getLicensedDevices()
        {
            // Keeps the features whose key equals Device and takes their values, each of the form
            // deviceType|serialNumber. With no license or no features, the result is an empty
            // array.
            string[] devices = LicensingHelper.License?.Features?.Where(feature => (feature?.Key?.Equals(DEVICE_FEATURE_KEY) == true))?.Select(feature => feature.Value)?.ToArray() ?? new string[] { };    // get value = <deviceType>|<serialNumber>

            string[] licensedDevices = new string[devices.Length];

            for(int i = 0; i < devices.Length; i++)
            {
                // Splits at the first pipe. For the value "T|42", deviceType is "T" and
                // serialNumber is "42", and any further pipes stay in the serial number.
                int deviceSplitter = devices[i].IndexOf("|");
                string deviceType = devices[i].Substring(0, deviceSplitter);
                string serialNumber = devices[i].Remove(0, deviceSplitter + 1);
                // A type name that parses as a DeviceType is formatted together with the serial
                // number; Enum.TryParse also accepts a numeric string here.
                if (Enum.TryParse<DeviceType>(deviceType, out DeviceType device))
                {
                    licensedDevices[i] = device.FormatDeviceTypeWithSerialNumber(serialNumber);
                }
                else
                {
                    // An unrecognized type name is dropped and only the serial number is shown.
                    licensedDevices[i] = serialNumber;
                }
            }

            return licensedDevices;
        }


        /// <summary>
        /// Returns list of all licensed features that aren't devices.
        /// </summary>
        private string[] getLicensedFeatures()
        {
            // Features with the Device key are left out, and so are those with a null key, because
            // a null comparison result is not equal to false. A feature keyed "Feature" shows only
            // its value, and any other feature shows its key and value, so key "Seats" with value
            // "5" gives "Seats: 5".
            return LicensingHelper.License?.Features?.Where(feature => (feature?.Key?.Equals(DEVICE_FEATURE_KEY) == false))?.Select(feature => (feature?.Key?.Equals("Feature") == true) ? feature.Value : (feature?.Key + ": " + feature?.Value))?.ToArray() ?? new string[] { };
        }


        /// <summary>
        /// Raises PropertyChanged for every derived property and refreshes the load and delete
        /// commands, all in one batch on the UI thread.
        /// </summary>
        private void updateInterface()
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                RaisePropertyChanged(nameof(HasLicenseInfo));
                RaisePropertyChanged(nameof(HasLicensedDevices));
                RaisePropertyChanged(nameof(HasLicensedFeatures));
                RaisePropertyChanged(nameof(LicensedDevices));
                RaisePropertyChanged(nameof(LicensedFeatures));
                RaisePropertyChanged(nameof(LicenseTitle));
                RaisePropertyChanged(nameof(IsTrialLicense));
                RaisePropertyChanged(nameof(Customer));
                RaisePropertyChanged(nameof(IssuedOn));
                RaisePropertyChanged(nameof(ExpiresOn));
                RaisePropertyChanged(nameof(LicenseStatus));
                RaisePropertyChanged(nameof(IsLicenseValid));

                CommandLoadLicenseFile?.RaiseCanExecuteChanged();
                CommandDeleteLicense?.RaiseCanExecuteChanged();
            });
        }


        /// <summary>
        /// Loads the license.
        /// </summary>
        /// <param name="fileName">file of the new license</param>
        private void loadLicense(string fileName)
        {
            // An empty or whitespace name is reported to the user and no file is read.
            if(string.IsNullOrWhiteSpace(fileName))
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    handleInput.GetInput(
                        LocalizedResources.GetStringResource("loadLicenseFileError"),
                        LocalizedResources.GetStringResource("noFileSpecified"),
                        LocalizedResources.GetStringResource("ok"));
                });
                
                return;
            }

            Lanrilio.Licensing.License newLicense;
            // Each known failure of ReadFromFile is mapped to its own localized message and stops
            // the load before any update is requested.
            try
            {
                newLicense = Lanrilio.Licensing.License.ReadFromFile(fileName);
            }
            catch (SecurityException)
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    handleInput.GetInput(
                        LocalizedResources.GetStringResource("loadLicenseFileError"),
                        LocalizedResources.GetStringResource("insufficientPermissionsFileAccess"),
                        LocalizedResources.GetStringResource("ok"));
                });
                return;
            }
            catch (FileNotFoundException)
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    handleInput.GetInput(
                        LocalizedResources.GetStringResource("loadLicenseFileError"),
                        LocalizedResources.GetStringResource("fileNotFound"),
                        LocalizedResources.GetStringResource("ok"));
                });
                return;
            }
            catch (UriFormatException)
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    handleInput.GetInput(
                        LocalizedResources.GetStringResource("loadLicenseFileError"),
                        LocalizedResources.GetStringResource("incorrectUriFormat"),
                        LocalizedResources.GetStringResource("ok"));
                });
                return;
            }
            catch (InvalidOperationException)
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    handleInput.GetInput(
                        LocalizedResources.GetStringResource("loadLicenseFileError"),
                        LocalizedResources.GetStringResource("noLicenseFile"),
                        LocalizedResources.GetStringResource("ok"));
                });
                return;
            }
            catch (Exception ex)
            {
                // Only this catch-all writes to the log, recording the exception and the file
                // name. It must stay last so that the specific catches above are tried first.
                logger.Error(ex, "Unexpected exception type during loading of license from file '" + (fileName ?? "NULL") + "'.");
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    handleInput.GetInput(
                        LocalizedResources.GetStringResource("loadLicenseFileError"),
                        LocalizedResources.GetStringResource("unexpectedException"),
                        LocalizedResources.GetStringResource("ok"));
                });
                return;
            }
            

            // Uses the same protocol as activateFenxtBasic: the flag disables load and delete
            // until the result arrives through licenseUpdated, or until UpdateLicense returns
            // false.
            WaitingForLicenseUpdate = true;

            if (!mainModel.UpdateLicense(newLicense))
            {
                WaitingForLicenseUpdate = false;
            }
        }


        /// <summary>
        /// Deletes the current license.
        /// </summary>
        private void deleteLicense()
        {
            // Deleting is an update to null, guarded by the same waiting flag.
            WaitingForLicenseUpdate = true;

            if (!mainModel.UpdateLicense(null))
            {
                WaitingForLicenseUpdate = false;
            }
        }

        #endregion

        #region event handling

        private void localizedResources_LanguageChanged(object sender, LanguageChangedEventArgs e)
        {
            updateInterface();
        }

        /// <summary>
        /// Fires for any license update. Error messages are shown only when this view model started
        /// the request, but the display is refreshed in every case.
        /// </summary>
        private void licenseUpdated(object sender, LicenseUpdatedEventArgs e)
        {
            if (waitingForLicenseUpdate)
            {
                // The status is a set of flags, and only the first matching flag in this order is
                // reported: store, other, wrong product, signature, before issue, expired. A
                // status with none of these flags shows no message.
                if (e.LicenseUpdateStatus.HasFlag(LicenseUpdateStatus.STORE_FAIL))
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        handleInput.GetInput(
                            LocalizedResources.GetStringResource("loadLicenseFileError"),
                            LocalizedResources.GetStringResource("licenseStoreFailed"),
                            LocalizedResources.GetStringResource("ok"));
                    });
                }
                else if (e.LicenseUpdateStatus.HasFlag(LicenseUpdateStatus.OTHER_FAIL))
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        handleInput.GetInput(
                            LocalizedResources.GetStringResource("loadLicenseFileError"),
                            LocalizedResources.GetStringResource("unexpectedException"),
                            LocalizedResources.GetStringResource("ok"));
                    });
                }
                else if (e.LicenseUpdateStatus.HasFlag(LicenseUpdateStatus.WRONG_PRODUCT_FAIL))
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        handleInput.GetInput(
                            LocalizedResources.GetStringResource("loadLicenseFileError"),
                            LocalizedResources.GetStringResource("wrongProduct"),
                            LocalizedResources.GetStringResource("ok"));
                    });
                }
                else if (e.LicenseUpdateStatus.HasFlag(LicenseUpdateStatus.SIGNATURE_FAIL))
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        handleInput.GetInput(
                            LocalizedResources.GetStringResource("loadLicenseFileError"),
                            LocalizedResources.GetStringResource("invalidSignature"),
                            LocalizedResources.GetStringResource("ok"));
                    });
                }
                else if (e.LicenseUpdateStatus.HasFlag(LicenseUpdateStatus.BEFORE_ISSUE_FAIL))
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        handleInput.GetInput(
                            LocalizedResources.GetStringResource("loadLicenseFileError"),
                            LocalizedResources.GetStringResource("beforeIssueDate"),
                            LocalizedResources.GetStringResource("ok"));
                    });
                }
                else if (e.LicenseUpdateStatus.HasFlag(LicenseUpdateStatus.EXPIRED_FAIL))
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        handleInput.GetInput(
                            LocalizedResources.GetStringResource("loadLicenseFileError"),
                            LocalizedResources.GetStringResource("afterExpirationDate"),
                            LocalizedResources.GetStringResource("ok"));
                    });
                }

                // Cleared through the property rather than the field, so that the commands'
                // CanExecuteChanged is raised and they re-enable.
                WaitingForLicenseUpdate = false;
            }

            // Runs whether or not this instance was waiting, so license changes made elsewhere
            // also reach the view.
            updateInterface();
        }

        private void dayChangedNotifier_DayChanged(object sender, EventArgs e)
        {
            updateInterface();
        }

        #endregion

    }
}
