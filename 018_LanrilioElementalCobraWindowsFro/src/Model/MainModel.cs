/*
 * Tracks the state of a background service for the front end and holds the readings shown in the
 * UI. The constructor subscribes to the service controller and communicator events and then starts
 * the service. Each handler turns what it hears into a new application status through
 * executeStatusChange, which runs the action tied to that status: waiting on the ready handle,
 * connecting, or requesting libraries and user data ids. Readings arrive either one at a time,
 * inserted newest first when they meet the current filter condition, or in bulk through a
 * progressive loader that a background task drains. Each loader is tied by id to the latest
 * request, and readings and selectedReadings each have their own ReaderWriterLockSlim, also
 * registered with WPF.
 */
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Localization;
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Data;
using System.Collections.ObjectModel;
using Lanrilio.Extentions;
using System.Threading.Tasks;
using Lanrilio.Elemental.Generalized.Condition;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Elemental.Materials;
using Lanrilio.Licensing;
using System.Linq;
using Lanrilio.Elemental.Cobra.Common.Licensing;
using System.ServiceProcess;
using System.Diagnostics;
using Lanrilio.EventProviders;
using Lanrilio.Elemental.Cobra.Automation;
using Lanrilio.Elemental.Cobra.WindowsFrontend.Properties;
using Condition = Lanrilio.Elemental.Generalized.Condition;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Model
{
    /// <summary>
    /// Event handlers and background tasks both touch the fields below. Of these, only the two
    /// reading collections and status changes go through locks; the loading ids, the task field and
    /// readingsReceivingStatus are read and written directly.
    /// </summary>
    public class MainModel : IMainModel, IDisposable
    {

        #region const

        /// <summary>
        /// Seconds between repeated "still" trace lines, both in the populate loop and in the wait
        /// for that loop to end. With 5, a loop running 12 seconds logs twice, near 5 and near 10
        /// seconds.
        /// </summary>
        public const int STOP_LOG_SPAM_DELAY = 5;

        #endregion

        #region protected declarations

        private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Readings shown in the UI, kept newest first by insertReading. They are changed only
        /// under readingsLock, which the constructor also gives WPF as this collection's
        /// synchronization lock.
        /// </summary>
        protected readonly ObservableCollection<Reading> readings;
        protected readonly ReaderWriterLockSlim readingsLock;
        /// <summary>
        /// The user's selection. It is emptied on each new progressive request, and an entry is
        /// replaced in place when a newer version of the same stored reading arrives.
        /// </summary>
        protected readonly ObservableCollection<Reading> selectedReadings;
        protected readonly ReaderWriterLockSlim selectedReadingsLock;
        protected readonly IServiceController serviceController;
        protected readonly IServiceCommunicator serviceCommunicator;
        protected readonly IUserSettings userSettings;
        /// <summary>
        /// Held for writing by executeStatusChange, so that one status change and its action run at
        /// a time. The ApplicationStatus setter alone does not take it.
        /// </summary>
        protected readonly ReaderWriterLockSlim applicationStatusLock;

        protected IFiltersModel filtersModel;

        protected ApplicationStatus applicationStatus;
        protected bool isUsingRemoteService;

        /// <summary>
        /// Holds the fault-logging continuation of the populate task, not the populate task itself.
        /// populateReadingsProgressiv sets it to null when it finishes or is cancelled, and
        /// killReadingsPopulatingTaskIfRunning waits for that.
        /// </summary>
        protected Task progressiveReadingLoadingTask;
        protected CancellationTokenSource progressiveReadingLoadingCancellationTokenSource;
        /// <summary>
        /// Id returned by the latest progressive request. A loader with any other id is stopped and
        /// ignored, so only the newest request fills readings.
        /// </summary>
        protected Guid progressiveReadingLoadingId;
        /// <summary>
        /// This id and the next one belong to the two requests sent on entering
        /// LOADING_DATA_FROM_SERVICE. Replies carrying other ids are dropped, except that user data
        /// ids also accept Guid.Empty.
        /// </summary>
        protected Guid getFactoryMaterialLibrariesOperationId;
        protected Guid getUserDataEntriesOperationId;

        /// <summary>
        /// Progress of reading retrieval. It changes only through setReadingsReceivingStatus, which
        /// raises ReadingsReceivingStatusChanged with the old and new value.
        /// </summary>
        protected ReadingsReceivingStatus readingsReceivingStatus;

        /// <summary>
        /// Created on first use by the UserDataIds getter. In this class ids are only ever added to
        /// it, never removed.
        /// </summary>
        protected NotifyingList<string> userDataIds;

        /// <summary>
        /// Id of the latest first time setup submission. A result carrying another id is logged as
        /// a warning and not forwarded.
        /// </summary>
        protected Guid setupDataSubmitId;

        /// <summary>
        /// Handle obtained per service user that the WAITING_* statuses block on until the service
        /// signals it. Only then do they move on to connecting.
        /// </summary>
        protected EventWaitHandle localServiceWaitHandle;

        /// <summary>
        /// Indicates if target server is up.
        /// </summary>
        protected bool isUp;

        /// <summary>
        /// Passed to the filter model whenever the reading condition is built, so it affects the
        /// next query and every later single-reading check.
        /// </summary>
        protected bool isExpertMode;

        /// <summary>
        /// Makes Dispose(bool) do its cleanup only once; later calls do nothing.
        /// </summary>
        protected bool disposedValue;

        #endregion

        #region public events

        public event EventHandler ExpertModeChanged;

        /// <summary>
        /// Raised by setReadingsReceivingStatus with the old status, the new status and a count.
        /// The count is the loader's item count when populating starts, and -1 otherwise.
        /// </summary>
        public event ReadingsReceivingStatusChangedHandler ReadingsReceivingStatusChanged;

        /// <summary>
        /// Carries the service's validation result for the latest SubmitFirstTimeSetupData call
        /// only.
        /// </summary>
        public event ValidationResultHandler FirstTimeSetupResultReceived;

        /// <summary>
        /// Fires when the application status changes.
        /// </summary>
        public event ApplicationStatusChangedHandler ApplicationStatusChanged;

        /// <summary>
        /// Fires when <see cref="IsUp"/> changes.
        /// </summary>
        public event BooleanChangedHandler IsUpChanged;

        /// <summary>
        /// Raised inside executeStatusChange while the status lock is held, just before the
        /// connection is dropped and the process exits.
        /// </summary>
        public event EventHandler ShuttingDown;

        #endregion

        #region C'tors and D'tors

        /// <summary>
        /// Order matters here. The collections and the wait handle exist before any handler is
        /// subscribed. The status is STARTING_LOCAL_SERVICE before Start is called, and
        /// serviceController_Started and serviceController_UnableToStart act only on that status or
        /// RESTARTING_LOCAL_SERVICE.
        /// </summary>
        public MainModel(IServiceController serviceController, IServiceCommunicator serviceCommunicator,
            IUserSettings userSettings, IDevicesModel devicesModel)
        {
            StartupTimeStamp = DateTime.Now;
            DayChangedNotifier.DayChanged += dayChangedNotifier_DayChanged;
            // The culture comes from the saved language setting. CultureInfo throws if that name
            // is not a culture it knows, so the constructor fails with it.
            LocalizationHelper.CurrentCultureInfo = new CultureInfo(userSettings.Language);

            UserSettings = new NotifyingList<NamedStorableHolder>();

            readings = new ObservableCollection<Reading>();
            readingsLock = new ReaderWriterLockSlim();
            // Registering the lock lets WPF take it through the shared callback whenever it reads
            // the collection. Background threads may then change the collection, as long as they
            // hold the same lock.
            BindingOperations.EnableCollectionSynchronization(readings, readingsLock, ReaderWriterLockSlimCollectionSynchronization.Callback);

            selectedReadings = new ObservableCollection<Reading>();
            selectedReadingsLock = new ReaderWriterLockSlim();
            applicationStatusLock = new ReaderWriterLockSlim();
            BindingOperations.EnableCollectionSynchronization(selectedReadings, selectedReadingsLock, ReaderWriterLockSlimCollectionSynchronization.Callback);

            // Starts with no readings. The first insertReading call moves this to READINGS.
            readingsReceivingStatus = ReadingsReceivingStatus.NO_READINGS;

            FactoryMaterialLibraries = new NotifyingList<MaterialLibrary>();
            AreFactoryMaterialLibrariesInitiated = false;

            bool createdNew;
            // The handle is fetched before the handlers are subscribed, because the WAITING_*
            // branches of executeStatusChange block on it.
            localServiceWaitHandle = ServiceCommunicationWaitHandle.GetWaitHandle(out createdNew, userSettings.ServiceUser);

            this.serviceController = serviceController;
            this.serviceCommunicator = serviceCommunicator;
            this.userSettings = userSettings;

            this.serviceController.Started += serviceController_Started;
            this.serviceController.Stopped += serviceController_Stopped;
            this.serviceController.UnableToStart += serviceController_UnableToStart;

            serviceCommunicator.ConnectionStatusChanged += serviceCommunicator_ConnectionStatusChanged;
            serviceCommunicator.ReadingReceived += serviceCommunicator_ReadingReceived;
            serviceCommunicator.ProgressiveReadingsReceived += serviceCommunicator_ProgressiveReadingsReceived;

            serviceCommunicator.LicenseChanged += serviceCommunicator_LicenseChanged;
            serviceCommunicator.UserDataIdsChanged += serviceCommunicator_UserDataIdsChanged;

            serviceCommunicator.FactoryMaterialLibrariesReceived += serviceCommunicator_FactoryMaterialLibrariesReceived;
            serviceCommunicator.FactoryMaterialLibraryReceived += serviceCommunicator_FactoryMaterialLibraryReceived;
            serviceCommunicator.FactoryMaterialLibraryDeleted += serviceCommunicator_FactoryMaterialLibraryDeleted;

            serviceCommunicator.ServiceStatusChanged += serviceCommunicator_ServiceStatusChanged;

            serviceCommunicator.FirstTimeSetupResultReceived += serviceCommunicator_FirstTimeSetupResultReceived;

            // serviceController_Started checks for this exact status to move on to
            // WAITING_LOCAL_SERVICE_CONNECT, so it must be set before Start runs.
            executeStatusChange(ApplicationStatus.STARTING_LOCAL_SERVICE);
            serviceController.Start();
        }

        #endregion

        #region public properties
        /// <summary>
        /// Setting this raises ApplicationStatusChanged even when the value is unchanged, then
        /// derives IsUp, which is true only for RUNNING. It runs no status action:
        /// executeStatusChange adds those, so setting it directly only changes and announces the
        /// status.
        /// </summary>
        public ApplicationStatus ApplicationStatus
        {
            get => applicationStatus;
            set
            {
                logger.Trace($"Changing Application status from '{applicationStatus}' to '{value}'.");
                var old = applicationStatus;
                applicationStatus = value;
                logger.Info($"Application status changed, was '{old}', now '{applicationStatus}'.");
                ApplicationStatusChanged?.Invoke(this, new ApplicationStatusChangedEventArgs(old, applicationStatus));

                if (applicationStatus == ApplicationStatus.RUNNING)
                {
                    IsUp = true;
                }
                else
                {
                    IsUp = false;
                }
            }
        }

        /// <summary>
        /// Raises IsUpChanged only on a real change, so a run of non-RUNNING statuses fires it at
        /// most once.
        /// </summary>
        public bool IsUp
        {
            get => isUp;
            set
            {
                if (isUp != value)
                {
                    isUp = value;
                    IsUpChanged?.Invoke(this, new BooleanChangedEventArgs(isUp));
                }
            }
        }

        public NotifyingList<NamedStorableHolder> UserSettings { get; }

        public ObservableCollection<Reading> Readings => readings;

        public ObservableCollection<Reading> SelectedReadings => selectedReadings;

        public bool IsFirstTimeSetupComplete { get; protected set; }

        public bool IsUsingRemoteService
        {
            get => isUsingRemoteService;
            set
            {
                isUsingRemoteService = value;
                logger.Trace($"IsUsingRemoteService= '{isUsingRemoteService}'");
            }
        }

        /// <summary>
        /// TryReadLockOnce runs the first delegate under the read lock, or the second one when the
        /// lock cannot be had. Here that second case logs an error and answers false.
        /// </summary>
        public bool AreReadingsSelected
        {
            get => selectedReadingsLock.TryReadLockOnce(() => selectedReadings.Any(),
                () =>
                {
                    logger.Error("Could not acquire lock to check if readings are selected, defaulting to 'false'.");
                    return false;
                });
        }

        public bool MoreThanOneReadingSelected
        {
            // Take(2) stops after two items, so the check costs at most two steps however large
            // the selection is.
            get => selectedReadingsLock.TryReadLockOnce(() => selectedReadings.Take(2)?.Count() > 1,
                () =>
                {
                    logger.Error("Could not acquire lock to check if more than one reading is selected, defaulting to 'false'.");
                    return false;
                });
        }

        public int NumberOfSelectedReadings
        {
            get => selectedReadingsLock.TryReadLockOnce(() => selectedReadings.Count,
                () =>
                {
                    logger.Error("Could not acquire lock to get number of selected readings, defaulting to '0'.");
                    return 0;
                });
        }

        /// <summary>
        /// Copies under the write lock rather than the read lock. The array is a snapshot, so later
        /// selection changes do not show in it, and a lock failure gives an empty array.
        /// </summary>
        public Reading[] SelectedReadingsAsArray
        {
            get => selectedReadingsLock.TryWriteLockOnce(() => selectedReadings.ToArray(),
                () =>
                {
                    logger.Error("Could not acquire lock to get selected readings as array, defaulting to none.");
                    return new Reading[0];
                });
        }

        /// <summary>
        /// The condition is built outside the lock, then tested on each selected reading under the
        /// write lock. A reading is kept when its ERRONEOUS_MEASUREMENT entry is not equal to true.
        /// </summary>
        public Reading[] SelectedReadingsNonErroneousAsArray
        {
            get
            {
                var noErroneousCondition = getNoErroneousCondition();
                return selectedReadingsLock.TryWriteLockOnce(() => selectedReadings?.Where(reading => noErroneousCondition.MeetsCondition(reading)).ToArray(),
                    () =>
                    {
                        logger.Error("Could not acquire lock to get selected readings without erroneous as array, defaulting to none.");
                        return new Reading[0];
                    }) ?? new Reading[0];
            }
        }

        /// <summary>
        /// The NoErroneousReadingsInReports setting picks the filtered or the plain selection, and
        /// the result is then sorted oldest first by TimeStamp whatever order the selection had.
        /// Example: selected times 10:05, 10:00, 10:02 come out as 10:00, 10:02, 10:05.
        /// </summary>
        public Reading[] ReadingsForPortingAsArray
        {
            get
            {
                var ret = new Reading[0];
                if (userSettings.NoErroneousReadingsInReports)
                { ret = SelectedReadingsNonErroneousAsArray; }
                else
                { ret = SelectedReadingsAsArray; }

                ret = ret?.OrderBy(reading => reading.TimeStamp)?.ToArray();
                return ret ?? new Reading[0];
            }
        }

        /// <summary>
        /// Init library that has been sent from the
        /// factory.
        /// </summary>
        public NotifyingList<MaterialLibrary> FactoryMaterialLibraries { get; protected set; }

        /// <summary>
        /// Indicates if all factory libraries have been received.
        /// </summary>
        public bool AreFactoryMaterialLibrariesInitiated { get; protected set; }

        /// <summary>
        /// Indicates if UserIds have been received.
        /// </summary>
        public bool AreUserIdsInitiated { get; protected set; }

        /// <summary>
        /// Collection of id of user data sets that should be displayed on the UI.
        /// </summary>
        public NotifyingList<string> UserDataIds => userDataIds ?? (userDataIds = new NotifyingList<string>());

        /// <summary>
        /// Gets a timestamp that represents
        /// the time that the <see cref="MainModel"/>
        /// has been built.
        /// </summary>
        public DateTime StartupTimeStamp { get; protected set; }

        public bool IsHelpActive { get; set; }

        /// <summary>
        /// Raises ExpertModeChanged only when the value actually changes. It does not reload
        /// readings by itself.
        /// </summary>
        public bool IsExpertMode
        {
            get => isExpertMode;
            set
            {
                if (isExpertMode != value)
                {
                    isExpertMode = value;
                    ExpertModeChanged?.Invoke(this, new EventArgs());
                }
            }
        }

        #endregion

        #region public methods

        public void ToggleExpertMode()
            => IsExpertMode = !IsExpertMode;

        /// <summary>
        /// Hands off to Dispose(true), which frees the reading locks, the latest token source and
        /// the communicator.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Initiates a shutdown of the application.
        /// </summary>
        public void ShutdownApplication()
        {
            // The SHUTTING_DOWN branch ends with Environment.Exit(0), so this call does not return
            // to its caller.
            executeStatusChange(ApplicationStatus.SHUTTING_DOWN);
        }

        /// <summary>
        /// Gets all readings that meet the given condition progressivly.
        /// </summary>
        /// <param name="readings">condition to get readings by</param>
        public void GetReadingsProgressivley(Condition.Readings readings)
        {
            try
            {
                logger.Trace("Starting to get readings progressivley.");

                if (readings == null)
                {
                    logger.Error("Cannot get readings progressivley as condition is NULL.");
                    return;
                }

                if (serviceCommunicator.ServiceConnectionStatus == ServiceConnectionStatus.CONNECTED)
                {
                    // A load still running for an earlier request is cancelled first, and this
                    // call blocks until its task has cleared itself. That way the old task is gone
                    // before the lists are cleared.
                    if (readingsReceivingStatus == ReadingsReceivingStatus.READINGS_POPULATING
                        || readingsReceivingStatus == ReadingsReceivingStatus.REQUESTED_READINGS)
                    {
                        logger.Trace("Still populating readings, killing runing task.");
                        killReadingsPopulatingTaskIfRunning();
                    }

                    // populateReadingsProgressiv moves to READINGS_POPULATING only from
                    // REQUESTED_READINGS or NO_READINGS, so this value lets the coming loader take
                    // over.
                    setReadingsReceivingStatus(ReadingsReceivingStatus.REQUESTED_READINGS);

                    readingsLock.TryWriteLockOnce(() => this.readings.Clear(),
                        () => logger.Error("Could not acquire lock to clear readings."));

                    // The selection is emptied along with the list, so a new query starts with
                    // nothing selected.
                    selectedReadingsLock.TryWriteLockOnce(() => selectedReadings.Clear(),
                        () => logger.Error("Could not acquire lock to clear selected readings."));

                    // The service call runs on a worker task, so the caller is not blocked. The id
                    // it returns decides which loader startAddingReadingsProgressivly accepts.
                    Task.Factory.StartNew(() => progressiveReadingLoadingId = serviceCommunicator.RequestReadingsProgressive(readings));
                }
                else
                { logger.Error("No service connection, cannot get readings progressivley."); }
            }
            catch (Exception e) { logger.Error(e, "Error getting readings progressivley."); }
        }

        /// <summary>
        /// Drops the update without notice when not CONNECTED. Each call sends a new operation id,
        /// which nothing in this class matches against.
        /// </summary>
        public void UpdateReading(Reading reading)
        {
            if (serviceCommunicator.ServiceConnectionStatus == ServiceConnectionStatus.CONNECTED)
            {
                serviceCommunicator.UpdateReading(reading, Guid.NewGuid());
            }
        }

        public void UpdateDevice(Device device)
        {
            if (serviceCommunicator.ServiceConnectionStatus == ServiceConnectionStatus.CONNECTED)
            {
                serviceCommunicator.UpdateDevice(device, Guid.NewGuid());
            }
        }

        /// <summary>
        /// A null license asks the service to delete the stored one. A true result only means the
        /// request was sent while connected, not that the service accepted it.
        /// </summary>
        public bool UpdateLicense(License license)
        {
            if (serviceCommunicator.ServiceConnectionStatus == ServiceConnectionStatus.CONNECTED)
            {
                if (license == null)
                {
                    serviceCommunicator.DeleteLicense(Guid.NewGuid());
                }
                else
                {
                    serviceCommunicator.UpdateLicense(license, Guid.NewGuid());
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// The status changes first, then a new id is stored before sending so the reply handler
        /// can match it. A second submit replaces the id, and a reply to the first one is then only
        /// logged.
        /// </summary>
        public void SubmitFirstTimeSetupData(FirstTimeSetupData firstTimeSetupData)
        {
            logger.Trace("Submitting first time setup data.");
            executeStatusChange(ApplicationStatus.RUNNING_FIRST_TIME_SETUP_WAIT_CHECK);
            setupDataSubmitId = Guid.NewGuid();
            serviceCommunicator.SubmitFirstTimeSetupData(firstTimeSetupData, setupDataSubmitId);
        }

        /// <summary>
        /// checkAndInsertReading skips every reading until a model with a current filter is set.
        /// Each call adds a subscription on the given model, and a model set earlier keeps its own
        /// subscription.
        /// </summary>
        public void SetFiltersModel(IFiltersModel filtersModel)
        {
            this.filtersModel = filtersModel;
            filtersModel.CurrentFilterChanged += filtersModel_CurrentFilterChanged;
        }

        /// <summary>
        /// Enters the status whose action blocks a task on the ready signal and then reconnects.
        /// The service is not restarted.
        /// </summary>
        public void WaitForReconnect()
        {
            executeStatusChange(ApplicationStatus.WAITING_LOCAL_SERVICE_RECONNECT);
        }


        #endregion

        #region protected methods


        /// <summary>
        /// Sets the status, which raises ApplicationStatusChanged, then runs the action for it
        /// under the write lock. The WAITING_* cases only start a task and return, so the lock is
        /// released while that task waits. The task then calls back in with the next status, giving
        /// chains like WAITING_LOCAL_SERVICE_CONNECT, then CONNECTING_LOCAL_SERVICE, then Connect.
        /// </summary>
        protected void executeStatusChange(ApplicationStatus newApplicationStatus)
        {
            applicationStatusLock.TryEnterWriteLock(30000);
            try
            {
                ApplicationStatus = newApplicationStatus;

                logger.Trace($"Setting ApplicationStatus to {newApplicationStatus}.");

                switch (applicationStatus)
                {
                    // In order: listeners hear ShuttingDown, the connection is dropped, the
                    // controller's StopOrKeepRunning is called, and the process exits with code 0.
                    case ApplicationStatus.SHUTTING_DOWN:
                        logger.Trace("Informing of shutdown.");
                        ApplicationStatus = ApplicationStatus.SHUTTING_DOWN;
                        ShuttingDown?.Invoke(this, new EventArgs());
                        logger.Trace("Severing service connection.");
                        serviceCommunicator.Disconnect();
                        serviceController.StopOrKeepRunning();
                        logger.Trace("Exiting application now.");
                        Environment.Exit(0);
                        break;
                    case ApplicationStatus.WAITING_LOCAL_SERVICE_CONNECT:
                        logger.Trace("Waiting for service to get ready...");
                        // WaitOne has no timeout, so the status stays
                        // WAITING_LOCAL_SERVICE_CONNECT until the service sets the handle.
                        Task.Run(() =>
                        {
                            localServiceWaitHandle.WaitOne();
                            logger.Trace("Received service is ready signal.");
                            executeStatusChange(ApplicationStatus.CONNECTING_LOCAL_SERVICE);
                        });
                        break;
                    case ApplicationStatus.WAITING_LOCAL_SERVICE_RECONNECT:
                        logger.Trace("Waiting for service to get ready...");
                        Task.Run(() =>
                        {
                            localServiceWaitHandle.WaitOne();
                            logger.Trace("Received service is ready signal.");
                            executeStatusChange(ApplicationStatus.RECONNECTING_LOCAL_SERVICE);
                        });
                        break;
                    // Handled the same way for first connect and reconnect. The outcome comes back
                    // through serviceCommunicator_ConnectionStatusChanged, where CONNECTED leads
                    // to service status and license requests.
                    case ApplicationStatus.CONNECTING_LOCAL_SERVICE:
                    case ApplicationStatus.RECONNECTING_LOCAL_SERVICE:
                        serviceCommunicator.Connect();
                        break;
                    // Both flags are reset before the two requests go out. Each reply handler sets
                    // its own flag and may call checkLoadingDataFromServiceComplete, so the status
                    // reaches RUNNING once both flags are set, whichever reply lands last.
                    case ApplicationStatus.LOADING_DATA_FROM_SERVICE:
                        AreFactoryMaterialLibrariesInitiated = false;
                        AreUserIdsInitiated = false;
                        getFactoryMaterialLibrariesOperationId = Guid.NewGuid();
                        serviceCommunicator?.RequestAllFactoryMaterialLibraries(getFactoryMaterialLibrariesOperationId);
                        getUserDataEntriesOperationId = Guid.NewGuid();
                        serviceCommunicator?.RequestUserDataEntryIds(getUserDataEntriesOperationId);
                        break;
                    case ApplicationStatus.RUNNING:
                        logger.Trace("Accepting user input now.");
                        break;
                    case ApplicationStatus.NONE:
                        break;
                    case ApplicationStatus.FATAL_ERROR:
                        break;
                    case ApplicationStatus.SERVICE_LOCAL_CONNECTION_LOST:
                        break;
                    case ApplicationStatus.SERVICE_REMOTE_HOST_NOT_FOUND:
                        break;
                    default:
                        break;
                }
            }
            finally
            {
                // Released even when a status handler, the connect or a request throws, so the
                // next status change is not kept waiting for the lock.
                applicationStatusLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Moves to RUNNING only while still LOADING_DATA_FROM_SERVICE with both flags set. A reply
        /// arriving after the status has moved on does not force RUNNING.
        /// </summary>
        private void checkLoadingDataFromServiceComplete()
        {
            if (ApplicationStatus == ApplicationStatus.LOADING_DATA_FROM_SERVICE &&
                AreFactoryMaterialLibrariesInitiated &&
                AreUserIdsInitiated)
            {
                executeStatusChange(ApplicationStatus.RUNNING);
            }
        }

        /// <summary>
        /// STARTING leads to the first-connect path and RESTARTING to the reconnect path. Any other
        /// status only logs an error.
        /// </summary>
        protected void serviceController_Started(object sender, EventArgs e)
        {
            logger.Trace("Service has started.");
            if (ApplicationStatus == ApplicationStatus.STARTING_LOCAL_SERVICE)
            {
                executeStatusChange(ApplicationStatus.WAITING_LOCAL_SERVICE_CONNECT);
            }
            else if (ApplicationStatus == ApplicationStatus.RESTARTING_LOCAL_SERVICE)
            {
                executeStatusChange(ApplicationStatus.WAITING_LOCAL_SERVICE_RECONNECT);
            }
            else
            {
                logger.Error($"Got service started event while application status was '{ApplicationStatus}'.");
            }
        }

        /// <summary>
        /// Disconnects, then waits on the ready signal and reconnects, whatever the current status
        /// was.
        /// </summary>
        protected void serviceController_Stopped(object sender, EventArgs e)
        {
            logger.Trace("Service has stopped.");
            serviceCommunicator.Disconnect();
            executeStatusChange(ApplicationStatus.WAITING_LOCAL_SERVICE_RECONNECT);
        }

        /// <summary>
        /// Only the two starting statuses lead to COULD_NOT_START_LOCAL_SERVICE. That status has no
        /// case in executeStatusChange, so no further action runs.
        /// </summary>
        protected void serviceController_UnableToStart(object sender, EventArgs e)
        {
            logger.Error("Service failed to start.");
            if (ApplicationStatus == ApplicationStatus.STARTING_LOCAL_SERVICE || ApplicationStatus == ApplicationStatus.RESTARTING_LOCAL_SERVICE)
            {
                executeStatusChange(ApplicationStatus.COULD_NOT_START_LOCAL_SERVICE);
            }
            else
            {
                logger.Error($"Got service unable to start event while application status was '{ApplicationStatus}'.");
            }
        }

        /// <summary>
        /// During SHUTTING_DOWN, CONNECTING and NOT_CONNECTED are ignored so the exit status is
        /// kept. NOT_CONNECTED is also ignored during RECONNECTING_LOCAL_SERVICE, which leaves that
        /// status in place.
        /// </summary>
        protected void serviceCommunicator_ConnectionStatusChanged(object sender, ServiceConnectionStatusChangedEventArgs e)
        {
            switch (e.ConnectionStatus)
            {
                case ServiceConnectionStatus.CONNECTING:
                    if (ApplicationStatus != ApplicationStatus.SHUTTING_DOWN)
                    { serviceConnectionConnecting(); }
                    break;
                case ServiceConnectionStatus.CONNECTED:
                    serviceConnectionEstablished(e.FirstTime);
                    break;
                case ServiceConnectionStatus.NOT_CONNECTED:
                    logger.Trace("Service communicator is not connected.");
                    if (ApplicationStatus != ApplicationStatus.SHUTTING_DOWN
                        && ApplicationStatus != ApplicationStatus.RECONNECTING_LOCAL_SERVICE)
                    {
                        executeStatusChange(ApplicationStatus.SERVICE_LOCAL_CONNECTION_LOST);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// A connect that this class did not start turns the status into RECONNECTING_LOCAL_SERVICE
        /// through the property, not through executeStatusChange. That way no second Connect call
        /// is made.
        /// </summary>
        protected void serviceConnectionConnecting()
        {
            logger.Trace("Service communicator is connecting.");
            if (ApplicationStatus != ApplicationStatus.CONNECTING_LOCAL_SERVICE
                        && ApplicationStatus != ApplicationStatus.RECONNECTING_LOCAL_SERVICE)
            {
                ApplicationStatus = ApplicationStatus.RECONNECTING_LOCAL_SERVICE;
            }
        }

        /// <summary>
        /// The status is not changed here. It moves on when the reply to the service status request
        /// reaches serviceCommunicator_ServiceStatusChanged, and both requests are sent even after
        /// the error is logged.
        /// </summary>
        protected void serviceConnectionEstablished(bool firstTime)
        {
            logger.Trace("Service connection established.");
            if (ApplicationStatus != ApplicationStatus.CONNECTING_LOCAL_SERVICE
                            && ApplicationStatus != ApplicationStatus.RECONNECTING_LOCAL_SERVICE)
            {
                logger.Error($"Got service connected event while application status was '{ApplicationStatus}'.");
            }

            serviceCommunicator.RequestServiceStatus(Guid.NewGuid());
            serviceCommunicator.RequestLicense(Guid.NewGuid());
        }

        /// <summary>
        /// Passes both the license and its update status to LicensingHelper; the application status
        /// is not touched here.
        /// </summary>
        protected void serviceCommunicator_LicenseChanged(object sender, LicenseUpdatedEventArgs e)
        {
            logger.Trace("Updating license.");
            LicensingHelper.UpdateLicense(e.License, e.LicenseUpdateStatus);
            logger.Trace("License updated.");
        }

        /// <summary>
        /// Maps each service status onto an application status. Service RUNNING becomes
        /// LOADING_DATA_FROM_SERVICE, because libraries and user data ids are fetched before the
        /// status can reach RUNNING. STARTING_UP changes nothing, and an unknown value resets the
        /// status to NONE.
        /// </summary>
        private void serviceCommunicator_ServiceStatusChanged(object sender, ServiceStatusChangedEventArgs e)
        {
            logger.Trace($"ServiceStatus change received -> {e.ServiceStatus}");
            switch (e.ServiceStatus)
            {
                case ServiceStatus.CONNECTING_TO_REMOTE:
                    executeStatusChange(ApplicationStatus.SERVICE_CONNECTING_REMOTE);
                    break;
                case ServiceStatus.RECONNECTING_TO_REMOTE:
                    executeStatusChange(ApplicationStatus.SERVICE_RECONNECETING_REMOTE);
                    break;
                case ServiceStatus.CONNECTING_TO_DATABASE:
                    executeStatusChange(ApplicationStatus.SERVICE_CONNECTING_DATABASE);
                    break;
                case ServiceStatus.RECONNECTING_TO_DATABASE:
                    executeStatusChange(ApplicationStatus.SERVICE_RECONNECTING_DATABASE);
                    break;
                case ServiceStatus.NEEDS_LICENSE:
                    executeStatusChange(ApplicationStatus.RUNNUNG_NO_VALID_LICENSE);
                    break;
                case ServiceStatus.CHECKING_LICENSE:
                    executeStatusChange(ApplicationStatus.SERVICE_CHECKING_LICENSE);
                    break;
                case ServiceStatus.NEEDS_FIRST_TIME_SETUP:
                    executeStatusChange(ApplicationStatus.RUNNING_FIRST_TIME_SETUP);
                    break;
                case ServiceStatus.CHECKING_FIRST_TIME_SETUP_DATA:
                    executeStatusChange(ApplicationStatus.RUNNING_FIRST_TIME_SETUP_WAIT_CHECK);
                    break;
                case ServiceStatus.CHECKING_FIRST_TIME_SETUP:
                    executeStatusChange(ApplicationStatus.CHECKING_FIRST_TIME_SETUP);
                    break;
                case ServiceStatus.REINITIATING:
                case ServiceStatus.INITIATING:
                    executeStatusChange(ApplicationStatus.SERVICE_INITIATING);
                    break;
                case ServiceStatus.RUNNING:
                    executeStatusChange(ApplicationStatus.LOADING_DATA_FROM_SERVICE);
                    break;
                case ServiceStatus.REMOTE_SERVICE_NOT_FOUND:
                    executeStatusChange(ApplicationStatus.SERVICE_REMOTE_HOST_NOT_FOUND);
                    break;
                case ServiceStatus.STARTING_UP:
                    break;
                default:
                    logger.Error($"Unknown service status '{e.ServiceStatus}' received.");
                    executeStatusChange(ApplicationStatus.NONE);
                    break;
            }
        }

        private void serviceCommunicator_FirstTimeSetupResultReceived(object sender, ValidationResultEventArgs e)
        {
            if (e.OperationId == setupDataSubmitId)
            {
                FirstTimeSetupResultReceived?.Invoke(this, e);
            }
            else
            {
                logger.Warn("Received first time setup data with wrong operation id.");
            }
        }

        /// <summary>
        /// Replies to an older request are ignored by id. Setting the flag here is what lets the
        /// single-library update and delete handlers act; before this they drop their events.
        /// </summary>
        protected void serviceCommunicator_FactoryMaterialLibrariesReceived(object sender, MaterialLibrariesEventArgs e)
        {
            if (e.OperationId != getFactoryMaterialLibrariesOperationId)
            {
                return;
            }

            // The reply holds every library, so it replaces what an earlier load put in.
            FactoryMaterialLibraries.Clear();
            foreach (var materialLibrary in e.MaterialLibraries)
            {
                FactoryMaterialLibraries.Add(materialLibrary);
            }

            AreFactoryMaterialLibrariesInitiated = true;
            if (ApplicationStatus == ApplicationStatus.LOADING_DATA_FROM_SERVICE)
            {
                checkLoadingDataFromServiceComplete();
            }
        }

        /// <summary>
        /// Matches by Name with string Equals, which is case-sensitive. A known name is replaced at
        /// its index, keeping the list order, and a new name is appended. Events before the full
        /// list arrives are dropped, and the full list's Clear would replace them anyway.
        /// </summary>
        protected void serviceCommunicator_FactoryMaterialLibraryReceived(object sender, MaterialLibraryEventArgs e)
        {
            if (!AreFactoryMaterialLibrariesInitiated)
            {
                return;
            }

            var foundLibrary = FactoryMaterialLibraries.FirstOrDefault(materialLibrary => materialLibrary.Name.Equals(e.MaterialLibrary.Name));
            if (foundLibrary == null)
            {
                FactoryMaterialLibraries.Add(e.MaterialLibrary);
            }
            else
            {
                var index = FactoryMaterialLibraries.IndexOf(foundLibrary);
                FactoryMaterialLibraries[index] = e.MaterialLibrary;
            }
        }

        /// <summary>
        /// Removes the first stored entry with the same Name. The event's object does not need to
        /// be the stored instance.
        /// </summary>
        protected void serviceCommunicator_FactoryMaterialLibraryDeleted(object sender, MaterialLibraryEventArgs e)
        {
            if (!AreFactoryMaterialLibrariesInitiated)
            {
                return;
            }

            var foundLibrary = FactoryMaterialLibraries.FirstOrDefault(materialLibrary => materialLibrary.Name.Equals(e.MaterialLibrary.Name));
            if (foundLibrary != null)
            {
                FactoryMaterialLibraries.Remove(foundLibrary);
            }
        }

        /// <summary>
        /// Accepts the reply to the loading request and also pushes with Guid.Empty, and drops
        /// other ids. Ids are merged, not replaced: with a, b held and b, c pushed, only c is
        /// added, and ids missing from a push stay. Only a reply with the request id can finish
        /// loading.
        /// </summary>
        protected void serviceCommunicator_UserDataIdsChanged(object sender, StringArrayOperationEventArgs e)
        {
            if (e.OperationId != getUserDataEntriesOperationId && e.OperationId != Guid.Empty)
            {
                return;
            }

            if (e?.StringArray == null)
            {
                return;
            }

            var missingIds = e.StringArray.Where(id => UserDataIds.None(udi => udi == id)).ToArray();
            foreach (var missingId in missingIds)
            {
                UserDataIds.Add(missingId);
            }

            AreUserIdsInitiated = true;
            if (e.OperationId == getUserDataEntriesOperationId && ApplicationStatus == ApplicationStatus.LOADING_DATA_FROM_SERVICE)
            {
                checkLoadingDataFromServiceComplete();
            }
        }

        /// <summary>
        /// The reading is looked up by storage id under the read lock, among readings whose
        /// GetStorage() is true. A match is replaced in place in both lists and keeps its position
        /// even if its TimeStamp changed. A reading with no match goes through the filter check and
        /// is inserted by time.
        /// </summary>
        protected void serviceCommunicator_ReadingReceived(object sender, ReadingReceivedEventArgs e)
        {
            if (e.Reading == null)
            {
                return;
            }

            logger.Trace($"Reading with storage id '{e?.Reading?.StorageId?.ToString() ?? "NULL"}' received.");

            Reading changedReading = null;
            readingsLock.TryReadLockOnce(() =>
            {
                changedReading = readings.FirstOrDefault(loadedReading => loadedReading.GetStorage()
                  && loadedReading.StorageId.Value == e.Reading.StorageId.Value);
            }, () => logger.Error("Could not acquire lock to look for the changed reading."));

            if (changedReading == null)
            {
                logger.Trace($"Received reading with storage id '{e?.Reading?.StorageId?.ToString() ?? "NULL"}' is new.");

                // With the POPULATIONS fixed filter, a reading that already existed and is not
                // selected is not added. New readings and selected ones still go through the
                // condition check.
                if (filtersModel.CurrentFilter is FixedFilter fixedFilter
                    && fixedFilter.FixedFilterType == FixedFilterTypes.POPULATIONS
                    && !e.IsNew && !SelectedReadings.Contains(e.Reading))
                {
                    return;
                }
                
                checkAndInsertReading(e.Reading);
            }
            else
            {
                logger.Trace($"Received reading with storage id '{e?.Reading?.StorageId?.ToString() ?? "NULL"}' is updated.");

                // Replaced at the same index, so the time order of the list is not checked again
                // for the updated reading.
                readingsLock.TryWriteLockOnce(() =>
                {
                    var loadingReadingIndex = readings.IndexOf(changedReading);
                    readings[loadingReadingIndex] = e.Reading;
                }, () => logger.Error("Could not acquire lock to update the reading."));

                Reading selectedReading = null;
                selectedReadingsLock.TryWriteLockOnce(() =>
                    {
                        selectedReading = selectedReadings.FirstOrDefault(reading => reading.GetStorage()
                            && reading.StorageId.Value == e.Reading.StorageId.Value);
                        if (selectedReading != null)
                        {
                            var selectedReadingIndex = selectedReadings.IndexOf(selectedReading);
                            selectedReadings[selectedReadingIndex] = e.Reading;
                        }
                    }, () => logger.Error("Could not acquire lock to look for the changed selected reading."));
            }
        }

        protected void serviceCommunicator_ProgressiveReadingsReceived(object sender, ProgressiveLoaderEventArgs<Reading> e)
        {
            startAddingReadingsProgressivly(e);
        }

        /// <summary>
        /// Builds the new condition with the current expert mode and reloads on a worker task.
        /// GetReadingsProgressivley logs and returns when the condition is null.
        /// </summary>
        private void filtersModel_CurrentFilterChanged(object sender, EventArgs e)
        {
            _ = Task.Factory.StartNew(() => GetReadingsProgressivley(filtersModel?.GetCurrentReadings(IsExpertMode)));
        }

        protected void dayChangedNotifier_DayChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The condition is rebuilt from the filter model for each reading. A null filter or
        /// reading is skipped, and any exception from building or testing the condition is logged
        /// and swallowed.
        /// </summary>
        protected void checkAndInsertReading(Reading reading)
        {
            logger.Trace($"CheckAndInsertReading with Filter {filtersModel?.CurrentFilter} and reading {reading?.StorageId}");

            if (filtersModel?.CurrentFilter == null || reading == null)
            {
                return;
            }

            try
            {
                if (filtersModel?.GetCurrentReadings(IsExpertMode).MeetsCondition(reading) ?? false)
                {
                    logger.Trace($"Received reading with storage id '{reading?.StorageId?.ToString() ?? "NULL"}' meets the current condition, inserting.");
                    insertReading(reading);
                }
                else
                {
                    logger.Trace($"Received reading with storage id '{reading?.StorageId?.ToString() ?? "NULL"}' does not meet the current condition.");
                }
            }
            catch (Exception e)
            {
                logger.Error(e, $"Error checking and inserting reading with storage id '{reading?.StorageId?.ToString() ?? "NULL"}'.");
            }
        }

        /// <summary>
        /// Keeps readings newest first: the new reading goes before the first entry with an older
        /// TimeStamp, after any entry with the same or a newer time. Example: with 10:05, 10:03,
        /// 10:01 and a new 10:03, the scan stops at index 2, giving 10:05, 10:03, 10:03 (new),
        /// 10:01. A reading older than all goes to the end.
        /// </summary>
        protected void insertReading(Reading readingToInsert)
        {

            logger.Trace($"Inserting reading with storage id '{readingToInsert?.StorageId?.ToString() ?? "NULL"}' to correct position.");

            int targetPosition = -1;
            readingsLock.TryWriteLockOnce(() =>
            {
                for (int i = 0; i < readings.Count; i++)
                {
                    if (readings[i].TimeStamp < readingToInsert.TimeStamp)
                    {
                        targetPosition = i;
                        break;
                    }
                }

                logger.Trace($"Found no position for reading with storage id '{readingToInsert?.StorageId?.ToString() ?? "NULL"}' inserting at end.");
                if (targetPosition == -1)
                {
                    targetPosition = readings.Count;
                }

                logger.Trace($"Reading with storage id '{readingToInsert?.StorageId?.ToString() ?? "NULL"}' " +
                    $"will be inserted at position '{targetPosition}'.");
                readings.Insert(targetPosition, readingToInsert);
            }, () => logger.Error("Could not acquire lock to insert the reading."));

            // Only the first insert after NO_READINGS switches the status. While populating, it
            // stays READINGS_POPULATING until the loop ends.
            if (readingsReceivingStatus == ReadingsReceivingStatus.NO_READINGS)
            {
                setReadingsReceivingStatus(ReadingsReceivingStatus.READINGS);
            }
        }

        /// <summary>
        /// Runs for each loader the communicator announces. A loader for another request is
        /// stopped. For the current one, a running populate task is cancelled and awaited, a null
        /// loader means the query found nothing, and otherwise a new token source and task drain
        /// the loader.
        /// </summary>
        protected void startAddingReadingsProgressivly(ProgressiveLoaderEventArgs<Reading> e)
        {
            if (e == null)
            {
                logger.Error("Progressive loader event arguments are null, returning.");
                return;
            }

            var id = e.Id;
            logger.Trace($"Received progressive loader for '{id}'.");

            var progressiveLoader = e.ProgressiveLoader;

            if (progressiveReadingLoadingId != id)
            {
                progressiveLoader?.Stop();
                return;
            }

            killReadingsPopulatingTaskIfRunning();

            if (progressiveLoader == null)
            {
                logger.Trace($"Loader for '{id}' is null, no readings from query.");
                setReadingsReceivingStatus(ReadingsReceivingStatus.NO_READINGS);
                logger.Trace("Clearing readings.");
                readingsLock.TryWriteLockOnce(() => readings.Clear(),
                    () => logger.Error("Could not acquire lock to clear readings before adding progressivly."));
                return;
            }

            // The stored task is the OnlyOnFaulted continuation. It ends as cancelled when the
            // populate run does not fault, and killReadingsPopulatingTaskIfRunning counts that as
            // completed.
            progressiveReadingLoadingCancellationTokenSource = new CancellationTokenSource();
            logger.Trace($"Creating and starting task to populate for '{id}'.");
            progressiveReadingLoadingTask = Task.Factory.StartNew(
                () => populateReadingsProgressiv(progressiveLoader, progressiveReadingLoadingCancellationTokenSource.Token),
                progressiveReadingLoadingCancellationTokenSource.Token)
                .ContinueWith((task) => logger.Error(task.Exception, $"Error in adding readings progressiv task for '{id}'."),
                                                            TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Clears readings once, then pulls items until the loader is stopped or reports Finished
        /// with nothing left, inserting each item by time. A null item while not finished loops
        /// again with no pause.
        /// </summary>
        protected void populateReadingsProgressiv(ProgressiveLoader<Reading> progressiveLoader, CancellationToken cancellationToken)
        {
            if (progressiveReadingLoadingId != progressiveLoader?.Id)
            {
                logger.Warn($"Loader id '{progressiveLoader?.ToString() ?? "NULL"}' is not equal to expected id '{progressiveLoader?.Id.ToString() ?? "NULL"}'. Stopping and exiting populating.");
                progressiveLoader.Stop();
                return;
            }

            logger.Trace($"Start populate thread.");

            // Moves to READINGS_POPULATING, with the loader's NumberOfItems, only when coming from
            // REQUESTED_READINGS or NO_READINGS. A READINGS status is left alone.
            if (readingsReceivingStatus == ReadingsReceivingStatus.REQUESTED_READINGS
                || readingsReceivingStatus == ReadingsReceivingStatus.NO_READINGS)
            {
                logger.Trace("Got progressive loader, setting status to populating.");
                setReadingsReceivingStatus(ReadingsReceivingStatus.READINGS_POPULATING, progressiveLoader.NumberOfItems);
            }

            logger.Trace("Clearing readings.");
            readingsLock.TryWriteLockOnce(() => readings.Clear(),
                () => logger.Error("Could not acquire lock to clear readings before populating."));

            var startLogTime = DateTime.Now;
            Reading loadedReading;
            while (!progressiveLoader.StopRequested)
            {
                // A failed TryGet alone does not end the loop. It breaks only when the loader is
                // also Finished, so a loader that is still producing gets polled again.
                if (!progressiveLoader.TryGet(out loadedReading) && progressiveLoader.Finished)
                {
                    break;
                }

                // Cancellation is checked after the pull, so one item may be taken but not
                // inserted. Clearing the task field on return is what releases the waiting
                // killReadingsPopulatingTaskIfRunning.
                if (cancellationToken.IsCancellationRequested)
                {
                    logger.Trace($"Cancel populate thread with id '{progressiveReadingLoadingId}'.");
                    progressiveReadingLoadingTask = null;
                    return;
                }

                if (loadedReading != null)
                {
                    insertReading(loadedReading);
                }

                if (startLogTime + TimeSpan.FromSeconds(STOP_LOG_SPAM_DELAY) < DateTime.Now)
                {
                    logger.Trace($"Still in populate loop for '{progressiveReadingLoadingId}'.");
                    startLogTime = DateTime.Now;
                }
            }

            // The field is cleared before the final status change, so a caller waiting in
            // killReadingsPopulatingTaskIfRunning can return.
            progressiveReadingLoadingTask = null;
            if (readings.Any())
            {
                setReadingsReceivingStatus(ReadingsReceivingStatus.READINGS);
            }
            else
            {
                setReadingsReceivingStatus(ReadingsReceivingStatus.NO_READINGS);
            }

            logger.Trace($"Finished populate thread for id '{progressiveReadingLoadingId}'.");
        }

        /// <summary>
        /// This blocks the caller until the running populate task clears
        /// progressiveReadingLoadingTask, either on cancellation or on completion, or until the
        /// task is seen as ended. It polls every millisecond, and it has no timeout.
        /// </summary>
        protected void killReadingsPopulatingTaskIfRunning()
        {
            if (progressiveReadingLoadingTask != null)
            {
                logger.Trace("Populate task is still running, setting cancellation token.");
                // Cancel only sets the token. The populate loop sees it on its next pass, clears
                // the task field and returns.
                progressiveReadingLoadingCancellationTokenSource.Cancel();

                var startLogTime = DateTime.Now;
                while (progressiveReadingLoadingTask != null)
                {
                    // The field holds the fault-logging continuation, which ends when the populate
                    // run ends. A run that faulted or returned early never clears the field, and one
                    // that ended before the field was assigned cleared it too early. Without this
                    // check the wait loop would never end.
                    if (progressiveReadingLoadingTask?.IsCompleted ?? false)
                    {
                        logger.Warn(progressiveReadingLoadingTask.Exception, "Progressive loading task has ended without clearing itself.");
                        progressiveReadingLoadingTask = null;
                        break;
                    }

                    if (startLogTime + TimeSpan.FromSeconds(STOP_LOG_SPAM_DELAY) < DateTime.Now)
                    {
                        logger.Trace("Still waiting for populate task to die.");
                        startLogTime = DateTime.Now;
                    }

                    Thread.Sleep(1);
                }
                logger.Trace("Populate task is dead.");
            }
        }

        /// <summary>
        /// numberOfReadings stays -1 unless a count is known; only the READINGS_POPULATING call
        /// passes the loader's NumberOfItems. The event fires even when the old and new status are
        /// equal.
        /// </summary>
        protected void setReadingsReceivingStatus(ReadingsReceivingStatus newValue, int numberOfReadings = -1)
        {
            var oldValue = readingsReceivingStatus;

            logger.Trace("Setting reading receiving status from '" + oldValue.ToString() + "' to '" + newValue.ToString() + "'.");
            readingsReceivingStatus = newValue;

            ReadingsReceivingStatusChanged?.Invoke(this,
                new ReadingsReceivingStatusChangedEventArgs(oldValue, newValue, numberOfReadings));
        }

        /// <summary>
        /// The condition compares the additional data entry ERRONEOUS_MEASUREMENT, with NOT_EQUAL, against true.
        /// </summary>
        protected Condition.Readings getNoErroneousCondition()
        {
            return Condition.Readings.Where.AdditionalDataIs(new DataEntryCompare<AdditionalDataEntryId>(AdditionalDataEntryId.ERRONEOUS_MEASUREMENT, Relation.NOT_EQUAL, true, 1));
        }

        /// <summary>
        /// Frees both reading locks, the latest token source and the communicator, only on the
        /// first call with disposing true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    readingsLock.Dispose();
                    selectedReadingsLock.Dispose();

                    if (progressiveReadingLoadingCancellationTokenSource != null)
                    {
                        progressiveReadingLoadingCancellationTokenSource.Dispose();
                    }

                    serviceCommunicator?.Dispose();
                }

                disposedValue = true;
            }
        }

        #endregion

    }
}
