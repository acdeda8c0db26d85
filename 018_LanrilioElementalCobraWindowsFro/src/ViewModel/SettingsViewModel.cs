/*
 * Backs a settings screen that mirrors service-side options (detailed logging, Wi-Fi sync, manual
 * connections, SMTP details, remote access) and local ones (frontend log level, drag-drop file
 * name, result display flags, service startup, firewall port). The constructor subscribes to the
 * service communicator's events, and OnServiceConnected then sends one request per setting, each
 * tagged with a fresh Guid. Replies come back through the event handlers, most of which marshal
 * onto the UI thread before touching bound state. User edits travel the other way, through
 * property setters and relay commands that push changes to the service, the service controller or
 * the main view model. Flags such as settingDetailedLoggingFromService and
 * dragDropFileNameChangeHandled stop a value from being echoed back to where it came from.
 */
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.Common.Licensing;
using Lanrilio.Elemental.Cobra.WindowsFrontend.Model;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModelInterfaces;
using Lanrilio.Extentions;
using Lanrilio.Localization;
using Lanrilio.Windows.Controls;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Microsoft.Win32;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Security.Permissions;
using System.ServiceProcess;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
	public class SettingsViewModel : LocalServiceViewModelBase, IHandleServiceConnected
	{
		#region Fields
		private readonly ModelInterfaces.IUserSettings userSettings;
		protected ViewModelInterfaces.IHandleInput handleInput = null;
		protected MainViewModel mainViewModel = null;
        private readonly IServiceController serviceController;

        private TokenEditorViewModel dragDropFileNameTokenEditorViewModel = null;
		protected SMTPInfo smtpInfo = null;

		/// <summary>
		/// Both flags start true, so setting IsDetailedLogging or IsWiFiActive sends nothing to the
		/// service until the matching service handler has run once and reset its flag to false.
		/// </summary>
		protected bool settingDetailedLoggingFromService = true;
		protected bool settingWifiActiveFromService = true;

		protected RelayCommand applySMTPCommand = null;
		protected RelayCommand applyRemoteCommand = null;
		protected RelayCommand sendTestMailCommand = null;
		protected RelayCommand openLogsDirectoryCommand = null;
		protected RelayCommand downloadServiceLogCommand = null;
		protected RelayCommand showProgramInfoCommand;
		protected RelayCommand showLicenseInfoCommand;
		protected RelayCommand hideProgramInfoCommand;
		protected RelayCommand hideLicenseInfoCommand;
		protected RelayCommand copyAssembliesInfoCommand;
		protected RelayCommand addNewManualConnectionCommand;
		protected RelayCommand<string> deleteManualConnectionCommand;

		/// <summary>
		/// Port most recently known to be in the firewall, either reported by the service or set by
		/// a successful openOrClosePort. openOrClosePort uses it to decide between adding a rule
		/// and moving an existing one.
		/// </summary>
		protected int oldPort = 0;
		protected int remoteServerPort = 0;
		protected int fileNameInsertPosition = 0;

		protected bool isActive = false;
		protected bool isDetailedLogging = false; // backend
		protected bool isDetailedLoggingFrontend = false;
		protected bool isWiFiActive = false;
		protected bool isRemoteServerActive = false;
		protected bool isPortOpen = false;
		protected bool isProgramInfoShowing = false;
		protected bool isLicenceInfoShowing = false;

		protected bool initialManualConnectionsReceived = false;
		protected bool serviceLogRequested = false;
		protected bool dragDropFileNameChangeHandled = false;

		/// <summary>
		/// Each request to the service carries a Guid kept here. The service log and test mail
		/// handlers compare incoming ids against their field, so replies to other operations are
		/// ignored.
		/// </summary>
		protected Guid manualConnectionsRequestOperationId = Guid.Empty;
		protected Guid smtpRequestOperationId = Guid.Empty;
		protected Guid detailedLoggingRequestOperationId = Guid.Empty;
		protected Guid wifiSyncActiveRequestOperationId = Guid.Empty;
		protected Guid serviceLogRequestOperationId = Guid.Empty;
		protected Guid sendTestMailOperationId = Guid.Empty;

		/// <summary>
		/// True from the moment a test mail is sent until an OperationResultReceived with the same
		/// id arrives. While true, canSendTestMail keeps the send button disabled.
		/// </summary>
		protected bool waitingForTestMailResult = false;
		protected string testMailRecipiant = null;

		protected string newManualConnection = string.Empty;

		#endregion Fields


		#region Events

		/// <summary>
		/// Raised after every change to the display order or to any of the display flags.
		/// </summary>
		public event EventHandler ResultDisplayChanged;

		#endregion Events

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the SettingsViewModel class.
		/// </summary>
		public SettingsViewModel(IMainModel mainModel, ModelInterfaces.IUserSettings userSettings, MainViewModel mainViewModel,
			IServiceController serviceController, IHandleInput handleInput)
			: base()
		{
			this.userSettings = userSettings;
			this.handleInput = handleInput;
			this.mainViewModel = mainViewModel;
			this.serviceController = serviceController;

			AssembliesVersions = new ObservableCollection<DescriptedItemViewModel>();
			// The scan runs on a thread-pool task and marshals each Add to the UI thread, so the
			// collection must already exist before the task starts.
			Task.Factory.StartNew(initAssembliesVersions);

			// These handlers have to be attached before any request goes out, because replies are
			// only observed through these events.
			serviceCommunicator.DetailedLoggingChanged += serviceCommunicator_DetailedLoggingChanged;
			serviceCommunicator.WifiSyncActiveChanged += serviceCommunicator_WifiSyncActiveChanged;
			serviceCommunicator.ManualConnectionsReceived += serviceCommunicator_ManualConnectionsReceived;
			serviceCommunicator.SmtpInfoReceived += serviceCommunicator_SmtpInfoReceived;
			serviceCommunicator.ServiceLogReceived += serviceCommunicator_ServiceLogReceived;
			serviceCommunicator.OperationResultReceived += serviceCommunicator_OperationResultReceived;
			serviceCommunicator.RemoteSettingsReceived += serviceCommunicator_RemoteSettingsReceived;
			serviceCommunicator.UnregisterConsumerReceived += serviceCommunicator_UnregisterConsumerReceived;

			isLicenceInfoShowing = false;

            newManualConnection = string.Empty;

			LicensingHelper.LicenseUpdated += licenseUpdated;
			initialManualConnectionsReceived = false;

			checkConnection(false);

			// Assigning through the property reads DragDropFileNameTokenEditorViewModel, which
			// creates the editor lazily and seeds its text. That is why the next line can use the
			// backing field without a null check; swapping the two lines would dereference null.
			DragDropFileName = userSettings.DragDropFileName;
			dragDropFileNameTokenEditorViewModel.TokenTextChanged += tokenEditorViewModel_TokenTextChanged;

			// Snapshot of the remote-server state last applied. isPortOrRemoteAccessChanged
			// compares it with mainViewModel.IsRemoteServer to enable the apply button.
			isRemoteServerActive = mainViewModel.IsRemoteServer;

			// Any saved level other than "Trace", such as "Debug" or "Info", shows the frontend
			// switch as off.
			isDetailedLoggingFrontend = userSettings.SelectedLogLevel.Trim() == "Trace";
        }


		#endregion Constructor


		#region Public Properties

		public RelayCommand ApplySMTPCommand
		{
			get
			{
				return applySMTPCommand ?? (applySMTPCommand = new RelayCommand(applySMTP));
			}
		}

		public RelayCommand ApplyRemoteCommand
		{
			get
			{
				// The apply command is enabled only while the edited port or remote flag differs
				// from the main view model. For example, with a saved port of 8080, typing 8081
				// enables it and typing 8080 again disables it.
				return applyRemoteCommand ?? (applyRemoteCommand = new RelayCommand(applyRemoteSettings,
					isPortOrRemoteAccessChanged));
			}
		}

		public RelayCommand SendTestMailCommand
		{
			get
			{
				return sendTestMailCommand ?? (sendTestMailCommand = new RelayCommand(sendTestMail, canSendTestMail));
			}
		}

		public RelayCommand DownloadServiceLogCommand
		{
			get
			{
				return downloadServiceLogCommand ?? (downloadServiceLogCommand = new RelayCommand(requestServiceLogDownload));
			}
		}

		public RelayCommand OpenLogsDirectoryCommand
		{
			get
			{
				return openLogsDirectoryCommand ?? (openLogsDirectoryCommand = new RelayCommand(openLogsDirectory));
			}
		}

		public RelayCommand ShowProgramInfoCommand
		{
			get
			{
				return showProgramInfoCommand ?? (showProgramInfoCommand = new RelayCommand(() => { IsProgramInfoShowing = true; }));
			}
		}

		public RelayCommand ShowLicenseInfoCommand
		{
			get
			{
				return showLicenseInfoCommand ?? (showLicenseInfoCommand = new RelayCommand(() => { IsLicenseInfoShowing = true; }));
			}
		}

		public RelayCommand HideProgramInfoCommand
		{
			get
			{
				return hideProgramInfoCommand ?? (hideProgramInfoCommand = new RelayCommand(() => { IsProgramInfoShowing = false; }));
			}
		}

		public RelayCommand HideLicenseInfoCommand
		{
			get
			{
				return hideLicenseInfoCommand ?? (hideLicenseInfoCommand = new RelayCommand(() => { IsLicenseInfoShowing = false; }));
			}
		}

        public RelayCommand CopyAssembliesInfoCommand
        {
            get
            {
                // Copying stays disabled until the background scan sets
                // IsAssembliesVersionsInitialized. The scan re-raises CanExecuteChanged when it
                // finishes.
                return copyAssembliesInfoCommand ?? (copyAssembliesInfoCommand = new RelayCommand(copyAssembliesInfo, () => { return IsAssembliesVersionsInitialized; } ));
            }
        }

        public RelayCommand AddNewManualConnectionCommand
		{
			get
			{
				return addNewManualConnectionCommand ?? (addNewManualConnectionCommand= new RelayCommand(addNewManualConnection, canAddNewManualConnection));
			}
		}

		public RelayCommand<string> DeleteManualConnectionCommand
		{
			get
			{
				return deleteManualConnectionCommand ?? (deleteManualConnectionCommand = new RelayCommand<string>(deleteManualConnection, canDeleteManualConnection));
			}
		}

		public bool IsActive
		{
			get
			{
				return isActive;
			}

			set
			{
				if (isActive != value)
				{
					Set(ref isActive, value);
				}
			}
		}

		public bool IsServiceConnected
		{
			get
			{
				return serviceCommunicator.ServiceConnectionStatus == ServiceConnectionStatus.CONNECTED;
			}
		}

		public bool IsWiFiActive
		{
			get
			{
				return isWiFiActive;
			}

			set
			{
				if (isWiFiActive != value)
				{
					@set(() => isWiFiActive = value, "IsWiFiActive"); // _no_ SmartTokens here

					// Only a change made in the UI reaches the service. The service handler raises
					// settingWifiActiveFromService around its own assignment, so a value received
					// from the service is not sent straight back.
					if (!settingWifiActiveFromService)
						serviceCommunicator.SetWiFiActive(isWiFiActive, Guid.NewGuid());
				}
			}
		}

		public string DragDropFileName
		{
			get
			{
				return userSettings.DragDropFileName;
			}

			set
			{
				@set(() => userSettings.DragDropFileName = value, "DragDropFileName"); // _no_ SmartTokens here

				// The flag is held while the editor's text is pushed, so its TokenTextChanged
				// handler returns early instead of re-entering this setter. Trace: the user edits
				// tokens, the handler sets DragDropFileName, the setter writes userSettings and
				// sets the editor text with the flag true, and the handler ignores that change.
				dragDropFileNameChangeHandled = true;
				DragDropFileNameTokenEditorViewModel.TokenText = DragDropFileName;
				dragDropFileNameChangeHandled = false;
			}
		}

		public bool IsDetailedLogging
		{
			get
			{
				return isDetailedLogging;
			}

			set
			{
				if (isDetailedLogging !=value)
				{
					@set(() => isDetailedLogging = value, "IsDetailedLogging"); // _no_ SmartTokens here

					// Same echo guard as IsWiFiActive: values pushed in by
					// serviceCommunicator_DetailedLoggingChanged are not resent to the service.
					if (!settingDetailedLoggingFromService)
						serviceCommunicator.SetDetailedLogging(value, Guid.NewGuid());
				}
			}
		}

		public bool IsDetailedLoggingFrontend
		{
			get
			{
				return isDetailedLoggingFrontend;
			}

			set
			{
				if (isDetailedLoggingFrontend != value)
				{
					@set(() => isDetailedLoggingFrontend = value, "IsDetailedLoggingFrontend"); // _no_ SmartTokens here

					// On, the choice is persisted as "Trace" and Trace is enabled on every rule of
					// the current NLog configuration. Off, the choice is persisted as "Info" and
					// only the Trace level is removed, leaving the other levels of each rule as
					// they were.
					if(value)
					{
						userSettings.SelectedLogLevel = "Trace";
						foreach (NLog.Config.LoggingRule rule in NLog.LogManager.Configuration.LoggingRules)
						{
							rule.EnableLoggingForLevel(LogLevel.Trace);
						}
					}
					else
					{
						userSettings.SelectedLogLevel = "Info";
						foreach (NLog.Config.LoggingRule rule in NLog.LogManager.Configuration.LoggingRules)
						{
							rule.DisableLoggingForLevel(LogLevel.Trace);
						}
					}
					// Loggers that already exist keep their old rule evaluation unless they are
					// reconfigured here after the rules change.
					NLog.LogManager.ReconfigExistingLoggers();
				}
			}
		}

		public ResultDisplayOrders ResultDisplayOrder
		{
			get
			{
				return mainViewModel.ResultDisplayOrder;
			}

			set
			{
				// The value lives on the main view model. This setter only adds the change
				// notification and the ResultDisplayChanged event.
				mainViewModel.ResultDisplayOrder = value;
				RaisePropertyChanged("ResultDisplayOrder");
				ResultDisplayChanged?.Invoke(this, new EventArgs());
			}
		}

		public ResultDisplaySpecials ResultDisplaySpecial
		{
			get
			{
				return mainViewModel.ResultDisplaySpecial;
			}

			set
			{
				mainViewModel.ResultDisplaySpecial = value;
				RaisePropertyChanged("ResultDisplaySpecial");
				ResultDisplayChanged?.Invoke(this, new EventArgs());
			}
		}

		public bool TestedElementsFirst
		{
			get
			{
				// Each of these bool properties reads or writes one bit of ResultDisplaySpecial.
				// For example, with TESTED_ELEMENTS_FIRST and CUSTOM_FIRST set, clearing
				// CUSTOM_FIRST with &= ~ leaves only TESTED_ELEMENTS_FIRST. Writing goes through
				// the ResultDisplaySpecial setter, which already raises ResultDisplayChanged, so
				// each toggle raises the event twice.
				return ResultDisplaySpecial.HasFlag(ResultDisplaySpecials.TESTED_ELEMENTS_FIRST);
			}

			set
			{
				if (value)
				{
					ResultDisplaySpecial |= ResultDisplaySpecials.TESTED_ELEMENTS_FIRST;
				}
				else
				{
					ResultDisplaySpecial &= ~ResultDisplaySpecials.TESTED_ELEMENTS_FIRST;
				}
				RaisePropertyChanged("TestedElementsFirst");
				ResultDisplayChanged?.Invoke(this, new EventArgs());
			}
		}

		public bool MaterialElementsFirst
		{
			get
			{
				return ResultDisplaySpecial.HasFlag(ResultDisplaySpecials.MATERIAL_ELEMENTS_FIRST);
			}

			set
			{
				if (value)
				{
					ResultDisplaySpecial |= ResultDisplaySpecials.MATERIAL_ELEMENTS_FIRST;
				}
				else
				{
					ResultDisplaySpecial &= ~ResultDisplaySpecials.MATERIAL_ELEMENTS_FIRST;
				}
				RaisePropertyChanged("MaterialElementsFirst");
				ResultDisplayChanged?.Invoke(this, new EventArgs());
			}
		}

		public bool CustomElementsFirst
		{
			get
			{
				return ResultDisplaySpecial.HasFlag(ResultDisplaySpecials.CUSTOM_FIRST);
			}

			set
			{
				if (value)
				{
					ResultDisplaySpecial |= ResultDisplaySpecials.CUSTOM_FIRST;
				}
				else
				{
					ResultDisplaySpecial &= ~ResultDisplaySpecials.CUSTOM_FIRST;
				}
				RaisePropertyChanged("CustomElementsFirst");
				ResultDisplayChanged?.Invoke(this, new EventArgs());
			}
		}

		public TokenEditorViewModel DragDropFileNameTokenEditorViewModel
		{
			get
			{
				// Created lazily in file-name mode on first access, which happens in the
				// constructor through the DragDropFileName setter.
				return dragDropFileNameTokenEditorViewModel ?? (dragDropFileNameTokenEditorViewModel =
						new TokenEditorViewModel(TokenEditorModes.FILE_NAME));
			}
		}

		public bool IncludeMaterialElementsWithoutResult
		{
			get
			{
				return ResultDisplaySpecial.HasFlag(ResultDisplaySpecials.SHOW_MATERIAL_ELEMENTS_NO_RESULT);
			}

			set
			{
				if (value)
				{
					ResultDisplaySpecial |= ResultDisplaySpecials.SHOW_MATERIAL_ELEMENTS_NO_RESULT;
				}
				else
				{
					ResultDisplaySpecial &= ~ResultDisplaySpecials.SHOW_MATERIAL_ELEMENTS_NO_RESULT;
				}
				RaisePropertyChanged("IncludeMaterialElementsWithoutResult");
				ResultDisplayChanged?.Invoke(this, new EventArgs());
			}
		}

		public string SMTPServer
		{
			get
			{
				// Until SmtpInfoReceived supplies smtpInfo, the SMTP getters fall back to an empty
				// string, 0 or false.
				return smtpInfo?.Server ?? string.Empty;
			}

			set
			{
				@set(() => smtpInfo.Server = value, "SMTPServer"); // _no_ SmartTokens here
			}
		}

		public string SMTPSenderName
		{
			get
			{
				return smtpInfo?.SenderName ?? string.Empty;
			}

			set
			{
				@set(() => smtpInfo.SenderName = value, "SMTPSenderName"); // _no_ SmartTokens here
			}
		}

		public string SMTPSenderMail
		{
			get
			{
				return smtpInfo?.SenderMail ?? string.Empty;
			}

			set
			{
				@set(() => smtpInfo.SenderMail = value, "SMTPSenderMail"); // _no_ SmartTokens here
			}
		}

		public int SMTPPort
		{
			get
			{
				return smtpInfo?.Port ?? default(int);
			}

			set
			{
				@set(() => smtpInfo.Port = value, "SMTPPort"); // _no_ SmartTokens here
			}
		}

		public string SMTPUserName
		{
			get
			{
				return smtpInfo?.UserName ?? string.Empty;
			}

			set
			{
				@set(() => smtpInfo.UserName = value, "SMTPUserName"); // _no_ SmartTokens here
			}
		}

		public SecureString SMTPSecurePassword
		{
			// The getter is protected, so bindings can write the password but cannot read it back.
			// The setter ignores writes while no SMTP info has been received.
			protected get
			{
				return smtpInfo?.SecurePassword;
			}

			set
			{
				if (smtpInfo != null)
				{
					@set(() => smtpInfo.SecurePassword = value, "SMTPSecurePassword"); // _no_ SmartTokens here
				}
			}
		}

		public bool SMTPIsSslAvailable
		{
			get
			{
				return smtpInfo?.IsSslAvailable ?? default(bool);
			}

			set
			{
				@set(() => smtpInfo.IsSslAvailable = value, "SMTPIsSslAvailable"); // _no_ SmartTokens here
			}
		}

		public bool SMTPUsesCredentials
		{
			get
			{
				return smtpInfo?.UsesCredentials ?? default(bool);
			}

			set
			{
				@set(() => smtpInfo.UsesCredentials = value, "SMTPUsesCredentials"); // _no_ SmartTokens here
			}
		}

		public string TestMailRecipiant
		{
			get
			{
				return testMailRecipiant;
			}

			set
			{
				Set(ref testMailRecipiant, value);

				// Re-queries the command so the send button enables as soon as the address matches
				// the mail pattern.
				SendTestMailCommand?.RaiseCanExecuteChanged();
			}
		}

		public bool HasProfessionalLicenseInverse
		{
			get
			{
				// Negated for bindings that need true when there is no professional license.
				// licenseUpdated raises its change notification.
				return !LicensingHelper.HasProfessionalLicense;
			}
		}

		public bool IsUsingRemoteService
		{
			get
			{
				return mainViewModel.IsUsingRemoteService;
			}
		}

		/// <summary>
		/// Is ability for remote connections through opening a port active,
		/// except of local host connections.
		/// </summary>
		public bool IsRemoteServer
		{
			get
			{
				return mainViewModel.IsRemoteServer; // _no_ SmartTokens here
			}

			set
			{
				@set(() => mainViewModel.IsRemoteServer = value, "IsRemoteServer"); // _no_ SmartTokens here
				// Writing mainViewModel.IsRemoteServer may make it differ from
				// isRemoteServerActive, which changes whether the apply command can run.
				ApplyRemoteCommand?.RaiseCanExecuteChanged();
			}
		}

		public int RemoteServerPort
		{
			get
			{
				return remoteServerPort;
			}

			set
			{
				Set(ref remoteServerPort, value);

				ApplyRemoteCommand?.RaiseCanExecuteChanged();
				// The firewall state depends on the port number, so the IsPortOpen binding is
				// refreshed as well.
				checkRaisePropertyChanged("IsPortOpen");
			}
		}

		public bool KeepServiceRunning
		{
			get
			{
				return userSettings.KeepServiceRunning;
			}

			set
			{
				// Turning this off while the service starts on boot first tries to switch startup
				// to manual. If that fails and startup is still Automatic, the setter returns and
				// KeepServiceRunning is left unchanged.
				if (!value && StartServiceOnBoot)
				{
					// if StartServiceOnBoot, Keep has to be true

					StartServiceOnBoot = false;
					if (StartServiceOnBoot)
						return;
				}

				@set(() => serviceController.KeepServiceRunning = value, "KeepServiceRunning");  // _no_ SmartTokens here
			}
		}

		public bool StartServiceOnBoot
		{
			get
			{
				return serviceController.GetStartupMode() == ServiceStartMode.Automatic;
			}

			set
			{
				// The current mode is read from the controller each time. Asking for the mode
				// already in effect does nothing and shows no message.
				bool curValue = serviceController.GetStartupMode() == ServiceStartMode.Automatic;
				if (value == curValue)
				{
					// nothing to do here
					return;
				}

				bool result;
				if (value)
				{
					result = serviceController.SetStartupMode(ServiceStartMode.Automatic);
				}
				else
				{
					result = serviceController.SetStartupMode(ServiceStartMode.Manual);
				}

				// On success only the notification is raised. On failure a localized message is
				// shown with an "ok" option and null as the second option.
				if (result)
				{
					checkRaisePropertyChanged("StartServiceOnBoot");
				}
				else
				{
					if (!result)
					{
						handleInput.GetInput(
							LocalizedResources.GetStringResource("startServiceOnBoot"),
							LocalizedResources.GetStringResource("couldNotSetServiceStartOnBoot"),
							LocalizedResources.GetStringResource("ok"), null);
					}
				}
			}
		}

		public ImageSource ShieldIcon
		{
			get
			{
				return Lanrilio.Windows.Helpers.GetUacShield();
			}
		}

		public bool IsProgramInfoShowing
		{
			get
			{
				return isProgramInfoShowing;
			}

			set
			{
				Set(ref isProgramInfoShowing, value);
			}
		}

		public bool IsLicenseInfoShowing
		{
			get
			{
				return isLicenceInfoShowing;
			}

			set
			{
				Set(ref isLicenceInfoShowing, value);
			}
		}

		public bool ServiceLogRequested
		{
			get
			{
				return serviceLogRequested;
			}

			set
			{
				Set(ref serviceLogRequested, value);
			}
		}

		/// <summary>
		/// Mirror of the service's manual connection list. It is replaced wholesale when the
		/// service sends the list, and add and delete send the whole array back.
		/// </summary>
		public ObservableCollection<string> ManualConnections { get; protected set; } = new ObservableCollection<string>();

		public string NewManualConnection
		{
			get
			{
				return newManualConnection;
			}

			set
			{
                Set(ref newManualConnection, value);
				// Both commands depend on the typed text, so both are re-queried.
				AddNewManualConnectionCommand.RaiseCanExecuteChanged();
				DeleteManualConnectionCommand.RaiseCanExecuteChanged();
			}
		}

		public string ProductName
		{
			get
			{
				return App.Title;
			}
		}

		public string ProductAssemblyVersion
		{
			get
			{
				// Version of the executing assembly, as opposed to the full list gathered in
				// AssembliesVersions.
				return Assembly.GetExecutingAssembly().GetName().Version.ToString();
			}
		}

		public ObservableCollection<DescriptedItemViewModel> AssembliesVersions
		{
			get;
		}

        public bool IsAssembliesVersionsInitialized
        {
            get; protected set;
        }

        #endregion Public Properties

        #region Protected Properties
        protected bool isPortOrRemoteAccessChanged()
		{
			// Compares the edited values with those last applied. applyRemoteSettings and
			// OnServiceConnected bring them back into line.
			return remoteServerPort != mainViewModel.RemoteServerPort
				|| isRemoteServerActive != mainViewModel.IsRemoteServer;
		}

		public bool IsPortOpen
		{
			get
			{
				// Returns the cached isPortOpen and asks the controller for the firewall state
				// through the dispatcher. On the UI thread the check runs before the return; from
				// another thread the fresh value lands later and the old one is returned now.
				DispatcherHelper.CheckBeginInvokeOnUI(
					  () => isPortOpen = serviceController.IsFirewallPortOpen(remoteServerPort));
				return isPortOpen;
			}

			set
			{
				// The assigned value is not used: the port is toggled based on the cached
				// isPortOpen.
				openOrClosePort();
			}
		}
		#endregion Protected Properties

		#region Protected Methods

		protected void openLogsDirectory()
		{
			try
			{
				// Uses the raw text of the NLog "basedir" variable plus a trailing separator and
				// opens it through the shell. Failures are only logged, not shown to the user.
				Process.Start(string.Format("{0}{1}", LogManager.Configuration.Variables["basedir"].OriginalText, System.IO.Path.DirectorySeparatorChar));
			}
			catch (Exception ex)
			{
				logger.Error(ex, "could not open log folder");
			}
		}

		public void OnServiceConnected()
		{
			// Each request stores a fresh Guid before sending, and the answers arrive
			// asynchronously through the event handlers.
			manualConnectionsRequestOperationId = Guid.NewGuid();
			serviceCommunicator.RequestManualConnections(manualConnectionsRequestOperationId);

			smtpRequestOperationId = Guid.NewGuid();
			serviceCommunicator.RequestSmtpInfo(smtpRequestOperationId);

			detailedLoggingRequestOperationId = Guid.NewGuid();
			serviceCommunicator.RequestDetailedLogging(detailedLoggingRequestOperationId);

			wifiSyncActiveRequestOperationId = Guid.NewGuid();
			serviceCommunicator.RequestWiFiSyncActive(wifiSyncActiveRequestOperationId);

			// Seeding the edit value from the main view model means ApplyRemoteCommand starts
			// disabled unless the remote flag already differs.
			remoteServerPort = mainViewModel.RemoteServerPort;

			checkRaisePropertyChanged("IsServiceConnected");
		}

		protected void requestServiceLogDownload()
		{
			if (serviceCommunicator?.ServiceConnectionStatus == ServiceConnectionStatus.CONNECTED)
			{
				// The busy flag stays set until storeServiceLog clears it in its finally block,
				// whether saving succeeds or fails. When not connected, nothing is requested and
				// the flag is not touched.
				ServiceLogRequested = true;

				serviceLogRequestOperationId = Guid.NewGuid();
				serviceCommunicator.RequestServiceLog(serviceLogRequestOperationId);
			}
		}

		protected void storeServiceLog(byte[] data)
		{
			try
			{
				// We can't write to archived user folders, so we use the desktop folder, which should be writable.
				String logName = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "service");
				// Appends underscores until the name is free. For example, if service.log and
				// service_.log both exist, the file becomes service__.log. CreateNew throws if the
				// file appears between the check and the open; that exception is caught and logged
				// below.
				while (System.IO.File.Exists(logName + ".log"))
				{
					logName += "_";
				}
				logName += ".log";

				using (System.IO.FileStream fileStream = new System.IO.FileStream(logName, System.IO.FileMode.CreateNew,
					System.IO.FileAccess.Write))
				{
					fileStream.Write(data, 0, data.Length);
				}
			}
			catch (Exception ex)
			{
				logger.Error(ex, "Could not store service log.");
			}
			finally
			{
				// This runs on the thread that delivered ServiceLogReceived, so the bound flag is
				// reset through the UI dispatcher.
				DispatcherHelper.CheckBeginInvokeOnUI(() => { ServiceLogRequested = false; });
			}
		}

		protected void applySMTP()
		{
			if (serviceCommunicator?.ServiceConnectionStatus == ServiceConnectionStatus.CONNECTED)
			{
				smtpRequestOperationId = Guid.NewGuid();
				// Sends the whole smtpInfo object, including any edits bound into it since it was
				// received.
				serviceCommunicator.SetSmtpInfo(smtpInfo, smtpRequestOperationId);
			}
		}

		protected void openOrClosePort()
		{
			bool result;
			// The firewall call pairs a port to remove with a port to add, 0 standing for none.
			// Open means close (port, 0). Closed with an unchanged port means open (0, port).
			// Closed with a changed port, for example oldPort 8080 and new 8081, means (8080,
			// 8081).
			if (isPortOpen)
			{
				logger.Trace(string.Format("Closing Port '{0}'.", remoteServerPort));
				result = serviceController.SetFirewallPort(remoteServerPort, 0);
			}
			else
			{
				if (remoteServerPort == oldPort)
				{
					logger.Trace(string.Format("Opening Port '{0}'.", remoteServerPort));
					result = serviceController.SetFirewallPort(0, remoteServerPort);
				}
				else
				{
					logger.Trace(string.Format("Changing Port from '{0}' to '{1}'.", oldPort, remoteServerPort));
					result = serviceController.SetFirewallPort(oldPort, remoteServerPort);
				}
			}

			if (result)
			{
				// Only a successful change moves the baseline, so the next call after a failure
				// retries from the same old port.
				oldPort = remoteServerPort;
			}
			else
			{
				// The message is chosen by re-reading IsPortOpen, which queries the firewall again
				// rather than trusting the cached value.
				if (IsPortOpen)
				{
					handleInput.GetInput(
						LocalizedResources.GetStringResource("PortNotOpenTitle"),
						LocalizedResources.GetStringResource("CouldNotClosePortMessage", RemoteServerPort.ToString()),
						LocalizedResources.GetStringResource("ok"), null);
				}
				else
				{
					handleInput.GetInput(
						LocalizedResources.GetStringResource("PortNotOpenTitle"),
						LocalizedResources.GetStringResource("CouldNotOpenPortMessage", RemoteServerPort.ToString()),
						LocalizedResources.GetStringResource("ok"), null);
				}
			}

			checkRaisePropertyChanged("IsPortOpen");
		}

		protected void applyRemoteSettings()
		{
			// no access to UI elements here, therefore _no_ SmartTokens here
			@set(() => mainViewModel.RemoteServerPort = remoteServerPort, "RemoteServerPort");

			// no access to UI elements here, therefore _no_ SmartTokens here
			@set(() => isRemoteServerActive = mainViewModel.IsRemoteServer, "IsRemoteServer");

			// The port and remote flag are committed before the user is asked. "reload" sends the
			// settings with true and waits for the reconnect; "cancel" still sends them, but with
			// false.
			handleInput.GetInput(
				LocalizedResources.GetStringResource("restartRequired"),
				LocalizedResources.GetStringResource("availableAfterRestart"),
				LocalizedResources.GetStringResource("reload"),
				LocalizedResources.GetStringResource("cancel"),
				() =>
				{
					serviceCommunicator.ApplyRemoteSettings(Guid.NewGuid(),
						true, isRemoteServerActive, remoteServerPort);
					// reconnect
					mainModel.WaitForReconnect();
				},
				() =>
				{
					serviceCommunicator.ApplyRemoteSettings(Guid.NewGuid(),
						false, isRemoteServerActive, remoteServerPort);
				});
		}

		protected void sendTestMail()
		{
			// The guard is repeated because Execute can be invoked without a prior CanExecute
			// check.
			if (!canSendTestMail())
				return;
			if (serviceCommunicator?.ServiceConnectionStatus != ServiceConnectionStatus.CONNECTED)
				return;

			// The flag disables the command until serviceCommunicator_OperationResultReceived sees
			// this operation id.
			waitingForTestMailResult = true;

			sendTestMailOperationId = Guid.NewGuid();
			serviceCommunicator.SendTestMail(testMailRecipiant, sendTestMailOperationId);

			SendTestMailCommand?.RaiseCanExecuteChanged();
		}

		protected bool canSendTestMail()
		{
			if (waitingForTestMailResult)
				return false;
			if (string.IsNullOrEmpty(testMailRecipiant))
				return false;
			return testMailRecipiant.FindAll(@"^[^@\s]+@[^@\s]+\.[^@\s]+$").Any();
		}

		protected void localizedResources_LanguageChanged(object sender, LanguageChangedEventArgs e)
		{
			RaisePropertyChanged("LocalizedResources");
		}

		protected void addNewManualConnection()
		{
			// The entry is added locally first and then the full list is sent. Clearing
			// NewManualConnection through its setter re-queries both commands as well.
			ManualConnections.Add(newManualConnection);
			serviceCommunicator.UpdateManualConnections(ManualConnections.ToArray(), Guid.NewGuid());

			NewManualConnection = string.Empty;

			AddNewManualConnectionCommand.RaiseCanExecuteChanged();
			DeleteManualConnectionCommand.RaiseCanExecuteChanged();
		}

		protected bool canAddNewManualConnection()
		{
			// Empty input and exact duplicates are refused. Contains uses ordinal string equality,
			// so "Host" and "host" count as different entries.
			return (serviceCommunicator.ServiceConnectionStatus == ServiceConnectionStatus.CONNECTED)
				&& NewManualConnection.Any()
				&& !ManualConnections.Contains(NewManualConnection);
		}

		protected void deleteManualConnection(string manualConnection)
		{
			ManualConnections.Remove(manualConnection);
			serviceCommunicator.UpdateManualConnections(ManualConnections.ToArray(), Guid.NewGuid());

			AddNewManualConnectionCommand.RaiseCanExecuteChanged();
			DeleteManualConnectionCommand.RaiseCanExecuteChanged();
		}

		protected bool canDeleteManualConnection(string manualConnection)
		{
			// A connection can be deleted only while connected and only if it is still in the
			// list.
			return (serviceCommunicator.ServiceConnectionStatus == ServiceConnectionStatus.CONNECTED)
				&& ManualConnections.Contains(manualConnection);
		}


		protected void initAssembliesVersions()
		{
			// gathered assemblies
			Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
			foreach (Assembly assem in assemblies)
			{
				AssemblyName assemName = assem.GetName();
				string name = assemName.Name;
				string version = assemName.Version.ToString();
				// Renders the public key token as lower-case hex pairs, so bytes 0xB7 0x7A become
				// "b77a".
				string publicKeyToken = new string(assemName.GetPublicKeyToken()
					.SelectMany(b => b.ToString("x2")).ToArray());

				// Unsigned assemblies have an empty token, so only the version is shown for them.
				DescriptedItemViewModel descriptedItemViewModel 
					= new DescriptedItemViewModel(name, string.IsNullOrEmpty(publicKeyToken)
						? version : version + ", " + publicKeyToken);
				DispatcherHelper.CheckBeginInvokeOnUI(() => AssembliesVersions.Add(descriptedItemViewModel));
			}

            // The flag is set after the loop has queued every Add. The command re-query is queued
            // behind them on the dispatcher.
            IsAssembliesVersionsInitialized = true;
            DispatcherHelper.CheckBeginInvokeOnUI(() => CopyAssembliesInfoCommand.RaiseCanExecuteChanged());
        }

        protected void copyAssembliesInfo()
        {
            // sorted simply put together
            string copyString = string.Join(Environment.NewLine, 
                AssembliesVersions.OrderBy(descriptedItemViewModel => descriptedItemViewModel.Description)
                .Select(descriptedItemViewModel => descriptedItemViewModel.Description + ": " + descriptedItemViewModel.Value).ToArray());

            if (copyString != null)
                Clipboard.SetText(copyString);
            else
                Clipboard.Clear();
        }

        #endregion Protected Methods

        #region Protected Event handlers

        protected void serviceCommunicator_DetailedLoggingChanged(object sender, BooleanOperationEventArgs e)
		{
			// trying to avoid different threads
			DispatcherHelper.CheckBeginInvokeOnUI(() =>
			{
				settingDetailedLoggingFromService = true;
				IsDetailedLogging = e.Value;
				settingDetailedLoggingFromService = false;
			});
		}

		protected void serviceCommunicator_WifiSyncActiveChanged(object sender, BooleanOperationEventArgs e)
		{
			// trying to avoid different threads
			DispatcherHelper.CheckBeginInvokeOnUI(() =>
			{
				settingWifiActiveFromService = true;
				IsWiFiActive = e.Value;
				settingWifiActiveFromService = false;
			});
		}

		protected void serviceCommunicator_ManualConnectionsReceived(object sender, ManualConnectionsEventArgs e)
		{
			// trying to avoid different threads
			DispatcherHelper.CheckBeginInvokeOnUI(() =>
			{
				// The service's list replaces the local one entirely, and both commands are
				// re-evaluated against the new contents.
				ManualConnections.Clear();
				foreach (string connection in e.Connections)
				{
					ManualConnections.Add(connection);
				}
				AddNewManualConnectionCommand.RaiseCanExecuteChanged();
				DeleteManualConnectionCommand.RaiseCanExecuteChanged();
			});
		}

		private void serviceCommunicator_SmtpInfoReceived(object sender, SmtpInfoEventArgs e)
		{
			// trying to avoid different threads
			DispatcherHelper.CheckBeginInvokeOnUI(() =>
			{
				// Replaces the reference wholesale. Later edits write into this object, and
				// applySMTP sends it back.
				smtpInfo = e.SMTPInfo;
				RaisePropertyChanged("SMTPServer");
				RaisePropertyChanged("SMTPSenderName");
				RaisePropertyChanged("SMTPSenderMail");
				RaisePropertyChanged("SMTPPort");
				RaisePropertyChanged("SMTPUserName");
				RaisePropertyChanged("SMTPSecurePassword");
				RaisePropertyChanged("SMTPIsSslAvailable");
				RaisePropertyChanged("SMTPUsesCredentials");
			});
		}

		private void serviceCommunicator_ServiceLogReceived(object sender, ByteDataEventArgs e)
		{
			// Only the reply to the latest request is saved. Clearing the id makes any repeated
			// delivery of the same reply be ignored. The file is written on the delivering thread,
			// off the UI.
			if (e.OperationId == serviceLogRequestOperationId)
			{
				serviceLogRequestOperationId = Guid.Empty;

				storeServiceLog(e.Data);
			}
		}

		private void serviceCommunicator_OperationResultReceived(object sender, NullableBooleanOperationEventArgs e)
		{
			if (e.OperationId == sendTestMailOperationId)
			{
				// any result means "not waiting for testmail result any more"
				waitingForTestMailResult = false;

				// trying to avoid different threads
				DispatcherHelper.CheckBeginInvokeOnUI(() =>
				{
					SendTestMailCommand?.RaiseCanExecuteChanged();
				});
			}
		}

		private void serviceCommunicator_UnregisterConsumerReceived(object sender, BooleanOperationEventArgs e)
		{
			// set ui value silently
			isRemoteServerActive = e.Value;
			mainViewModel.IsRemoteServer = e.Value;
			logger.Trace(string.Format("Remote Server is Active = {0}", e.Value));
		}

		private void serviceCommunicator_RemoteSettingsReceived(object sender, RemoteSettingsEventArgs e)
		{
			// The port reported by the service becomes both the edit value and the firewall
			// baseline, without a change notification.
			remoteServerPort = e.RemoteServerPort;
			oldPort = e.RemoteServerPort;
		}

		protected void licenseUpdated(object sender, EventArgs e)
		{
			RaisePropertyChanged("HasProfessionalLicenseInverse");
		}

		private void tokenEditorViewModel_TokenTextChanged(object sender, TextChangedEventArgs e)
		{
			// Returns when the text change was pushed in by the DragDropFileName setter itself.
			if (dragDropFileNameChangeHandled)
				return; // traffic light

			DragDropFileName = e.NewValue;
		}


		#endregion Protected Event handlers

		#region Static Fields
		private static Logger logger = LogManager.GetCurrentClassLogger();
		#endregion Static Fields
	}
}
