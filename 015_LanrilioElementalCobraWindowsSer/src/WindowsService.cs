/*
 * Runs the Cobra backend as a Windows service. It hosts a WCF endpoint for local clients and keeps
 * the license state. Once the service is licensed and set up, a status state machine connects
 * either to a local SQLite database or to a remote service, then starts the automation service and
 * the device sync controller. The static constructor loads logging and the required App.config
 * keys. The instance constructor loads settings and the stored license, and OnStart opens the host
 * and enters CHECKING_LICENSE. executeStatusChange broadcasts each new status to clients and then
 * moves on recursively until it reaches a waiting status or RUNNING; readings, settings, device
 * and sync events are fanned out to clients or forwarded to the remote service.
 */
using Lanrilio.Elemental.Cobra.Automation;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.Common.Licensing;
using Lanrilio.Elemental.Database;
using Lanrilio.Elemental.Exporting;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Elemental.Materials;
using Lanrilio.Elemental.Reporting;
using Lanrilio.Extentions;
using Lanrilio.Licensing;
using Microsoft.CSharp.RuntimeBinder;
using NLog;
using NLog.Config;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using Lanrilio.Elemental.Cobra.WcfService;
using System.Security.Cryptography;

namespace Lanrilio.Elemental.Cobra.WindowsService
{
    /// <summary>
    /// Implements both ServiceBase and the WCF callback interface: the WcfService created in
    /// startService receives this instance, so license, setup, settings and trigger requests from
    /// clients land in the public methods below.
    /// </summary>
    public class WindowsService :
        ServiceBase,
        WcfService.IService
    {

        #region PUBLIC FIELDS

        /// <summary>
        /// The file name for the log file.
        /// </summary>
        public const string LOG_FILE_NAME = "service";

        /// <summary>
        /// The folder name of the reporting folder.
        /// </summary>
        public const string REPORTING_FOLDER = "reporting";

        /// <summary>
        /// The folder name of the exporting folder.
        /// </summary>
        public const string EXPORTING_FOLDER = "exporting";

        /// <summary>
        /// Name of the encrypted last-run date file. Unlike the license, it sits directly in the
        /// common application data folder, not under the company and program storage path.
        /// </summary>
        public const string DATE_FILE_NAME = "cobinst.dat";

        /// <summary>
        /// Combined with storagePath into licenseStorageFullPath, which loadLicense reads,
        /// storeLicense writes and ProcessDeleteLicense removes.
        /// </summary>
        public const string LICENSE_FILE_NAME = "license.alx";

        /// <summary>
        /// Provider value that makes IsUsingRemoteService true; connectToDatabase then uses the
        /// remote service communicator itself as the database.
        /// </summary>
        public const string DATABASE_PROVIDER_REMOTE = "Remote";

        /// <summary>
        /// Provider value for which connectToDatabase opens an SqLiteDatabase on the stored
        /// connection path.
        /// </summary>
        public const string DATABASE_PROVIDER_SQLITE = "SQLite";

        #endregion

        #region ATTRIBUTES

        /// <summary>
        /// Assigned at the end of the static constructor, after the NLog configuration and its
        /// basedir and basefilename variables are set, so every log call runs under that
        /// configuration.
        /// </summary>
        private static Logger logger;
        /// <summary>
        /// Extra entropy passed to both ProtectedData.Protect and Unprotect for the date store; the
        /// two calls must use identical bytes or decryption fails and readDateFromStore returns
        /// null.
        /// </summary>
        private static readonly byte[] entropy = Encoding.Unicode.GetBytes("sodiumchloride");

        protected static readonly string commonAppDataFolder;

        protected static readonly string serviceName;

        protected static readonly string company;

        protected static readonly string program;

        /// <summary>
        /// CommonApplicationData\Company\ProgramName, built in the static constructor; settings,
        /// the log file and the license file are kept here.
        /// </summary>
        protected static readonly string storagePath;

        /// <summary>
        /// Full path of the date store, used by isDateTampered, writeDateToStore and
        /// readDateFromStore.
        /// </summary>
        protected static readonly string dateStoreFullPath;

        protected static readonly string licenseStorageFullPath;

        /// <summary>
        /// File name from App.config, used only as the default SQLite file name when first time
        /// setup gives no location.
        /// </summary>
        protected static readonly string databaseFileName;

        /// <summary>
        /// Built from the directory of the executing assembly, so report and export folders are
        /// taken from beside the binaries, not from storagePath.
        /// </summary>
        protected readonly string reportingFullPath;

        protected readonly string exportingFullPath;

        /// <summary>
        /// Replaced by startService and ReloadService; the wait handle is reset before the old host
        /// closes and set only after the new one opened.
        /// </summary>
        protected ServiceHost serviceHost;

        /// <summary>
        /// Created in startService and needed by executeStatusChange, which sends every status
        /// change through it.
        /// </summary>
        protected WcfService.WcfService wcfService;

        /// <summary>
        /// Created only in the CONNECTING_TO_REMOTE status and in remote mode also used as the
        /// IDatabase; set back to null when the license lacks the professional level.
        /// </summary>
        protected RemoteServiceCommunicator remoteServiceCommunicator;

        /// <summary>
        /// Created in initiateDatabaseDependentServices, so it stays null until INITIATING has run;
        /// the properties reading it with ?. tolerate that.
        /// </summary>
        protected Synchronizer.SyncController syncController;

        /// <summary>
        /// Also created in initiateDatabaseDependentServices, after the database is connected and
        /// the factory libraries and devices are loaded.
        /// </summary>
        protected AutomationService automationService;

        protected IDatabase database;

        /// <summary>
        /// Settings loaded from storagePath in the constructor; most property setters below write
        /// through to it.
        /// </summary>
        protected ApplicationSettings settings;

        /// <summary>
        /// Filled from the database and handed by reference to the automation service, so entries
        /// added later are visible there too.
        /// </summary>
        protected NotifyingList<MaterialLibrary> factoryMaterialLibraries;

        /// <summary>
        /// Known user data ids, seeded from the database and grown by
        /// updateUserDataIdsFromNewReading, which sends the whole list to clients.
        /// </summary>
        protected NotifyingList<string> userDataIds;

        /// <summary>
        /// Marks whether the WCF endpoint is reachable: reset while the host is starting, reloading
        /// or stopped, and set right after a successful Open.
        /// </summary>
        protected EventWaitHandle canBeConnectedToWaitHandle;

        /// <summary>
        /// Current step of the state machine; written only by the constructor, startService and
        /// executeStatusChange, and read by connectToDatabase and the connection status handler.
        /// </summary>
        protected ServiceStatus serviceStatus;

        /// <summary>
        /// Re-entry guard for ProcessUpdateLicense and ProcessDeleteLicense: while it is set, a
        /// further call returns NONE and does nothing.
        /// </summary>
        protected bool licenseUpdating;

        #endregion

        #region STATIC CONSTRUCTOR
        /// <summary>
        /// Runs once before first use. It configures NLog from the embedded 'nlog' resource, reads
        /// the four required App.config keys and derives the shared paths. Any missing key ends the
        /// process through exitWithErrorMessage, so the readonly fields are never used unset.
        /// </summary>
        static WindowsService()
        {
            ResourceManager rMan =
                new ResourceManager(typeof(Properties.Config));
            string nlogConfigContent = rMan.GetString("nlog");
            using (StringReader sr = new StringReader(nlogConfigContent))
            {
                using (XmlReader xr = XmlReader.Create(sr))
                {
                    // Replaces the whole NLog configuration with the XML from the resource; the
                    // null argument is the file name, since the XML comes from memory.
                    LogManager.Configuration =
                        new XmlLoggingConfiguration(xr, null);
                }
            }
            rMan.ReleaseAllResources();

            commonAppDataFolder =
                Environment
                .GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

            // Each key is checked in AllKeys first, so a missing key is reported by name instead
            // of leaving the field null.
            if (((string[])System.Configuration.ConfigurationManager.AppSettings.AllKeys).Contains("Company"))
            {
                company =
                    System.Configuration.ConfigurationManager.AppSettings["Company"];
            }
            else
            {
                // Writes an Application event log entry and exits with -1; the remaining keys are
                // not read.
                exitWithErrorMessage("'Company' not found in 'App.config', exitng now.");
            }

            if (((string[])System.Configuration.ConfigurationManager.AppSettings.AllKeys).Contains("ProgramName"))
            {
                program =
                    System.Configuration.ConfigurationManager.AppSettings["ProgramName"];
            }
            else
            {
                exitWithErrorMessage("'ProgramName' not found in 'App.config', exitng now.");
            }

            if (((string[])System.Configuration.ConfigurationManager.AppSettings.AllKeys).Contains("ServiceName"))
            {
                serviceName =
                    System.Configuration.ConfigurationManager.AppSettings["ServiceName"];
            }
            else
            {
                exitWithErrorMessage("'ServiceName' not found in 'App.config', exitng now.");
            }

            if (((string[])System.Configuration.ConfigurationManager.AppSettings.AllKeys).Contains("DatabaseFileName"))
            {
                databaseFileName =
                    System.Configuration.ConfigurationManager.AppSettings["DatabaseFileName"];
            }
            else
            {
                exitWithErrorMessage("'DatabaseFileName' not found in 'App.config', exitng now.");
            }

            // Example: Company 'A' and ProgramName 'B' give <CommonApplicationData>\A\B as
            // storagePath.
            storagePath =
                Path
                .Combine(
                    commonAppDataFolder,
                    company,
                    program);

            licenseStorageFullPath =
                Path
                .Combine(
                    storagePath,
                    LICENSE_FILE_NAME);

            dateStoreFullPath =
                Path
                .Combine(
                    commonAppDataFolder,
                    DATE_FILE_NAME);

            // Sets basedir to storagePath and basefilename to 'service' before the first logger is
            // created; GetServiceLog reads storagePath\service.log, the same pair of values.
            LogManager
                .Configuration
                .Variables["basedir"] =
                    storagePath;
            LogManager
                .Configuration
                .Variables["basefilename"] =
                    LOG_FILE_NAME;
            logger =
                LogManager.GetCurrentClassLogger();
        }

        #endregion

        #region PUBLIC CONSTRUCTOR

        /// <summary>
        /// Loads settings and the log level, sets the service name and power handling, evaluates
        /// the stored license and the date store, and subscribes the daily re-check. The WCF host
        /// and the database are left alone; startService opens them.
        /// </summary>
        public WindowsService()
            : base()
        {
            try
            {
                serviceStatus =
                    ServiceStatus.STARTING_UP;

                // The reporting and exporting folders are placed beside the running assembly.
                string executingDirectory =
                    Path
                    .GetDirectoryName(
                        Assembly
                        .GetExecutingAssembly()
                        .Location);



                // Must come before updateLogLevel, which reads IsLoggingAll from the settings.
                settings =
                    new ApplicationSettings(storagePath);

                updateLogLevel();

                logger.Trace("Service constructor.");

                logger
                    .Info(
                        "Service settings loaded from '"
                        + (storagePath ?? "NULL")
                        + "'.");

                reportingFullPath =
                    Path
                    .Combine(
                        executingDirectory,
                        REPORTING_FOLDER);
                exportingFullPath =
                    Path
                    .Combine(
                        executingDirectory,
                        EXPORTING_FOLDER);

                // Windows addresses the service by this name, taken from the ServiceName key.
                this.ServiceName =
                    serviceName;

                // Enables OnPowerEvent, which pauses automation around suspend.
                this.CanHandlePowerEvent =
                    true;

                // Runs before any client can connect, so GetLicense and GetLicenseUpdateStatus
                // already reflect the stored file and the date check.
                initiateLicense();

                // Re-evaluates date tampering at each day change; stopService unsubscribes it
                // first.
                Lanrilio.EventProviders.DayChangedNotifier.DayChanged += dayChanged;

                bool waitHandleNotificationRequired;
                // The out flag tells whether this call created the handle.
                this.canBeConnectedToWaitHandle =
                  ServiceCommunicationWaitHandle
                  .GetWaitHandle(
                    out waitHandleNotificationRequired,
                    null);
                if (waitHandleNotificationRequired)
                {
                    // Wait handle was newly created.
                    // No need to reset
                }
                else
                {
                    // Wait handle was already created.
                    // Possbile other instances with WCF endpoint running.
                    // Set not reachable during startup time.
                    logger.Trace("Resetting communication wait handle.");
                    try
                    {
                        // A failed reset is only logged; construction continues.
                        this.canBeConnectedToWaitHandle.Reset();
                    }
                    catch(Exception ex)
                    {
                        logger.Error(ex, "Error resetting communication wait handle.");
                    }

                }
            }
            catch (Exception ex)
            {
                // Logs and rethrows, so construction fails instead of leaving a half-initialised
                // service.
                logger.Error(ex);
                throw ex;
            }
        }

        #endregion

        #region PUBLIC PROPERTIES

        /// <summary>
        /// The setter persists the flag and reapplies it to every NLog rule at once: true enables
        /// Trace and above, false only Warn and above.
        /// </summary>
        public bool DetailedLogging
        {
            get
            {
                return this.settings.IsLoggingAll;
            }
            set
            {
                this.settings.IsLoggingAll = value;
                updateLogLevel();
            }
        }

        /// <summary>
        /// The getter reports the sync controller's state and false before the controller exists.
        /// The setter updates a present controller and always persists the value, which
        /// startOrStopSyncIfLicensed later passes to Start.
        /// </summary>
        public bool IsWifiActive
        {
            get
            {
                return
                    this.syncController?.IsWiFiActive
                    ?? false;
            }
            set
            {
                logger
                    .Trace(
                    "WiFi is being "
                    + (value ? "enabled" : "disabled") + ".");

                if (this.syncController != null)
                    this.syncController.IsWiFiActive = value;
                this.settings.IsWiFiActive = value;
            }
        }

        /// <summary>
        /// The setter pushes new mail settings to a running automation service and persists them;
        /// SendTestMail always reads the persisted copy.
        /// </summary>
        public SMTPInfo SMTPInfo
        {
            get
            {
                return
                    this.settings.GetSmtpInfo();
            }
            set
            {
                if (this.automationService != null)
                    this.automationService.SMTPInfo = value;
                this.settings.SetSmtpInfo(value);
            }
        }

        /// <summary>
        /// Kept in settings as one '|'-joined string, for example ['hostA','hostB'] is saved as
        /// 'hostA|hostB'. The setter also updates a present sync controller.
        /// </summary>
        public string[] ManualConnections
        {
            get
            {
                return
                    manualConnectionsDeserialize(this.settings.ManualConnections);
            }
            set
            {
                this.settings.ManualConnections =
                    manualConnectionsSerialize(value);

                if (this.syncController != null)
                    this.syncController.ManualConnections = value;
            }
        }

        public ServiceStatus ServiceStatus
        {
            get
            {
                return this.serviceStatus;
            }
        }

        /// <summary>
        /// False before the sync controller exists.
        /// </summary>
        public bool IsNdtRunning
        {
            get
            {
                return syncController?.IsNdtRunning ?? false;
            }
        }

        /// <summary>
        /// Only persisted; a new port is used the next time startService or ReloadService builds
        /// the TCP endpoint.
        /// </summary>
        public int RemoteServerPort
        {
            get
            {
                return this.settings.RemoteServerPort;
            }
            set
            {
                this.settings.RemoteServerPort = value;
            }
        }

        #endregion

        #region IService INTERFACE

        /// <summary>
        /// Returns the raw bytes of storagePath\service.log, or an empty array when it cannot be
        /// read, so callers never receive null.
        /// </summary>
        public byte[] GetServiceLog()
        {
            try
            {
                logger.Trace("Getting current service log.");
                return
                    File
                    .ReadAllBytes(
                        Path
                        .Combine(
                            storagePath,
                            LOG_FILE_NAME + ".log"));
            }
            catch (Exception e)
            {
                logger.Error(e, "Could not read log file.");

                return new byte[0];
            }
        }

        /// <summary>
        /// Checks run in this order: re-entry guard, nothing to do, null meaning delete, product,
        /// issue date, expiry, signature, then store. Each failure reports its status to
        /// LicensingHelper without a license, clears the guard and returns that status; only a
        /// stored license replaces the helper's license and re-evaluates sync.
        /// </summary>
        public LicenseUpdateStatus ProcessUpdateLicense(License newLicense)
        {
            if (this.licenseUpdating)
            {
                return
                    LicenseUpdateStatus.NONE;
            }
            this.licenseUpdating = true;

            // The old license only decides whether a null new license means nothing to do or a
            // delete.
            License oldLicense =
                loadLicense();

            if (newLicense == null && (oldLicense == null))
            {
                logger
                    .Error("New and old license are NULL, nothing to do.");
                this.licenseUpdating = false;

                return LicenseUpdateStatus.NONE;
            }
            else if (newLicense == null)
            {
                // Cleared before delegating because ProcessDeleteLicense checks the same flag and
                // would otherwise return NONE.
                this.licenseUpdating = false;

                return ProcessDeleteLicense();
            }

            // The product must be exactly 'Cobra'; Equals on strings is ordinal and
            // case-sensitive.
            if (!newLicense.Product.Equals("Cobra"))
            {
                logger
                    .Error(
                        "This license is for product '"
                        + (newLicense.Product ?? "NULL")
                        + "', cannot use it.");

                LicensingHelper
                    .UpdateLicense
                    (
                        LicenseUpdateStatus.WRONG_PRODUCT_FAIL
                    );

                this.licenseUpdating = false;

                return LicenseUpdateStatus.WRONG_PRODUCT_FAIL;
            }

            // An issue date later than now gives BEFORE_ISSUE_FAIL, for example a license issued
            // tomorrow and added today. A null Expiration means no expiry and skips the next
            // check.
            if (newLicense.DateOfIssue > DateTime.Now)
            {
                logger
                    .Error(
                    "Attemted to add a licence with issue date "
                    + newLicense.DateOfIssue.ToShortDateString()
                    + " on date " + DateTime.Now.ToShortDateString()
                    + ". Somebody might be tampering by changing the current date?");

                LicensingHelper
                    .UpdateLicense
                    (
                        LicenseUpdateStatus.BEFORE_ISSUE_FAIL
                    );

                this.licenseUpdating = false;

                return LicenseUpdateStatus.BEFORE_ISSUE_FAIL;
            }
            else if (newLicense.Expiration != null
                && newLicense.Expiration < DateTime.Now)
            {
                logger
                    .Error(
                    "Attemted to add a licence that expired on "
                    + newLicense.Expiration.Value.ToShortDateString()
                    + " on date " + DateTime.Now.ToShortDateString()
                    + ". Not doing that.");

                LicensingHelper
                    .UpdateLicense
                    (
                        LicenseUpdateStatus.EXPIRED_FAIL
                    );

                this.licenseUpdating = false;

                return LicenseUpdateStatus.EXPIRED_FAIL;
            }


            bool validSignature;
            try
            {
                validSignature = newLicense.ValidSignature;
            }
            catch (Exception e)
            {
                // A signature that cannot be checked (e.g. no public key) is refused like a wrong one.
                logger.Error(e, "Unable to check the license signature.");
                validSignature = false;
            }

            if (!validSignature)
            {
                logger
                    .Error(
                    "Attemted to add a licence where the signature check failed. Corrupt or tampered license file.");

                LicensingHelper
                    .UpdateLicense
                    (
                        LicenseUpdateStatus.SIGNATURE_FAIL
                    );

                this.licenseUpdating = false;

                return LicenseUpdateStatus.SIGNATURE_FAIL;
            }


            try
            {
                // Written to disk first; if SaveToFile throws, LicensingHelper never sees the new
                // license and STORE_FAIL is returned.
                storeLicense(newLicense);

                logger
                    .Info("Storing new license successfully.");

                LicensingHelper
                    .UpdateLicense
                    (
                        newLicense,
                        LicenseUpdateStatus.OK
                    );

                // Starts the sync controller when it exists and the license now counts as valid;
                // before INITIATING the controller is null and this returns at once.
                startOrStopSyncIfLicensed();

                return LicenseUpdateStatus.OK;
            }
            catch (Exception e)
            {
                logger
                    .Error(e, "New license not stored.");

                LicensingHelper
                    .UpdateLicense
                    (
                        LicenseUpdateStatus.STORE_FAIL
                    );

                return LicenseUpdateStatus.STORE_FAIL;
            }
            finally
            {
                // Clears the guard on both the OK and STORE_FAIL paths.
                this.licenseUpdating = false;
            }
        }

        /// <summary>
        /// Removes the license file, clears the helper's license with status OK, and lets
        /// startOrStopSyncIfLicensed stop a running sync. File.Delete does not throw for a file
        /// that is already gone from an existing folder, so deleting twice still reports OK.
        /// </summary>
        public LicenseUpdateStatus ProcessDeleteLicense()
        {
            if (this.licenseUpdating)
            {
                return LicenseUpdateStatus.NONE;
            }
            this.licenseUpdating = true;

            logger
                    .Info("Deleting current license information.");

            try
            {
                File.Delete(licenseStorageFullPath);

                logger
                    .Info("Deleting current license successfully.");

                // A null license with OK tells the helper there is no license, rather than that
                // something failed.
                LicensingHelper
                    .UpdateLicense(null, LicenseUpdateStatus.OK);

                startOrStopSyncIfLicensed();

                return LicenseUpdateStatus.OK;
            }
            catch (Exception e)
            {
                logger
                    .Error(e, "Current license not deleted.");

                LicensingHelper
                    .UpdateLicense
                    (
                        LicenseUpdateStatus.STORE_FAIL
                    );

                return LicenseUpdateStatus.STORE_FAIL;
            }
            finally
            {
                this.licenseUpdating = false;
            }
        }

        public License GetLicense()
        {
            return LicensingHelper.License;
        }

        /// <summary>
        /// Derives the status from the helper's current state, not from the last update. Tampering
        /// wins, then an invalid signature, then issue date, expiry and product in that order; NONE
        /// means the loaded license passes every check.
        /// </summary>
        public LicenseUpdateStatus GetLicenseUpdateStatus()
        {
            if (!LicensingHelper.HasBeenTampered)
            {
                if (LicensingHelper.IsSignatureValid)
                {
                    if (LicensingHelper.License.DateOfIssue > DateTime.Now)
                    {
                        return LicenseUpdateStatus.BEFORE_ISSUE_FAIL;
                    }
                    else if (LicensingHelper.License.Expiration != null
                        && LicensingHelper.License.Expiration < DateTime.Now)
                    {
                        return LicenseUpdateStatus.EXPIRED_FAIL;
                    }
                    else if (!LicensingHelper.License.Product.Equals("Cobra"))
                    {
                        return LicenseUpdateStatus.WRONG_PRODUCT_FAIL;
                    }

                    return LicenseUpdateStatus.NONE;
                }

                return LicenseUpdateStatus.SIGNATURE_FAIL;

            }

            return LicenseUpdateStatus.DATE_TAMPERED;
        }

        /// <summary>
        /// Re-runs the state machine from CHECKING_LICENSE, with every step that follows from the
        /// current license and settings.
        /// </summary>
        public void RecheckLicense()
        {
            executeStatusChange(ServiceStatus.CHECKING_LICENSE);
        }

        /// <summary>
        /// Builds a new SmtpClient from the persisted SMTP settings on each call and sends a plain
        /// text message whose subject is the company and program name. Any failure, including a
        /// malformed recipient address, is logged and reported as false.
        /// </summary>
        public bool SendTestMail(string recipient)
        {
            try
            {
                SMTPInfo smtpInfo =
                    this.settings.GetSmtpInfo();

                SmtpClient smtpClient =
                    new SmtpClient(smtpInfo.Server);
                // Credentials are set only when UsesCredentials is true; otherwise the client
                // sends without them.
                if (smtpInfo.UsesCredentials)
                {
                    smtpClient.Credentials =
                        new NetworkCredential(
                            smtpInfo.UserName,
                            smtpInfo.SecurePassword);
                }
                smtpClient.EnableSsl =
                    smtpInfo.IsSslAvailable;
                smtpClient.Port =
                    smtpInfo.Port;

                MailAddress from =
                    new MailAddress(
                        smtpInfo.SenderMail,
                        smtpInfo.SenderName);
                MailAddress to =
                    new MailAddress(recipient);
                MailMessage message =
                    new MailMessage(from, to)
                    {
                        Subject =
                        company + " " + program,

                        Body =
                        "Test mail.",

                        IsBodyHtml =
                        false
                    };

                smtpClient.Send(message);

                return true;
            }
            catch (Exception e)
            {
                logger
                    .Error(e, "Unable to send a test email.");

                return false;
            }
        }

        /// <summary>
        /// Pushes a changed device to the sync tasks and then to the automation service. A sync
        /// controller failure is logged and leaves the result false, but the automation update
        /// still runs.
        /// </summary>
        public bool UpdateDevice(Generalized.Device device)
        {
            bool result = false;
            try
            {
                result = syncController.UpdateDevice(device);
            }
            catch (Exception e)
            {
                logger.Error(e, "Could not send updated device '" + (device?.SerialNumber ?? "NULL") + "' to all sync tasks.");
                
            }
            automationService.UpdateDevice(device);

            return result;
        }

        /// <summary>
        /// In remote mode the change is only forwarded and nothing is broadcast here; client
        /// broadcasts for remote changes come from
        /// remoteServiceCommunicator_AutomationRuleActiveReceived. Locally the trigger is switched
        /// and every client is told directly.
        /// </summary>
        public void SetAutomationRuleActive(long id, bool active)
        {
            if (IsUsingRemoteService)
            {
                remoteServiceCommunicator.SetAutomationRuleActive(id, active);
            }
            else
            {
                automationService.ChangeTriggerActive(id, active);

                wcfService.SendAutomationRuleActiveUpdateToAll(id, active);
            }
        }

        /// <summary>
        /// These relay handlers are subscribed in initiateDatabaseDependentServices only in remote
        /// mode, and each forwards what the remote service reports to every local client unchanged.
        /// </summary>
        public void remoteServiceCommunicator_AutomationRuleActiveReceived(object sender, AutomationRuleActiveChangedEventArgs e)
        {
            wcfService.SendAutomationRuleActiveUpdateToAll(e.Id, e.Active);
        }

        public void remoteServiceCommunicator_SettingsChangedUpdate(object sender, SettingsUpdatedEventArgs e)
        {
            wcfService.SendSettingsUpdateToAll(e.OperationId, e.NamedStorableHolder);
        }

        public void remoteServiceCommunicator_SettingsChangedDelete(object sender, SettingsUpdatedEventArgs e)
        {
            wcfService.SendSettingsDeletedToAll(e.OperationId, e.NamedStorableHolder);
        }

        public void remoteServiceCommunicator_ReadingReceived(object sender, ReadingReceivedEventArgs e)
        {
            wcfService.SendReadingToAll(e.Reading, e.IsNew);
        }

        public void remoteServiceCommunicator_UserDataIdsReceived(object sender, StringArrayOperationEventArgs e)
        {
            wcfService.SendUserDataIdsToAll(e.StringArray);
        }

        public void remoteServiceCommunicator_NdtRunningChanged(object sender, BooleanChangedEventArgs e)
        {
            wcfService.SendNdtRunningToAll(e.Value);
        }

        #endregion

        #region WcfService IService IMPLEMENTATION

        /// <summary>
        /// A reading stored by a client is handled as new: it is broadcast, its user data ids are
        /// recorded and OnReadingSync triggers run.
        /// </summary>
        public void ProcessReadingStored(Reading reading)
        {
            logger.Trace("Distributing the stored Reading.");
            distributeReading(reading, true);
        }

        /// <summary>
        /// An updated reading only adds unseen user data ids; it is not rebroadcast and runs no
        /// triggers.
        /// </summary>
        public void ProcessReadingUpdated(Reading reading)
        {
            updateUserDataIdsFromNewReading(reading);
        }

        /// <summary>
        /// Deserializes the holder's payload and applies it to the automation service by its
        /// runtime type. The variable is dynamic, so GetStorage, SetStorage and StorageId are bound
        /// at run time, and a missing member throws RuntimeBinderException.
        /// </summary>
        public void ProcessSettingsUpdate(NamedStorableHolder updatedHolder)
        {
            if (updatedHolder == null)
            {
                logger.Error("Cannot process settings update for null holder.");

                return;
            }
            logger.Trace("Processing setting update '" + (updatedHolder.Name ?? "NULL") + "'...");

            dynamic updatedStorable;
            try
            {
                updatedStorable =
                    updatedHolder
                    .Data
                    .Deserialize();
            }
            catch (Exception e)
            {
                logger.Error(e, "Unable to deserialize holder to be deleted.");

                return;
            }

            // Nothing is applied before the automation service exists; the change only takes
            // effect once the rules are loaded from the database.
            if (automationService == null)
            {
                logger.Error("No settings update for automation service as it is null.");

                return;
            }

            // A trigger is added or replaced only when GetStorage() reports it as stored;
            // otherwise the update is dropped.
            if (updatedStorable is Trigger trigger)
            {
                if (updatedStorable.GetStorage())
                {
                    updatedStorable
                        .SetStorage(
                        updatedStorable
                        .StorageId);
                    automationService.AddOrUpdateTrigger(trigger);
                }
            }
            else if (updatedStorable is ReportSettingsBase reportSettings)
            {
                // Report and export templates are pushed into the triggers using them even when
                // GetStorage() is false; only the SetStorage call depends on it.
                if (updatedStorable.GetStorage())
                {
                    updatedStorable
                        .SetStorage(
                        updatedStorable
                        .StorageId
                        .Value);
                }
                automationService.UpdateTemplateInTriggers(reportSettings);
            }
            else if (updatedStorable is ExportSettingsBase exportSettings)
            {
                if (updatedStorable.GetStorage())
                {
                    updatedStorable
                        .SetStorage(
                        updatedStorable
                        .StorageId
                        .Value);
                }
                automationService
                    .UpdateTemplateInTriggers(exportSettings);
            }
        }

        /// <summary>
        /// Works like ProcessSettingsUpdate but deletes the trigger or removes the deleted template
        /// from triggers; the storage id passed in always comes from the holder, not the payload.
        /// </summary>
        public void ProcessSettingsDeleted(NamedStorableHolder deletedHolder)
        {
            if (deletedHolder == null)
            {
                logger.Error("Cannot process settings deleted for null holder.");

                return;
            }
            logger.Trace("Processing setting deleted '" + (deletedHolder.Name ?? "NULL") + "'...");

            dynamic deletedStorable;
            try
            {
                deletedStorable =
                    deletedHolder
                    .Data
                    .Deserialize();
            }
            catch (Exception e)
            {
                logger.Error(e, "Unable to deserialize holder to be deleted.");

                return;
            }

            if (automationService == null)
            {
                logger.Error("No settings deleted for automation service as it is null.");

                return;
            }

            if (deletedStorable is Trigger trigger)
            {
                // For triggers the holder's GetStorage decides; for report and export settings the
                // payload's own GetStorage does.
                if (deletedHolder.GetStorage())
                { 
                    deletedStorable
                        .SetStorage(
                        deletedHolder.StorageId.Value);
                }
                automationService.DeleteTrigger(trigger);
            }
            else if (deletedStorable is ReportSettingsBase reportSettings)
            {
                if (deletedStorable.GetStorage())
                {
                    deletedStorable
                        .SetStorage(
                        deletedHolder.StorageId.Value);
                }
                automationService
                    .RemoveDeletedTemplateFromTriggers(reportSettings);
            }
            else if (deletedStorable is ExportSettingsBase exportSettings)
            {
                if (deletedStorable.GetStorage())
                {
                    deletedStorable
                        .SetStorage(
                        deletedHolder.StorageId.Value);
                }
                automationService
                    .RemoveDeletedTemplateFromTriggers(exportSettings);
            }
        }

        /// <summary>
        /// Delegates to the sync controller, which exists only after INITIATING.
        /// </summary>
        public Lanrilio.Elemental.Cobra.Common.DeviceSynchronisationStatusContainer GetCurrentSyncStatus(Generalized.Device device)
        {
            return syncController.GetCurrentStatus(device);
        }

        /// <summary>
        /// Needs the professional license. The request then goes to the remote service in remote
        /// mode or to the local automation service; resultIdentifyer is passed through unchanged
        /// and comes back as the operation id in automationService_ManualTriggerExecutionComplete.
        /// </summary>
        public void ManuallyExecuteTriggers(Guid resultIdentifyer, long triggerId, long[] readingIds)
        {
            if (!LicensingHelper.HasProfessionalLicense)
            {
                logger.Warn("Cannot execute triggers manually without professional license.");
                return;
            }
            else
            if (IsUsingRemoteService)
            {
                remoteServiceCommunicator.SendManuallyExecuteTriggersToRemote(resultIdentifyer, triggerId, readingIds);
                logger.Trace("Forwarded execution request for sync stopped triggers.");
            }
            else if (automationService == null)
            {
                logger.Error("Cannot execute triggers manually, automation service is NULL.");
            }
            else
            {
                automationService.ExecuteTriggerManually(resultIdentifyer, triggerId, readingIds);
            }
        }

        /// <summary>
        /// Validates the chosen provider and collects warnings. Only when there are none, or the
        /// caller ignores them, does it persist provider, connection and the setup-complete flag
        /// and move the state machine to connecting. An ERROR result is returned as is, and an
        /// unknown provider type throws.
        /// </summary>
        public ValidationResult ProcessFirstTimeSetup(FirstTimeSetupData firstTimeSetupData)
        {
            string dbConnection = String.Empty;
            string dbProvider = String.Empty;

            List<object> warningData =
                new List<object>();

            // Clients see CHECKING_FIRST_TIME_SETUP_DATA while validation runs; this status only
            // logs.
            executeStatusChange(ServiceStatus.CHECKING_FIRST_TIME_SETUP_DATA);

            if (firstTimeSetupData.DataProvider is SQLiteSettings sqliteSettings)
            {
                ValidationResult result =
                    sqliteSettings.ValidateSetting();
                switch (result.Level)
                {
                    case ValidationLevel.ERROR:
                        logger
                            .Info(
                            "First time setup finished with an error.");
                        return result;
                    case ValidationLevel.OK:

                        // An empty Location falls back to
                        // <CommonApplicationData>\Company\ProgramName\DatabaseFileName, the same
                        // folder as the settings.
                        dbConnection =
                            !string.IsNullOrEmpty(sqliteSettings.Location)
                            ? sqliteSettings.Location
                            : Path
                            .Combine(
                                commonAppDataFolder,
                                company,
                                program,
                                databaseFileName);

                        dbProvider =
                            DATABASE_PROVIDER_SQLITE;
                        break;
                    case ValidationLevel.WARN:
                        warningData.AddRange(
                            (object[])result.Data);
                        // WARN keeps the warning data and then continues as OK, so the connection
                        // values are still taken.
                        goto case ValidationLevel.OK;
                    // INFO leaves provider and connection empty.
                    case ValidationLevel.INFO:
                        break;
                    default:
                        logger.Error("Unknown validation level received.");
                        break;
                }

            }
            else if (firstTimeSetupData.DataProvider is RemoteDatabaseSettings remoteSettings)
            {
                ValidationResult remoteResult =
                    remoteSettings.ValidateSetting();

                logger
                .Trace(
                    $"The remote connection: '{remoteSettings.Location}:{remoteSettings.Port}' has the validationlevel '{remoteResult.Level}'.");

                switch (remoteResult.Level)
                {
                    case ValidationLevel.ERROR:
                        logger
                            .Warn(
                            "First time setup finished with an error.");
                        return remoteResult;
                    case ValidationLevel.OK:

                        dbProvider =
                            DATABASE_PROVIDER_REMOTE;

                        dbConnection =
                            remoteSettings.Location;
                        // Written through the RemoteServerPort setter, which persists it at once.
                        RemoteServerPort =
                            remoteSettings.Port;
                        break;
                    case ValidationLevel.WARN:
                        warningData.AddRange(
                            (object[])remoteResult.Data);
                        goto case ValidationLevel.OK;
                    case ValidationLevel.INFO:
                        break;
                    default:
                        logger.Error("Unknown validation level received.");
                        break;
                }
            }
            else
            {

                // Also covers a null DataProvider, reported as 'NULL'.
                string errorMessage =
                    "Unknown database provider '"
                    + (firstTimeSetupData.DataProvider?.GetType()?.ToString() ?? "NULL")
                    + "' received.";

                logger.Fatal(errorMessage);

                throw new Exception(errorMessage);
            }


            // Example: two warnings with IgnoreAllWarnings false return WARN carrying both and set
            // NEEDS_FIRST_TIME_SETUP again; with IgnoreAllWarnings true the setup is saved.
            if (warningData.Any() && !firstTimeSetupData.IgnoreAllWarnings)
            {
                logger
                    .Info(
                    "First time setup finished with "
                    + warningData.Count
                    + " warning(s).");

                executeStatusChange(ServiceStatus.NEEDS_FIRST_TIME_SETUP);
                return
                    new ValidationResult(
                        ValidationLevel.WARN,
                        warningData.ToArray());
            }

            logger.Info("First time setup finished ok.");


            this.settings
                .DatabaseConnection =
                    dbConnection;
            this.settings.DatabaseProvider =
                dbProvider;

            // Once set, CHECKING_FIRST_TIME_SETUP goes straight to connecting on later starts.
            this.settings
                .IsInitialSetupComplete = true;

            // IsUsingRemoteService reads the provider just saved, so the branch follows this
            // setup's choice.
            if (IsUsingRemoteService)
            {
                executeStatusChange(ServiceStatus.CONNECTING_TO_REMOTE);
            }
            else
            {
                executeStatusChange(ServiceStatus.CONNECTING_TO_DATABASE);
            }

            return ValidationResult.VALIDATION_OK;
        }

        #endregion

        #region ServiceBase OVERRIDES

        protected override void OnStart(string[] args)
        {
            startService();
        }

        protected override void OnStop()
        {
            stopService();
        }

        /// <summary>
        /// Stops automation when Windows asks to suspend and starts it again when the suspend is
        /// refused or the system resumes. Returning true grants the suspend request.
        /// </summary>
        protected override bool OnPowerEvent(PowerBroadcastStatus status)
        {
            switch (status)
            {
                case PowerBroadcastStatus.QuerySuspend:
                    this.automationService.Stop();
                    break;
                case PowerBroadcastStatus.QuerySuspendFailed:
                case PowerBroadcastStatus.ResumeSuspend:
                    this.automationService.Start();
                    break;
            }
            return true;
        }

        /// <summary>
        /// Stops the service again before base disposal; each step in stopService catches its own
        /// error, and removing a handler that is not subscribed has no effect, so a second run
        /// after OnStop only repeats harmless calls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            stopService();

            base.Dispose(disposing);
        }

        #endregion

        #region PROTECTED METHODS

        /// <summary>
        /// Rebuilds the WCF host around the existing WcfService: clients are unregistered, the old
        /// host closed, a new one opened with the TCP endpoint when IsRemoteServer is set, and the
        /// wait handle set again. Failures are only logged, leaving the handle reset.
        /// </summary>
        public void ReloadService()
        {
            try
            {
                logger.Trace("Reloading service.");

                try
                {
                    this.canBeConnectedToWaitHandle.Reset();
                }
                catch (Exception e)
                {
                    logger.Error(e, "Error resetting wait handle.");
                }

                logger.Trace("Closing Servicehost: Unregistering consumers.");
                // Passes the current IsRemoteServer value, so callers that turn the remote server
                // off do so before reloading.
                this.wcfService.UnregisterAllConsumer(this.IsRemoteServer);

                this.serviceHost?.Close();

                // A closed WCF ServiceHost cannot be opened again, so a new one is created each
                // time.
                this.serviceHost =
                    new ServiceHost(this.wcfService);

                if (this.settings.IsRemoteServer)
                {
                    NetTcpBinding myTcpBinding =
                      new NetTcpBinding("TcpRemoteBinding");

                    this.serviceHost
                      .AddServiceEndpoint(
                          typeof(WcfService.IWcfService),
                          myTcpBinding,
                          $"net.tcp://localhost:{this.settings.RemoteServerPort}/lanrilio/cobra/");
                }

                this.serviceHost.Open();

                this.canBeConnectedToWaitHandle.Set();
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Failure in reloading service.");
            }
        }

        /// <summary>
        /// Creates the WcfService and the lists it shares, opens the host, turns off settings that
        /// do not apply in remote mode, and hands over to the state machine. Any exception stops
        /// the service and exits the process with -1.
        /// </summary>
        protected void startService()
        {
            logger.Trace("Starting service ...");

            try
            {
                this.serviceStatus =
                    ServiceStatus.STARTING_UP;

                try
                {
                    this.canBeConnectedToWaitHandle.Reset();
                }
                catch(Exception e)
                {
                    logger.Error(e, "Error resetting wait handle.");
                }

                this.serviceHost?.Close();

                // Created before the first executeStatusChange, which sends every status to
                // clients through it.
                this.wcfService =
                    new WcfService.WcfService(this);

                // Fresh lists on each start; initiateDatabaseDependentServices fills them later.
                this.factoryMaterialLibraries =
                    new NotifyingList<MaterialLibrary>();
                this.userDataIds =
                    new NotifyingList<string>();

                this.serviceHost =
                    new ServiceHost(this.wcfService);

                // The TCP endpoint is added only with a professional license, a local database and
                // IsRemoteServer set; otherwise no TCP endpoint is added here.
                if (LicensingHelper.HasProfessionalLicense
                    && !IsUsingRemoteService
                    && this.settings.IsRemoteServer)
                {
                    logger
                        .Info(
                        $"Configuring service as local server on port '{this.settings.RemoteServerPort}'.");

                    NetTcpBinding myTcpBinding =
                        new NetTcpBinding("TcpRemoteBinding");

                    this.serviceHost
                        .AddServiceEndpoint(
                            typeof(WcfService.IWcfService),
                            myTcpBinding,
                            $"net.tcp://localhost:{this.settings.RemoteServerPort}/lanrilio/cobra/");
                }

                logger.Trace("Starting WCF service host ...");
                this.serviceHost.Open();

                // Set only after Open returned, so the handle never signals a host that failed to
                // open.
                this.canBeConnectedToWaitHandle.Set();

                // A service that itself uses a remote service does not act as a remote server, and
                // WiFi sync is switched off in that mode; both changes are written to settings.
                if (this.IsUsingRemoteService
                    && this.IsRemoteServer)
                {
                    this.IsRemoteServer = false;
                }
                if (this.IsUsingRemoteService && settings.IsWiFiActive)
                {
                    settings.IsWiFiActive = false;
                }

                // Starts the chain that ends in RUNNING or in a waiting status.
                executeStatusChange(ServiceStatus.CHECKING_LICENSE);
                logger.Trace("Service Started.");
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Could not start the service. Stopping.");
                stopService();
                Environment.Exit(-1);
            }
        }

        /// <summary>
        /// Records the new status, broadcasts it to every client, then runs the action for that
        /// status, which often calls executeStatusChange again. Local example: CHECKING_LICENSE,
        /// then CHECKING_FIRST_TIME_SETUP, CONNECTING_TO_DATABASE, INITIATING and finally RUNNING;
        /// the remote path stops at CONNECTING_TO_REMOTE until the communicator reports CONNECTED.
        /// </summary>
        protected void executeStatusChange(ServiceStatus newServiceStatus)
        {
            logger
                .Trace(
                "Executing status change from '"
                + serviceStatus
                + "' to '"
                + newServiceStatus
                + "'.");
            serviceStatus = newServiceStatus;

            // wcfService must already exist; startService creates it before the first call.
            wcfService.SendServiceStatusUpdateToAll(serviceStatus);

            switch (serviceStatus)
            {
                case ServiceStatus.CHECKING_LICENSE:
                    logger.Trace("Checking license...");
                    // Without a valid license the chain stops at NEEDS_LICENSE until a new license
                    // arrives or RecheckLicense is called.
                    if (LicensingHelper.HasAnyLicense && LicensingHelper.IsValid)
                    {
                        // A license without the professional level may neither use nor provide the
                        // remote service. A remote client disconnects and waits for a license; a
                        // remote server turns that setting off and reloads the host without the
                        // TCP endpoint. Neither case continues to setup in this call.
                        if (!LicensingHelper.HasProfessionalLicense)
                        {
                            if (this.IsUsingRemoteService)
                            {
                                logger.Trace("No Professional License. Not connecting to Remote Service.");
                                remoteServiceCommunicator?.Disconnect();
                                remoteServiceCommunicator = null;
                                executeStatusChange(ServiceStatus.NEEDS_LICENSE);
                                break;
                            }
                            else if (this.IsRemoteServer)
                            {
                                logger.Trace("No Professional License. Not starting the Remote Service.");
                                this.IsRemoteServer = false;
                                this.ReloadService();
                                break;
                            }
                        }
                        executeStatusChange(ServiceStatus.CHECKING_FIRST_TIME_SETUP);
                    }
                    else
                    {
                        executeStatusChange(ServiceStatus.NEEDS_LICENSE);
                    }
                    break;
                case ServiceStatus.NEEDS_LICENSE:
                    logger
                            .Info("No license found. Waiting for license from frontend.");
                    break;
                case ServiceStatus.CHECKING_FIRST_TIME_SETUP:
                    logger.Trace("Checking first time setup...");
                    // Remote mode reuses an existing communicator and goes straight to RUNNING;
                    // when none exists one is created in CONNECTING_TO_REMOTE.
                    if (this.settings
                            .IsInitialSetupComplete
                        && this.IsUsingRemoteService)
                    {
                        if (remoteServiceCommunicator == null)
                        {
                            executeStatusChange(ServiceStatus.CONNECTING_TO_REMOTE);
                        }
                        else
                        {
                            executeStatusChange(ServiceStatus.RUNNING);
                        }
                    }
                    else if (this.settings
                            .IsInitialSetupComplete
                        && !this.IsUsingRemoteService)
                    {
                        executeStatusChange(
                            ServiceStatus.CONNECTING_TO_DATABASE);
                    }
                    else
                    {
                        executeStatusChange(
                            ServiceStatus.NEEDS_FIRST_TIME_SETUP);
                    }
                    break;
                case ServiceStatus.NEEDS_FIRST_TIME_SETUP:
                    logger
                            .Info("Waiting for first time setup.");
                    break;
                case ServiceStatus.CHECKING_FIRST_TIME_SETUP_DATA:
                    logger.Info("Checking first time setup data.");
                    break;
                // The chain stops here; remoteServiceCommunicator_ConnectionStatusChanged
                // continues it once the connection is reported.
                case ServiceStatus.CONNECTING_TO_REMOTE:
                    if (LicensingHelper.HasProfessionalLicense)
                    {
                        logger.Trace("Attempting to connect to remote service...");
                        remoteServiceCommunicator = new RemoteServiceCommunicator(settings);
                        remoteServiceCommunicator.ConnectionStatusChanged += remoteServiceCommunicator_ConnectionStatusChanged;
                        remoteServiceCommunicator.Connect();
                    }
                    else
                    {
                        logger.Trace("No Professional License. Not connecting to Remote Service.");
                        executeStatusChange(ServiceStatus.NEEDS_LICENSE);
                    }
                    break;
                // Entered only from the connection status handler after a lost connection; it sets
                // ReconnectGuard on the existing communicator and asks it to reconnect.
                case ServiceStatus.RECONNECTING_TO_REMOTE:
                    remoteServiceCommunicator.ReconnectGuard = true;
                    remoteServiceCommunicator.Reconnect();
                    break;
                case ServiceStatus.CONNECTING_TO_DATABASE:

                    logger
                            .Trace("Attempting to connect to database...");

                    connectToDatabase();
                    break;

                // Starts the automation service and sync controller; RUNNING follows from the
                // background task started there.
                case ServiceStatus.INITIATING:
                    initiateDatabaseDependentServices();
                    break;

                case ServiceStatus.RUNNING:
                    logger.Info("Up and running.");
                    break;

                case ServiceStatus.REMOTE_SERVICE_NOT_FOUND:
                    logger.Fatal("Remote service not found!");
                    break;

                // REINITIATING (the database connected again) does nothing here.
                case ServiceStatus.REINITIATING:
                    break;
                default:
                    logger
                        .Error(
                        $"I don't know what to execute for status '{newServiceStatus}'.");
                    break;
            }
        }

        /// <summary>
        /// Whether the TCP endpoint is added when the host is built; the setter only persists, and
        /// the host changes on the next reload or start.
        /// </summary>
        public bool IsRemoteServer
        {
            get
            {
                return this.settings.IsRemoteServer;
            }
            set
            {
                this.settings.IsRemoteServer = value;
            }
        }

        /// <summary>
        /// True only when the stored provider is exactly 'Remote'; the empty provider before first
        /// setup gives false.
        /// </summary>
        public bool IsUsingRemoteService
        {
            get
            {
                return
                    this.settings
                    .DatabaseProvider
                    .Equals(DATABASE_PROVIDER_REMOTE);
            }
        }

        /// <summary>
        /// Opens the database chosen in settings and then moves to INITIATING when the current
        /// status is CONNECTING_TO_DATABASE, otherwise to REINITIATING. Unknown providers and
        /// SQLite open failures throw.
        /// </summary>
        protected void connectToDatabase()
        {
            logger.Trace("Connecting to database ...");

            logger
                .Info(
                "Using "
                + this.settings.DatabaseProvider
                + " database at '"
                + this.settings.DatabaseConnection
                + "'.");

            switch (this.settings.DatabaseProvider)
            {
                case DATABASE_PROVIDER_REMOTE:
                    try
                    {
                        if (LicensingHelper.HasProfessionalLicense)
                        {
                            // In remote mode the communicator created in CONNECTING_TO_REMOTE is
                            // the database; no new connection is opened here.
                            database =
                            remoteServiceCommunicator;
                        }
                        else
                        {
                            logger.Trace("No Professional License. Not connecting to Remote Service.");
                            remoteServiceCommunicator = null;
                            database = null;
                            executeStatusChange(ServiceStatus.NEEDS_LICENSE);
                            return;
                        }
                    }
                    catch (Exception e)
                    {
                        string errorMessage =
                            "Unable to establish connection to remote database '"
                            + this.settings.DatabaseProvider
                            + "'.";

                        logger
                            .Fatal(e, errorMessage);
                        throw new Exception(errorMessage, e);
                    }
                    break;
                case DATABASE_PROVIDER_SQLITE:
                    try
                    {
                        // The stored connection is the SQLite file path chosen in
                        // ProcessFirstTimeSetup.
                        this.database =
                            new SqLiteDatabase(
                                this.settings.DatabaseConnection);
                    }
                    catch (Exception e)
                    {
                        string errorMessage =
                            "Unable to establish connection to SQLite database '"
                            + this.settings.DatabaseProvider
                            + "'.";

                        logger
                            .Fatal(e, errorMessage);
                        throw new Exception(errorMessage, e);
                    }
                    break;
                default:
                    string msg =
                        "Database provider '"
                        + this.settings.DatabaseProvider
                        + "' is unknown.";

                    logger.Fatal(msg);
                    throw new Exception(msg);
            }

            logger.Trace("Database connected.");

            // Only a connect that started from CONNECTING_TO_DATABASE starts the dependent
            // services; REINITIATING does nothing.
            if (this.serviceStatus
                == ServiceStatus.CONNECTING_TO_DATABASE)
            {
                this.executeStatusChange(
                    ServiceStatus.INITIATING);
            }
            else
            {
                this.executeStatusChange(
                    ServiceStatus.REINITIATING);
            }
        }

        /// <summary>
        /// Builds everything that needs a database in a fixed order: hand the database to the WCF
        /// service, wait for a remote server, load factory libraries and devices, create the
        /// automation service with its rules, then the sync controller with its handlers. Sync
        /// start runs on a background task, and RUNNING is set when that task finishes.
        /// </summary>
        protected void initiateDatabaseDependentServices()
        {
            this.wcfService.Database =
                this.database;

            // In remote mode the first database query waits until the remote server reports ready.
            if (this.IsUsingRemoteService)
            {
                this.remoteServiceCommunicator
                    .WaitForServerReady();
            }


            // A failure to load factory libraries is only logged, and the service continues with
            // the libraries added so far.
            try
            {
                logger
                    .Trace("Requesting factory material libraries...");
                MaterialLibrary[] factoryMaterialLibraries =
                    this.database
                    .GetFactoryMaterialLibraries()
                    .GetAwaiter()
                    .GetResult();
                logger
                    .Trace("Received factory material libraries.");

                logger
                    .Trace(
                    "Loading factory material libraries: "
                    + factoryMaterialLibraries.ConcatAsString(", "));
                foreach (MaterialLibrary materialLibrary in factoryMaterialLibraries)
                {
                    this.factoryMaterialLibraries
                        .Add(
                            materialLibrary);

                    logger
                        .Trace(
                        $"MaterialLibrary: {materialLibrary}");
                }
            }
            catch (Exception e)
            {
                logger.Error(e, "Error loading factory material libraries.");
            }

            List<Generalized.Device> devices =
                database
                .Get(Generalized.Condition.Devices.All)
                .GetAwaiter()
                .GetResult()
                .ToList();

            logger.Trace("Starting automation service.");

            // storeUpdatedTrigger is passed as the callback the automation service uses to persist
            // trigger changes.
            this.automationService =
                new AutomationService(
                    this.database,
                    devices,
                    this.reportingFullPath,
                    this.exportingFullPath)
                {
                    SMTPInfo =
                    this.settings.GetSmtpInfo(),
                    FactoryMaterialLibraries =
                    this.factoryMaterialLibraries,
                    UpdatedTriggerStorer = storeUpdatedTrigger
                };
            automationService.ManualTriggerExecutionComplete += automationService_ManualTriggerExecutionComplete;

            foreach (string userDataId
                in
                this.database?.GetAllUserDataIds()
                    .GetAwaiter()
                    .GetResult())
            {
                this.userDataIds.Add(userDataId);
            }

            // A null database yields an empty list, so rule loading still runs.
            var namedStorableHolders =
                this.database?.GetUserSettings()
                    .GetAwaiter()
                    .GetResult().ToList()
                ?? new List<NamedStorableHolder>();
            // Rules are loaded before Start, so the automation service starts with its triggers in
            // place.
            initiateAutomationRules(namedStorableHolders);

            automationService.Start();


            logger.Trace("Starting sync controller.");

            // The sync controller is told whether it runs in remote mode and gets the manual
            // connection list from settings.
            this.syncController =
                new Synchronizer.SyncController(
                    this.IsUsingRemoteService,
                    this.database)
                {
                    ManualConnections =
                        manualConnectionsDeserialize(this.settings.ManualConnections)
                };
            this.syncController.ReadingSyncronized += syncController_ReadingSyncronized;
            this.syncController.SynchronisationStatusChanged += syncController_SynchronisationStatusChanged;
            this.syncController.NewDeviceReceived += syncController_NewDeviceReceived;
            this.syncController.RemoveDevice += syncController_RemoveDevice;
            this.syncController.NdtChanged += syncController_NdtChanged;

            // In remote mode, remote events are relayed to local clients and handlers through
            // these subscriptions.
            if (this.IsUsingRemoteService)
            {
                this.remoteServiceCommunicator.DeviceSyncStatusReceived += remoteServiceCommunicator_DeviceSyncStatusReceived;
                this.remoteServiceCommunicator.AutomationRuleActiveReceived += remoteServiceCommunicator_AutomationRuleActiveReceived;
                this.remoteServiceCommunicator.SettingsChangedUpdate += remoteServiceCommunicator_SettingsChangedUpdate;
                this.remoteServiceCommunicator.SettingsChangedDelete += remoteServiceCommunicator_SettingsChangedDelete;
                this.remoteServiceCommunicator.ReadingReceived += remoteServiceCommunicator_ReadingReceived;
                this.remoteServiceCommunicator.UserDataIdsReceived += remoteServiceCommunicator_UserDataIdsReceived;
                this.remoteServiceCommunicator.ManualTriggerExecutionResult += automationService_ManualTriggerExecutionComplete;
                this.remoteServiceCommunicator.DeviceChanged += remoteServiceCommunicator_DeviceChanged;
            }

            // ContinueWith without options runs after any completion, a faulted start included, so
            // the status still reaches RUNNING.
            Task
                .Factory
                .StartNew(
                    startOrStopSyncIfLicensed)
                .ContinueWith(
                    (task) =>
                    {
                        executeStatusChange(ServiceStatus.RUNNING);
                    });
        }

        /// <summary>
        /// A device change from the remote service goes first to the local sync tasks, then to
        /// every client.
        /// </summary>
        protected void remoteServiceCommunicator_DeviceChanged(object sender, DeviceChangedEventArgs e)
        {
            logger.Trace("Notify device change on sync tasks.");
            syncController?.UpdateDevice(e.Device);

            logger.Trace("Notify device change on clients.");
            wcfService.SendDeviceChangeToAll(e.Device);
        }

        /// <summary>
        /// Tears down in steps that each catch their own error, so one failing step does not block
        /// the rest: unhook the day handler and sync events, stop sync, mark the endpoint
        /// unreachable, close the host, stop automation, and in remote mode unhook the relay
        /// handlers.
        /// </summary>
        protected void stopService()
        {
            logger.Trace("Stopping service now.");
            try
            {
                Lanrilio.EventProviders.DayChangedNotifier.DayChanged -= dayChanged;
            }
            catch(Exception e)
            {
                logger.Error(e, "Error removing day changed handler.");
            }
            try
            { 
             if (syncController != null)
                syncController.ReadingSyncronized -= syncController_ReadingSyncronized;
            }
            catch (Exception e)
            {
                logger.Error(e, "Error removing Reading Syncronized handler.");
            }
            try
            { 
                if (syncController != null)
                    syncController.SynchronisationStatusChanged -= syncController_SynchronisationStatusChanged;
            }
            catch (Exception e)
            {
                logger.Error(e, "Error removing SynchronisationStatus changed handler.");
            }
            try
            { 
                if (syncController != null)
                    syncController.NewDeviceReceived -= syncController_NewDeviceReceived;
            }
            catch (Exception e)
            {
                logger.Error(e, "Error removing NewDeviceReceived handler.");
            }
            try
            { 
                if (syncController != null)
                    syncController.RemoveDevice -= syncController_RemoveDevice;
            }
            catch (Exception e)
            {
                logger.Error(e, "Error removing remove device handler.");
            }
            try
            { 
                if (syncController != null)
                    syncController.NdtChanged -= syncController_NdtChanged;
            }
            catch (Exception e)
            {
                logger.Error(e, "Error removing Ndt changed handler.");
            }
            try
            { 
                syncController?.Stop();
            }
            catch (Exception e)
            {
                logger.Error(e, "Error stopping synchronizer.");
            }
            try
            { 
                this.canBeConnectedToWaitHandle.Reset();
            }
            catch (Exception e)
            {
                logger.Error(e, "Error resetting wait handle.");
            }
            try
            { 
                this.serviceHost?.Close();
            }
            catch(Exception e)
            {
                logger.Error(e, "Error closing service host.");
            }
            try
            { 
                this.automationService?.Stop();
            }
            catch(Exception e)
            {
                logger.Error(e, "Error closing automation service.");
            }
            // The relay handlers are unhooked only in remote mode and only when a communicator
            // exists.
            if (this.IsUsingRemoteService && this.remoteServiceCommunicator != null)
            {
                try
                { 
                    this.remoteServiceCommunicator.DeviceSyncStatusReceived -= remoteServiceCommunicator_DeviceSyncStatusReceived;
                    this.remoteServiceCommunicator.AutomationRuleActiveReceived -= remoteServiceCommunicator_AutomationRuleActiveReceived;
                    this.remoteServiceCommunicator.SettingsChangedUpdate -= remoteServiceCommunicator_SettingsChangedUpdate;
                    this.remoteServiceCommunicator.SettingsChangedDelete -= remoteServiceCommunicator_SettingsChangedDelete;
                    this.remoteServiceCommunicator.ReadingReceived -= remoteServiceCommunicator_ReadingReceived;
                    this.remoteServiceCommunicator.UserDataIdsReceived -= remoteServiceCommunicator_UserDataIdsReceived;
                }
                catch(Exception e)
                {
                    logger.Error(e, "Error closing remoteServiceCommunicator events.");
                }
            }
        }

        /// <summary>
        /// Applies the detailed-logging flag to every NLog rule by level ordinal. NLog numbers
        /// Trace 0, Debug 1, Info 2, Warn 3, Error 4 and Fatal 5; with Warn, ordinals 3 to 5 are
        /// enabled and 0 to 2 disabled, while Trace enables all six.
        /// </summary>
        protected void updateLogLevel()
        {

            NLog.LogLevel newLogLevel =
                settings.IsLoggingAll
                ? NLog.LogLevel.Trace
                : NLog.LogLevel.Warn;

            // Logged under the old levels, so it only appears if Trace was already on; the final
            // message appears only under the new Trace level.
            logger.Trace("Changing log level to " + newLogLevel.Name + ".");

            foreach (LoggingRule rule in LogManager.Configuration.LoggingRules)
            {
                for (int i = 0; i < NLog.LogLevel.AllLoggingLevels.Count(); i++)
                {
                    if (i >= newLogLevel.Ordinal)
                    {
                        rule.EnableLoggingForLevel(LogLevel.FromOrdinal(i));
                    }
                    else
                    {
                        rule.DisableLoggingForLevel(LogLevel.FromOrdinal(i));
                    }
                }
            }
            // Existing loggers, the static one included, see changed rules only after
            // ReconfigExistingLoggers.
            LogManager.ReconfigExistingLoggers();
            logger.Trace("Log level is now " + newLogLevel.Name + ".");
        }

        /// <summary>
        /// Keeps the sync controller's running state in line with the license: a running controller
        /// stops when no valid license remains, and a stopped one starts when one is present. It
        /// does nothing before the controller exists.
        /// </summary>
        protected void startOrStopSyncIfLicensed()
        {
            logger.Trace(
                $"SyncController is '{this.syncController}'.");

            if (this.syncController == null)
            {
                return;
            }

            if (this.syncController.IsRunning)
            {
                if (!LicensingHelper.HasAnyLicense || !LicensingHelper.IsValid)
                {
                    this.syncController.Stop();
                    return;
                }
            }

            if (LicensingHelper.HasAnyLicense
                && LicensingHelper.IsValid
                && !this.syncController.IsRunning)
            {
                logger.Trace("Trying to start the SyncController.");
                // The first argument is true only with a professional license and WiFi active; the
                // second is the WiFi setting alone. The single & evaluates both operands but gives
                // the same result as &&.
                this.syncController
                    .Start(
                        LicensingHelper.HasProfessionalLicense & settings.IsWiFiActive,
                        this.settings.IsWiFiActive);
            }
            else
            {
                logger.Trace("SyncController didn't execute startOrStopSyncIfLicensed()");
            }
        }

        /// <summary>
        /// Loads every stored holder whose Type starts with the Trigger type's full name,
        /// deserializes it and adds it to the automation service. Holders that fail are collected
        /// and deleted from the database after the loop.
        /// </summary>
        protected void initiateAutomationRules(
            List<NamedStorableHolder> namedStorableHolders)
        {
            logger.Trace("Loading automation rules.");

            // A prefix match also accepts nested trigger types, whose reflection names continue
            // after the outer name, for example 'Trigger+OnStopSync'. A null Type is skipped.
            List<NamedStorableHolder> serializedTriggers =
                namedStorableHolders
                .Where(
                    (holder) =>
                    holder.Type?
                        .StartsWith(
                            typeof(Trigger)
                            .FullName
                        ?? "")
                    ?? false)
                .ToList();

            List<NamedStorableHolder> removeList =
                new List<NamedStorableHolder>();

            foreach (NamedStorableHolder storedTrigger in serializedTriggers)
            {
                Trigger deserialized = null;
                try
                {
                    deserialized =
                        (Trigger)
                        storedTrigger
                            .Data
                            .Deserialize();
                    // The holder's storage id is copied onto the trigger only when the payload
                    // lacks one.
                    if (!deserialized.GetStorage() && storedTrigger.GetStorage())
                    {
                        deserialized
                            .SetStorage(storedTrigger
                                       .StorageId.Value);
                    }
                    automationService.AddOrUpdateTrigger(deserialized);

                }
                catch (Exception e)
                {
                    logger
                        .Error(
                        e,
                        "Unable to deserialize storable trigger from "
                        + (storedTrigger?.Name ?? "NULL")
                        + ". Removing it from the database.");
                    // Any exception, one from AddOrUpdateTrigger included, marks the holder for
                    // deletion.
                    removeList.Add(storedTrigger);
                }
            }

            logger.Trace("Automation rules load complete.");

            // Deleted after the loop, not while iterating over the holders.
            if (removeList.Any())
            {
                logger.Trace("Removing errorous holders from database.");
                foreach (NamedStorableHolder erroroneousHolder in removeList)
                {
                    this.database
                        ?.Delete(erroroneousHolder);
                }
                logger.Trace("Errorous holders from database removed.");
            }
        }

        /// <summary>
        /// Combines the date-store check with the stored license file and reports both to
        /// LicensingHelper. If checking the license throws, the helper gets no license and the date
        /// status combined with SIGNATURE_FAIL by bitwise OR.
        /// </summary>
        protected void initiateLicense()
        {
            logger.Trace("Initiating license...");
            LicenseUpdateStatus initialStatus;
            if (isDateTampered())
            {
                initialStatus = LicenseUpdateStatus.DATE_TAMPERED;
                logger.Trace("Date tampering detected.");
            }
            else
            {
                logger.Trace("No tampering detected.");
                initialStatus = LicenseUpdateStatus.NONE;
            }
            
            try
            {
                LicensingHelper
                    .UpdateLicense(
                        loadLicense(),
                        initialStatus);
            }
            catch (Exception e)
            {
                // A stored licence whose signature cannot be checked (e.g. no public key) is refused.
                logger.Error(e, "Unable to check the stored license.");
                LicensingHelper
                    .UpdateLicense(
                        null,
                        initialStatus | LicenseUpdateStatus.SIGNATURE_FAIL);
            }
        }

        /// <summary>
        /// Returns null when the file is missing or cannot be read; no validation happens here.
        /// </summary>
        protected Lanrilio.Licensing.License loadLicense()
        {
            logger
                .Trace("Checking license stored in '"
                + (licenseStorageFullPath ?? "NULL")
                + "'...");
            if (!File.Exists(licenseStorageFullPath))
            {
                logger.Trace("License file not found.");

                return null;
            }

            logger.Trace("Loading license from file...");

            try
            {
                return
                    Lanrilio
                        .Licensing
                        .License
                        .ReadFromFile(licenseStorageFullPath);
            }
            catch (Exception e)
            {
                logger.Error(e, "Error loading license!");

                return null;
            }
        }

        /// <summary>
        /// A null license writes nothing.
        /// </summary>
        protected void storeLicense(License license)
        {
            license?.SaveToFile(licenseStorageFullPath);
        }



        /// <summary>
        /// Persists a trigger changed by the automation service and optionally broadcasts it with
        /// an empty operation id. Returns false without touching the database when there is no
        /// database, no trigger or no StorageId.
        /// </summary>
        protected bool storeUpdatedTrigger(Trigger trigger, bool sendUpdateToAll)
        {
            if (database == null
                || trigger == null
                || !trigger.StorageId.HasValue)
            {
                return false;
            }

            NamedStorableHolder holder =
                NamedStorableHolder
                    .CreateUpdate<Trigger>(
                        trigger);

            bool result =
                database
                    .Update(holder)
                    .GetAwaiter()
                    .GetResult();

            // Clients are told only when the database reported success.
            if (result && sendUpdateToAll)
            {
                wcfService
                    .SendSettingsUpdateToAll(Guid.Empty, holder);
            }

            return result;
        }

        protected string manualConnectionsSerialize(string[] manualConnections)
        {
            return string.Join("|", manualConnections);
        }

        /// <summary>
        /// RemoveEmptyEntries drops blanks, so 'a||b|' gives ['a','b'] and an empty string gives an
        /// empty array.
        /// </summary>
        protected string[] manualConnectionsDeserialize(string serialized)
        {
            return
                serialized
                .Split(
                    "|".ToCharArray(),
                    StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Runs OnStopSync triggers for the readings a finished sync task collected, then clears
        /// that collection. In remote mode only reading ids are sent to the remote service; locally
        /// the readings themselves go to the automation service.
        /// </summary>
        protected void syncStopped(object sender, DeviceSynchronisationStatusUpdateEventArgs e)
        {
            try
            {
                logger.Trace("Execute sync stopped triggers.");

                if (sender is Synchronizer.SyncTask syncTask)
                {
                    if (IsUsingRemoteService)
                    {

                        long?[] readingIds =
                            syncTask.NewlySynchronisedReadings?.Select(reading => reading.StorageId)?.Where(reading => reading.HasValue)?.ToArray();

                        // Null ids leave a 0 in their slot, and the loop below removes one 0 per
                        // null; for example [5, null, 7] becomes [5, 0, 7] and then [5, 7].
                        long[] readingIdList = new long[readingIds.Length];
                        int nullValues = 0;
                        try
                        { 
                            for (int i = 0; i < readingIds.Length; i++)
                            {
                                if (readingIds[i] != null)
                                {
                                    readingIdList[i] = readingIds[i].Value;
                                }
                                else
                                {
                                    nullValues++;
                                }
                            }
                            List<long> ids = readingIdList.ToList();
                            for (int i = 0; i < nullValues; i++)
                            {
                                ids.Remove(0);
                            }
                            remoteServiceCommunicator.ExecuteTriggers(typeof(Trigger.OnStopSync), ids.ToArray());
                            logger.Trace("Forwarded execution request for sync stopped triggers.");
                        }
                        catch (Exception _x)
                        {
                            logger.Error(_x, "Error loading readings.");
                        }
                    }
                    else
                    {
                        automationService.ExecuteTriggers<Trigger.OnStopSync>(syncTask.NewlySynchronisedReadings?.ToArray());

                        logger.Trace("Executed sync stopped triggers.");
                    }
                    // Cleared after dispatch, so the next run of this task starts with an empty
                    // set.
                    syncTask.NewlySynchronisedReadings?.Clear();
                }
                else
                {
                    logger.Error("Sender was not a sync task, cannot execute sync stopped triggers.");
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error executing sync stopped triggers.");
            }
        }

        /// <summary>
        /// Loads each reading id from the database and runs OnStopSync triggers on the results. A
        /// failed lookup is skipped without advancing the index, so the array ends in one null per
        /// failure; for example ids [1, 2, 3] with 2 failing give [r1, r3, null].
        /// </summary>
        public void ReceiveTriggerOnStopSync(long[] resultsArray)
        {
            logger.Trace("Received trigger from a client.");
            Reading[] readings = new Reading[resultsArray.Length];

            int i = 0;
            foreach (long readingID in resultsArray)
            {
                try
                {
                    readings[i] = this.database.GetReading(readingID).GetAwaiter().GetResult();
                    i++;
                }
                catch(Exception e)
                {
                    logger.Error(e, "Error loading readings.");
                }
            }
            logger.Trace("Now executing received triggers");
            automationService.ExecuteTriggers<Trigger.OnStopSync>(readings);

            logger.Trace("Executed to sync stopped triggers (Ordered by a client).");
        }
        #endregion

        #region STATIC METHODS

        /// <summary>
        /// Writes an Application event log entry under the fixed source name and then ends the
        /// process with -1. The finally makes the exit happen even if the event log write throws.
        /// </summary>
        protected static void exitWithErrorMessage(string message)
        {
            try
            {
                using (EventLog eventLog = new EventLog("Application"))
                {
                    eventLog.Source = "lanrilio cobra service";
                    eventLog.WriteEntry(message, EventLogEntryType.Error);
                }
            }
            finally
            {
                Environment.Exit(-1);
            }
        }

        #endregion

        #region UTILITY Methods

        /// <summary>
        /// Re-runs the date check at each day change and passes the resulting status to
        /// LicensingHelper.
        /// </summary>
        protected void dayChanged(object sender, EventArgs e)
        {
            if (isDateTampered())
            {
                LicensingHelper.UpdateLicense(LicenseUpdateStatus.DATE_TAMPERED);
            }
            else
            {
                LicensingHelper.UpdateLicense(LicenseUpdateStatus.NONE);
            }
        }

        /// <summary>
        /// Compares the last stored date with today and returns true when the clock looks set back
        /// by more than seven days or the store already holds the tampered flag. A missing or
        /// unreadable store counts as today and untampered.
        /// </summary>
        protected bool isDateTampered()
        {
            DateTime toCheck;
            bool tampered;

            if (File.Exists(dateStoreFullPath))
            {
                (DateTime lastClientAccess, bool wasTampered) =
                     readDateFromStore() ?? (DateTime.Now.Date, false);
                toCheck = lastClientAccess;
                tampered = wasTampered;
            }
            else
            {
                toCheck = DateTime.Now.Date;
                tampered = false;
            }

            // Example: a stored date ten days after today is still three days ahead after
            // subtracting seven, so tampered; five days ahead becomes two days back, so not
            // tampered.
            if (toCheck.Subtract(TimeSpan.FromDays(7)) > DateTime.Now.Date)
            {
                tampered = true;
            }

            // Only an untampered result refreshes the store, so a tampered flag already stored
            // stays in place.
            if (!tampered)
            {
                writeDateToStore(DateTime.Now.Date, tampered);
            }

            return tampered;
        }

        /// <summary>
        /// Replaces the store with a DPAPI-protected record of today's date and the flag, then
        /// hides the file. Errors are logged and not rethrown.
        /// </summary>
        protected void writeDateToStore(DateTime date, bool tampered)
        {
            // Delete file for security reasons.
            try
            {
                if (File.Exists(dateStoreFullPath))
                {
                    File.Delete(dateStoreFullPath);
                }
            }
            catch (Exception e)
            {
                // If unable to delete, other reasons are probable, let's not bother here.
                logger.Error(e, "Error deleting store.");
            }

            // encrypt date and create new file.
            try
            {
                // Layout: 8 bytes from DateTime.ToBinary followed by 1 byte for the bool;
                // readDateFromStore reads them back at offsets 0 and 8.
                byte[] dateBytes = BitConverter.GetBytes(DateTime.Now.Date.ToBinary());

                byte[] tamperedBytes =
                    BitConverter.GetBytes(tampered);

                byte[] nonEncryptedBytes =
                    dateBytes.Concat(tamperedBytes).ToArray();

                // LocalMachine scope ties the data to this computer rather than to a user account,
                // so it cannot be unprotected on another machine.
                byte[] encryptedBytes =
                    ProtectedData.Protect(
                        nonEncryptedBytes,
                        entropy,
                        DataProtectionScope.LocalMachine);

                File.WriteAllBytes(dateStoreFullPath, encryptedBytes);

                // Hidden is set after writing, and the file is deleted and rewritten at each
                // refresh.
                File.SetAttributes(dateStoreFullPath, FileAttributes.Hidden);
            }
            catch (Exception e)
            {
                logger.Error(e, "Unable to encrypt and store.");
            }
        }

        /// <summary>
        /// Returns null on any read, decrypt or format failure; isDateTampered then falls back to
        /// today and untampered.
        /// </summary>
        protected (DateTime date, bool tampered)? readDateFromStore()
        {
            try
            {
                byte[] encryptedBytes = File.ReadAllBytes(dateStoreFullPath);

                byte[] decryptedBytes =
                    ProtectedData.Unprotect(
                        encryptedBytes,
                        entropy,
                        DataProtectionScope.LocalMachine);

                return (
                    DateTime.FromBinary(
                    BitConverter.ToInt64(decryptedBytes, 0)),
                    BitConverter.ToBoolean(decryptedBytes, 8));
            }
            catch (Exception e)
            {
                logger.Error(e, "Unable to load and decrypt.");

                return null;
            }
        }

        /// <summary>
        /// Adds the reading's user data ids that are not yet known and, if any were added, sends
        /// the full list to every client once. Example: known ['a','b'] and reading ids
        /// ['b','c','c'] give ['c'] from Except, which returns distinct values, so the list becomes
        /// ['a','b','c'].
        /// </summary>
        private void updateUserDataIdsFromNewReading(Reading reading)
        {
            if (reading == null)
            {
                logger.Error("Cannot update user data ids from null reading.");

                return;
            }

            if (reading.UserData == null)
            {
                logger.Error("Cannot update user data ids from reading with null user data.");

                return;
            }

            if (reading.UserData.None())
            {
                logger.Info("No user data to update in reading.");

                return;
            }

            string[] notPresentUserDataIds =
                reading
                .UserData
                .Select(
                    readingUserDataEntry =>
                    readingUserDataEntry.Id)
                .ToArray()
                .Except(
                    this.userDataIds)
                .ToArray();

            if (notPresentUserDataIds.Any())
            {
                foreach(string notPresentUserDataId in notPresentUserDataIds)
                {
                    this.userDataIds.Add(notPresentUserDataId);
                }

                this.wcfService
                    ?.SendUserDataIdsToAll(
                        this.userDataIds.ToArray());
            }
        }

        /// <summary>
        /// NOT_CONNECTED (lost or intended) starts a reconnect unless one is already underway.
        /// CONNECTED returns to Running after a reconnect, or continues with the database check on
        /// first connect.
        /// </summary>
        protected void remoteServiceCommunicator_ConnectionStatusChanged(object sender, ServiceConnectionStatusChangedEventArgs e)
        {
            switch (e.ConnectionStatus)
            {
                case ServiceConnectionStatus.NOT_CONNECTED:
                    if (serviceStatus != ServiceStatus.CONNECTING_TO_REMOTE &&
                        serviceStatus != ServiceStatus.RECONNECTING_TO_REMOTE)
                    {
                        executeStatusChange(ServiceStatus.RECONNECTING_TO_REMOTE);
                    }
                    break;
                case ServiceConnectionStatus.CONNECTED:
                    if (serviceStatus == ServiceStatus.RECONNECTING_TO_REMOTE)
                    {
                        executeStatusChange(ServiceStatus.RUNNING);
                    }
                    else
                    {
                        // On a first connect the chain continues with CONNECTING_TO_DATABASE,
                        // where the communicator becomes the database.
                        executeStatusChange(ServiceStatus.CONNECTING_TO_DATABASE);
                    }
                    break;
            }
        }

        /// <summary>
        /// Forwards a device sync status to the remote service in remote mode, or to all local
        /// clients otherwise; a COMPLETED or INCOMPLETE status also runs the sync stopped triggers.
        /// </summary>
        protected void syncController_SynchronisationStatusChanged(object sender, DeviceSynchronisationStatusUpdateEventArgs e)
        {
            if (IsUsingRemoteService)
            {
                logger.Trace("Sending update on device sync for '" + (e?.DeviceSynchronisationStatus?.Device?.SerialNumber ?? "NULL") + "' to remote service.");
                remoteServiceCommunicator
                    .ForwardSynchronisationStatus(
                        e?.DeviceSynchronisationStatus);
            }
            else
            {
                logger.Trace("Giving updates on device sync '" + (e?.DeviceSynchronisationStatus?.Device?.SerialNumber ?? "NULL") + "'.");
                wcfService
                    .SendSynchronisationStatusToAll(
                        e.DeviceSynchronisationStatus,
                        e.OperationId);
            }

            SynchronisationStatus status = e.DeviceSynchronisationStatus.Status;

            if (status == SynchronisationStatus.COMPLETED ||
                status == SynchronisationStatus.INCOMPLETE)
            {
                this.syncStopped(sender, e);
            }
            logger.Trace("Done giving updates on device sync '" + (e?.DeviceSynchronisationStatus?.Device?.SerialNumber ?? "NULL") + "'.");
        }

        /// <summary>
        /// New devices found by sync are added to a present automation service so its rules can use
        /// them.
        /// </summary>
        protected void syncController_NewDeviceReceived(object sender, DeviceReceivedEventArgs e)
        {
            automationService?.AddNewDevice(e.Device);
        }

        /// <summary>
        /// A removed device is only announced to clients here.
        /// </summary>
        protected void syncController_RemoveDevice(object sender, DeviceReceivedEventArgs e)
        {
            this.wcfService.SendRemoveDeviceToAll(e.Device);
        }

        protected void syncController_NdtChanged(object sender, BooleanChangedEventArgs e)
        {
            wcfService
                ?.SendNdtRunningToAll(e.Value);
        }

        /// <summary>
        /// Only local mode distributes synchronised readings here; in remote mode readings reach
        /// clients through remoteServiceCommunicator_ReadingReceived.
        /// </summary>
        protected void syncController_ReadingSyncronized(object sender, ReadingReceivedEventArgs e)
        {
            if (!IsUsingRemoteService)
            {
                distributeReading(e.Reading, true);
            }
        }

        /// <summary>
        /// Broadcasts the reading, records new user data ids and runs OnReadingSync triggers, each
        /// in its own try, so one failure does not skip the others.
        /// </summary>
        private void distributeReading(Generalized.Reading reading, bool isNew)
        {
            try
            {
                wcfService
                    ?.SendReadingToAll(
                        reading,
                        isNew);
            }
            catch (Exception e)
            {
                logger
                    .Error(
                    e, "Could not send syncronized reading to all consumers.");
            }

            try
            {
                this.updateUserDataIdsFromNewReading(reading);
            }
            catch (Exception e)
            {
                logger
                    .Error(
                    e, "Could not update used data ids from syncronized reading.");
            }

            try
            {
                automationService
                    .ExecuteTriggers<Trigger.OnReadingSync>(
                        reading);
            }
            catch (Exception e)
            {
                logger
                    .Error(
                    e, "Could not execute on reading sync automation rules.");
            }
        }

        /// <summary>
        /// Status from the remote service is rebroadcast to all clients with an empty operation id;
        /// a send failure is only logged.
        /// </summary>
        protected void remoteServiceCommunicator_DeviceSyncStatusReceived(object sender, DeviceSynchronisationStatusUpdateEventArgs e)
        {
            try
            {
                logger.Trace($"Sending Synchronisation Status '{e?.DeviceSynchronisationStatus}' To All (remoteServiceCommunicator_DeviceSyncStatusReceived)");
                wcfService
                    .SendSynchronisationStatusToAll(
                        e.DeviceSynchronisationStatus,
                        Guid.Empty);
            }
            catch (Exception ex)
            {
                logger
                    .Error(
                    ex,
                    "Could not send device synchronisation statuses to consumer (frontend).");
            }
        }

        /// <summary>
        /// Serves both the local automation service and, in remote mode, the communicator's
        /// ManualTriggerExecutionResult event; each result is forwarded with its operation id.
        /// </summary>
        protected void automationService_ManualTriggerExecutionComplete(object sender, ManualTriggerExecutionResultEventArgs e)
        {
            wcfService?.ManualTriggerExecutionComplete(e.OperationId, e.ActionResult);
        }

        #endregion

    }
}
