/*
 * Turns the model's readings and selection into card view models for a WPF view, and keeps status
 * properties for the service connection, device sync, progress and license expiry. Changes to
 * mainModel.Readings are mirrored one item at a time into LoadedReadingsCardViewModels.
 * mainModel.SelectedReadings and SelectedReadingsCardViewModels are kept in step in both
 * directions, and the updateSelectedFromUser and updateSelectedFromSystem flags stop each side
 * echoing a change back to the other. Connection changes end in updateConnectionStatus, which
 * requests readings progressively and clears the cards under currentReadingsLock. That same lock
 * is registered with WPF binding, so the view takes it while it reads the card list.
 */
using Lanrilio.EventProviders;
using Lanrilio.Extentions;
using Lanrilio.Localization;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using MvvmDialogs;
using MvvmDialogs.FrameworkDialogs.OpenFile;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.Common.Licensing;
using Lanrilio.Elemental.Cobra.WindowsFrontend.Extentions;
using Lanrilio.Elemental.Cobra.WindowsFrontend.Model;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModelInterfaces;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
	/// <summary>
	/// OnServiceConnected is the member supplied for IHandleServiceConnected, and Dispose cancels
	/// the progressive loading token source.
	/// </summary>
	public class MainViewModel : LocalServiceViewModelBase, IDisposable, IHandleServiceConnected
	{
		/// <summary>
		/// Days before the license expiration date from which the warning shows.
		/// checkLicenseEndWarningShowing returns true once today plus this many days reaches the
		/// expiration date.
		/// </summary>
		public const int LICENSE_END_WARNING_DAYS = 60;

		private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Extensions offered by OpenImageFile, which joins them into a filter pattern such as
		/// "*.BMP; *.JPG; ..." separated by "; ".
		/// </summary>
		protected readonly string[] IMAGE_TYPES = new string[] { "BMP", "JPG", "GIF", "PNG", "JPEG", "JPE" };

		protected readonly IFiltersModel filtersModel;

		/// <summary>
		/// Holds one card per entry of mainModel.Readings, in the same order, because
		/// readings_CollectionChanged inserts at the model's index. updateConnectionStatus clears
		/// it under currentReadingsLock.
		/// </summary>
		protected ObservableCollection<ReadingCardViewModel> loadedReadingCardViewModels;
		/// <summary>
		/// Mirrors mainModel.SelectedReadings. Cards added from the model reuse the loaded card for
		/// the same reading when one exists, so both lists share its IsSelected state.
		/// </summary>
		protected ObservableCollection<ReadingCardViewModel> selectedReadingsCardViewModels;
		protected ReadingDetailsViewModel readingDetailsViewModel;
		protected RelayCommand acknowledgeLicenseEndWarningCommand;
		protected readonly IUserSettings userSettings;
		protected readonly IDialogService dialogService;
		protected readonly IServiceController serviceController;

		/// <summary>
		/// Synchronozation object, used when <see cref="loadedReadingCardViewModels"/> is modified or enumerated.
		/// </summary>
		protected readonly object currentReadingsLock;
		/// <summary>
		/// Marked volatile, so a read on any thread sees the latest write without taking a lock.
		/// </summary>
		protected volatile ReadingsReceivingStatus readingsReceivingStatus;

		/// <summary>
		/// Last compound status reported by devicesModel. After construction it is written only
		/// inside a dispatcher callback, and it drives ShowSyncStatusIcon and SyncStatusIcon.
		/// </summary>
		protected SynchronisationStatus compoundSynchronisationStatus;
		protected ResultDisplayOrders resultDisplayOrder;
		protected ResultDisplaySpecials resultDisplaySpecial;

		protected Task progressiveReadingLoadingTask;
		protected CancellationTokenSource progressiveReadingLoadingCancellationTokenSource;
		/// <summary>
		/// Guid returned by serviceCommunicator.RequestReadingsProgressive for the request made in
		/// updateConnectionStatus.
		/// </summary>
		protected Guid progressiveReadingLoadingId;

		protected bool connected;
		protected bool isRemoteServer;
		protected bool isSynchronisationStatusVisible;
		protected bool currentStatusProgressDisplayed;
		protected bool hasNotBeenConnected;
		/// <summary>
		/// Set while selectedReadingsCardViewModels_CollectionChanged writes to the model, so
		/// selectedReadings_CollectionChanged ignores the echo of that write.
		/// </summary>
		protected bool updateSelectedFromUser;
		/// <summary>
		/// Set while selectedReadings_CollectionChanged changes the card list, so the card handler
		/// updates IsSelected but does not write back to the model.
		/// </summary>
		protected bool updateSelectedFromSystem;
		protected bool isNdtRunning;
		protected bool shuttingDown;
		protected int remoteServerPort;

		protected double currentStatusProgressMinimum;
		/// <summary>
		/// Starts at 1, so the progress range is non-empty until
		/// model_ReadingsReceivingStatusChanged sets the real reading count.
		/// </summary>
		protected double currentStatusProgressMaximum = 1;
		protected double currentStatusProgressValue;
		protected string currentStatusProgressMessage = string.Empty;

		public MainViewModel(IUserSettings userSettings, ReadingDetailsViewModel readingDetailsViewModel, IDialogService dialogService,
			IServiceController serviceController, IDevicesModel devicesModel, IFiltersModel filtersModel)
		{
			this.userSettings = userSettings;
			this.readingDetailsViewModel = readingDetailsViewModel;
			this.dialogService = dialogService;
			this.serviceController = serviceController;
			this.filtersModel = filtersModel;

			LocalizedResources.AddLanguageChangedHandler(localizedResources_LanguageChanged);

			mainModel.Readings.CollectionChanged += readings_CollectionChanged;
			mainModel.SelectedReadings.CollectionChanged += selectedReadings_CollectionChanged;
			mainModel.ReadingsReceivingStatusChanged += model_ReadingsReceivingStatusChanged;
			mainModel.ExpertModeChanged += model_ExpertModeChanged;

			LicensingHelper.LicenseUpdated += licenseUpdated;

			loadedReadingCardViewModels = new ObservableCollection<ReadingCardViewModel>();
			currentReadingsLock = new object();
			// EnableCollectionSynchronization has to run on the UI thread. After it runs, WPF
			// takes currentReadingsLock whenever it reads the collection, so code changing the
			// list from another thread must hold the same lock. CheckBeginInvokeOnUI runs the
			// action at once on the UI thread and queues it from any other thread.
			DispatcherHelper.CheckBeginInvokeOnUI(() => BindingOperations.EnableCollectionSynchronization(LoadedReadingsCardViewModels, currentReadingsLock));
			// Any change to the card list can change HasNoReadings, so it is raised again on each
			// change.
			LoadedReadingsCardViewModels.CollectionChanged += currentReadings_CollectionChanged;

			selectedReadingsCardViewModels = new ObservableCollection<ReadingCardViewModel>();
			selectedReadingsCardViewModels.CollectionChanged += selectedReadingsCardViewModels_CollectionChanged;

			serviceCommunicator.ConnectionStatusChanged += serviceCommunicator_ConnectionStatusChanged;
			// updateConnectionStatus only requests readings while the status is NO_READINGS, so
			// this starting value allows the first request.
			readingsReceivingStatus = ReadingsReceivingStatus.NO_READINGS;

			progressiveReadingLoadingTask = null;
			progressiveReadingLoadingCancellationTokenSource = null;

			devicesModel.CompoundSynchronisationStatusChanged += devicesModel_CompoundSynchronisationStatusChanged;
			// The event reports only later changes, so the current state is read once here.
			compoundSynchronisationStatus = devicesModel.GetCompoundSynchronzationStatus();

			devicesModel.NdtRunningChanged += devicesModel_NdtRunningChanged;
			isNdtRunning = devicesModel.IsNdtRunning;

			devicesModel.DeviceSynchronisationStatusUpdated += devicesModel_DeviceSynchronisationStatusUpdated;


			// Read straight into the fields, so the property setters do not write the same values
			// back to userSettings.
			resultDisplayOrder = userSettings.ResultDisplayOrder;
			resultDisplaySpecial = userSettings.ResultDisplaySpecial;

			DayChangedNotifier.DayChanged += dayChangedNotifier_DayChanged;

			serviceCommunicator.RemoteSettingsReceived += serviceCommunicator_RemoteSettings;

			checkConnection(false);
		}

		public IDialogService DialogService => dialogService;

		public string MainTitle => App.Title;
		public ObservableCollection<ReadingCardViewModel> LoadedReadingsCardViewModels => loadedReadingCardViewModels;

		public ObservableCollection<ReadingCardViewModel> SelectedReadingsCardViewModels
		{
			get => selectedReadingsCardViewModels;
			// MvvmLight's Set raises PropertyChanged only when the new reference differs from the
			// stored one.
			set => Set(ref selectedReadingsCardViewModels, value);
		}

		public bool IsHelpActive
		{
			get => mainModel.IsHelpActive;
			set
			{
				mainModel.IsHelpActive = value;
				RaisePropertyChanged(() => IsHelpActive);
			}
		}

		public bool Connected
		{
			get => connected;
			protected set => Set(ref connected, value);
		}

		public bool IsUsingRemoteService
		{
			get => mainModel.IsUsingRemoteService;
			set => set(() =>
			{
				mainModel.IsUsingRemoteService = value;
			}, nameof(IsUsingRemoteService));
		}

		public bool IsRemoteServer
		{
			get => isRemoteServer;
			set => Set(ref isRemoteServer, value);
		}

		public int RemoteServerPort
		{
			get => remoteServerPort;
			set => Set(ref remoteServerPort, value);
		}

		/// <summary>
		/// Computed from the status on each read. The status setter and
		/// currentReadings_CollectionChanged raise it again.
		/// </summary>
		public bool HasNoReadings => ReadingsReceivingStatus == ReadingsReceivingStatus.NO_READINGS;

		public bool IsSynchronisationStatusVisible
		{
			get => isSynchronisationStatusVisible;
			set => Set(ref isSynchronisationStatusVisible, value);
		}

		public bool ExpertMode
		{
			get => mainModel.IsExpertMode;
			set
			{
				mainModel.IsExpertMode = value;
				RaisePropertyChanged(() => ExpertMode);
			}
		}

		public ReadingsReceivingStatus ReadingsReceivingStatus
		{
			get => readingsReceivingStatus;
			// Every status change also sets whether the progress bar shows, and raises the
			// computed status properties, because they have no setters of their own.
			protected set
			{
				logger.Trace("Set UserInteractionStatus to '" + value + "'.");
				readingsReceivingStatus = value;

				switch (readingsReceivingStatus)
				{
					// The progress bar shows only while readings are populating. Every other
					// status hides it.
					case ReadingsReceivingStatus.READINGS_POPULATING:
						CurrentStatusProgressDisplayed = true;
						break;
					default:
						CurrentStatusProgressDisplayed = false;
						break;
				}

				RaisePropertyChanged(() => ReadingsReceivingStatus);
				RaisePropertyChanged(() => WaitingForReadings);
				RaisePropertyChanged(() => HasNoReadings);
				RaisePropertyChanged(() => ErrorOnReadingsRequest);
			}
		}

		public bool WaitingForReadings => ReadingsReceivingStatus == ReadingsReceivingStatus.REQUESTED_READINGS;
		public bool ErrorOnReadingsRequest => ReadingsReceivingStatus == ReadingsReceivingStatus.SERVICE_ERROR;

		public ImageSource SyncStatusIcon => getSyncStatusIcon();
		public ImageSource ServiceStatusIcon => getServiceStatusIcon();

		/// <summary>
		/// True for INCOMPLETE or ERROR, or whenever NDT is running. Any other synchronisation
		/// status hides the icon.
		/// </summary>
		public bool ShowSyncStatusIcon => compoundSynchronisationStatus == SynchronisationStatus.INCOMPLETE ||
										  compoundSynchronisationStatus == SynchronisationStatus.ERROR || IsNdtRunning;

		public bool CurrentStatusProgressDisplayed
		{
			get => currentStatusProgressDisplayed;
			set => Set(ref currentStatusProgressDisplayed, value);
		}

		public double CurrentStatusProgressMinimum
		{
			get => currentStatusProgressMinimum;
			set => Set(ref currentStatusProgressMinimum, value);
		}

		public double CurrentStatusProgressMaximum
		{
			get => currentStatusProgressMaximum;
			set => Set(ref currentStatusProgressMaximum, value);
		}

		public double CurrentStatusProgressValue
		{
			get => currentStatusProgressValue;
			set => Set(ref currentStatusProgressValue, value);
		}

		public string CurrentStatusProgressMessage
		{
			get => currentStatusProgressMessage;
			set => Set(ref currentStatusProgressMessage, value);
		}

		public ResultDisplayOrders ResultDisplayOrder
		{
			get => resultDisplayOrder;
			set
			{
				// The value is written to userSettings even when Set finds it unchanged.
				Set(ref resultDisplayOrder, value);
				userSettings.ResultDisplayOrder = resultDisplayOrder;
			}
		}

		public ResultDisplaySpecials ResultDisplaySpecial
		{
			get => resultDisplaySpecial;
			set
			{
				Set(ref resultDisplaySpecial, value);
				userSettings.ResultDisplaySpecial = resultDisplaySpecial;
			}
		}

		/// <summary>
		/// Created on first access and then cached. Running it stamps
		/// LicenseExpirationDateLastShown with the current time, which makes
		/// checkLicenseEndWarningShowing return false for the rest of the day. The raise then hides
		/// the warning.
		/// </summary>
		public RelayCommand AcknowledgeLicenseEndWarningCommand => acknowledgeLicenseEndWarningCommand
			?? (acknowledgeLicenseEndWarningCommand = new RelayCommand(() =>
			{
				userSettings.LicenseExpirationDateLastShown = DateTime.Now;
				RaisePropertyChanged(() => LicenseEndWarningShowing);
			}));

		/// <summary>
		/// Returns the negation of hasNotBeenConnected. OnServiceConnected sets that field to true,
		/// so this property reads true until the first connection and false after it.
		/// </summary>
		public bool HasNotBeenConnected => !hasNotBeenConnected;

		public bool IsNdtRunning
		{
			get => isNdtRunning;
			set
			{
				// SyncStatusIcon and ShowSyncStatusIcon are both computed from IsNdtRunning, so
				// they are raised after every set.
				Set(ref isNdtRunning, value);
				RaisePropertyChanged(() => SyncStatusIcon);
				RaisePropertyChanged(() => ShowSyncStatusIcon);
			}
		}

		/// <summary>
		/// Shows a file dialog limited to IMAGE_TYPES and calls action once for each chosen file,
		/// in the order returned. The result is true when the dialog returns true and at least one
		/// file was chosen. A null action still gives true.
		/// </summary>
		public bool OpenImageFile(Action<string> action, bool allowMultiSelect = false)
		{
			OpenFileDialogSettings dialogSettings = new OpenFileDialogSettings
			{
				Multiselect = allowMultiSelect,
				Filter = LocalizedResources.GetStringResource("images") + " | " + IMAGE_TYPES.Select(tname => "*." + tname).ConcatAsString("; "),
				CheckFileExists = true,
			};
			bool? result = dialogService.ShowOpenFileDialog(this, dialogSettings);
			// The dialog result is a bool?, so comparing with true treats both false (cancelled)
			// and null as no selection.
			if (result == true && dialogSettings.FileNames.Length > 0)
			{
				foreach (string fileName in dialogSettings.FileNames)
					action?.Invoke(fileName);
				return true;
			}
			return false;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Marks the first connection, then asks for remote settings under a new Guid.
		/// serviceCommunicator_RemoteSettings, subscribed to RemoteSettingsReceived, is where such
		/// settings are applied.
		/// </summary>
		public void OnServiceConnected()
		{
			set(() => hasNotBeenConnected = true, nameof(HasNotBeenConnected));
			serviceCommunicator.RequestRemoteSettings(Guid.NewGuid());
		}

		public void AddImagesFromDrop(string[] fileNames, Reading reading)
		{
			// Returns for both null and empty input. Null gives null != false, which is true.
			// Empty gives None() == true, so the test is also true.
			if (fileNames?.None() != false)
				return;
			// Reversal puts the last dropped name first. A drop of [a, b, c] becomes [c, b, a], so
			// a professional license adds c, b, a in that order, and every other path uses c.
			Array.Reverse(fileNames);
			// With a professional license every file is appended and existing user images are
			// kept. Each path locks the reading before calling mainModel.UpdateReading.
			if (LicensingHelper.HasProfessionalLicense)
			{
				foreach (string fileName in fileNames)
					reading.AddUserImageFromFile(fileName);
				SetReadingAsLocked(reading);
				mainModel.UpdateReading(reading);
				return;
			}
			// Without a professional license and with no user image yet, the single image is added
			// without asking.
			if (reading.AdditionalData.None(additionalEntry => additionalEntry.Id == AdditionalDataEntryId.USER_IMAGE))
			{
				reading.AddUserImageFromFile(fileNames.First());
				SetReadingAsLocked(reading);
				mainModel.UpdateReading(reading);
				return;
			}
			string title, question;
			// The plural wording is chosen when the reading already holds more than one user
			// image.
			if (reading.AdditionalData.Count(additionalEntry => additionalEntry.Id == AdditionalDataEntryId.USER_IMAGE) > 1)
			{
				title = LocalizedResources.GetStringResource("askReplaceImagesTitle");
				question = LocalizedResources.GetStringResource("askReplaceImagesQuestion");
			}
			else
			{
				title = LocalizedResources.GetStringResource("askReplaceImageTitle");
				question = LocalizedResources.GetStringResource("askReplaceImageQuestion");
			}
			App.GetServiceInstance<IHandleInput>().GetInput(title, question, LocalizedResources.GetStringResource("yes"), LocalizedResources.GetStringResource("no"), () =>
			{
				// ToArray takes a snapshot, so removing entries does not change the collection
				// while it is being enumerated. Entries are removed from the highest Index down.
				// The new image is then added and the reading locked and updated, as on the other
				// paths.
				foreach(AdditionalDataEntry additionalDataEntry in reading.AdditionalData.Where(additionalEntry => additionalEntry.Id == AdditionalDataEntryId.USER_IMAGE).OrderByDescending(additionalEntry => additionalEntry.Index).ToArray())
					reading.AdditionalData.Remove(additionalDataEntry);
				reading.AddUserImageFromFile(fileNames.First());
				SetReadingAsLocked(reading);
				mainModel.UpdateReading(reading);
			});
		}

		/// <summary>
		/// Follows the same licensing rule as AddImagesFromDrop. A professional license accepts any
		/// non-empty set of existing image files; any other license accepts exactly one. For
		/// example, two valid images without a professional license give false.
		/// </summary>
		public bool CanAddImagesFromDrop(string[] fileNames)
		{
			if (LicensingHelper.HasProfessionalLicense)
				return fileNames != null && fileNames.Any() && fileNames.All(fileName => fileName.IsExistingImageFile());
			else
				return fileNames != null && fileNames.Length == 1 && fileNames.First().IsExistingImageFile();
		}

		/// <summary>
		/// The loaded list may hold no card for the reading, in which case only
		/// readingDetailsViewModel is told. That call is made in every case.
		/// </summary>
		public void SetReadingAsLocked(Reading readingToLock)
		{
			ReadingCardViewModel lockedCardViewModel = LoadedReadingsCardViewModels.FirstOrDefault(cardViewModel => cardViewModel.Reading == readingToLock);
			if (lockedCardViewModel != null)
				lockedCardViewModel.IsLockedAndWaitingForUpdate = true;
			readingDetailsViewModel.SetReadingAsLocked(readingToLock);
		}

		public bool LicenseEndWarningShowing => checkLicenseEndWarningShowing();
		public string LicenseEndWarning => getLicenseEndWarning();

		/// <summary>
		/// Raises the properties that show localized text, so their bindings read them again in the
		/// new language.
		/// </summary>
		protected void localizedResources_LanguageChanged(object sender, LanguageChangedEventArgs e)
		{
			RaisePropertyChanged(() => LoadedReadingsCardViewModels);
			RaisePropertyChanged(() => LicenseEndWarning);
		}

		/// <summary>
		/// Only the first item of OldItems or NewItems is used, so each event is handled as a
		/// one-item change.
		/// </summary>
		protected void readings_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			Reading oldReading = (e.OldItems?.Count > 0) ? e.OldItems[0] as Reading : null;
			Reading newReading = (e.NewItems?.Count > 0) ? e.NewItems[0] as Reading : null;
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					// Inserts at the model's index, so the cards keep the same order as
					// mainModel.Readings.
					LoadedReadingsCardViewModels.Insert(e.NewStartingIndex, new ReadingCardViewModel(newReading));
					// Each added reading moves the shown progress on by one until it reaches the
					// maximum. With a maximum of 5, the third add gives the value 3 and a message
					// built from "3" and "5".
					if (currentStatusProgressDisplayed && currentStatusProgressValue < currentStatusProgressMaximum)
					{
						CurrentStatusProgressValue += 1;
						CurrentStatusProgressMessage = LocalizedResources.GetStringResource("loadingReadingsWithNumbers", CurrentStatusProgressValue.ToString(), CurrentStatusProgressMaximum.ToString());
					}
					break;
				case NotifyCollectionChangedAction.Remove:
					ReadingCardViewModel readingViewModelToRemove = LoadedReadingsCardViewModels.FirstOrDefault(viewModel => viewModel.Reading == oldReading);
					LoadedReadingsCardViewModels.Remove(readingViewModelToRemove);
					break;
				case NotifyCollectionChangedAction.Replace:
					ReadingCardViewModel readingViewModelToReplace = LoadedReadingsCardViewModels.FirstOrDefault(viewModel => viewModel.Reading == oldReading);
					// A replace keeps the existing card and gives it the new Reading, so any card
					// state that does not come from the reading stays as it was.
					readingViewModelToReplace.Reading = newReading;
					break;
				case NotifyCollectionChangedAction.Move:
					LoadedReadingsCardViewModels.Move(e.OldStartingIndex, e.NewStartingIndex);
					break;
				case NotifyCollectionChangedAction.Reset:
					LoadedReadingsCardViewModels.Clear();
					break;
			}
		}

		protected void selectedReadings_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Returns when the change came from selectedReadingsCardViewModels_CollectionChanged,
			// so the change is not mirrored back into the card list.
			if (updateSelectedFromUser)
				return;
			Reading oldReading = (e.OldItems?.Count > 0) ? e.OldItems[0] as Reading : null;
			Reading newReading = (e.NewItems?.Count > 0) ? e.NewItems[0] as Reading : null;
			if (oldReading != null)
			{
				if (e.OldItems.Count > 1)
					throw new Exception("More than one old item.");
			}
			if (newReading != null)
			{
				if (e.NewItems.Count > 1)
					throw new Exception("More than one old item.");
			}
			// Stays set while the card list is changed, so the card handler only updates
			// IsSelected.
			updateSelectedFromSystem = true;
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					// Reuses the loaded card for the reading, so selection shows on the card
					// already on screen. A fresh card, already marked selected, is made only when
					// none is loaded.
					ReadingCardViewModel addReadingViewModel = loadedReadingCardViewModels.FirstOrDefault(readingCardViewModel => readingCardViewModel.Reading == newReading);
					if (addReadingViewModel == null)
						addReadingViewModel = new ReadingCardViewModel(newReading) { IsSelected = true };
					SelectedReadingsCardViewModels.Insert(e.NewStartingIndex, addReadingViewModel);
					break;
				case NotifyCollectionChangedAction.Remove:
					ReadingCardViewModel removeReadingViewModel = SelectedReadingsCardViewModels.FirstOrDefault(selectedReadingCardViewModel => selectedReadingCardViewModel.Reading == oldReading);
					removeReadingViewModel.IsSelected = false;
					SelectedReadingsCardViewModels.Remove(removeReadingViewModel);
					break;
				case NotifyCollectionChangedAction.Replace:
					ReadingCardViewModel replaceReadingViewModel = SelectedReadingsCardViewModels.FirstOrDefault(selectedReadingCardViewModel => selectedReadingCardViewModel.Reading == oldReading);
					if (replaceReadingViewModel != null && newReading != null)
						replaceReadingViewModel.Reading = newReading;
					break;
				case NotifyCollectionChangedAction.Reset:
					// A Reset event carries no old items, so every card is unmarked before the
					// list is cleared.
					foreach (ReadingCardViewModel readingCardViewModel in SelectedReadingsCardViewModels)
						readingCardViewModel.IsSelected = false;
					SelectedReadingsCardViewModels.Clear();
					break;
			}

			updateSelectedFromSystem = false;
		}

		protected void selectedReadingsCardViewModels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			ReadingCardViewModel oldReading = (e.OldItems?.Count > 0) ? e.OldItems[0] as ReadingCardViewModel : null;
			ReadingCardViewModel newReading = (e.NewItems?.Count > 0) ? e.NewItems[0] as ReadingCardViewModel : null;
			if (oldReading != null)
			{
				if (e.OldItems.Count > 1)
					throw new Exception("More than one old item.");
			}
			if (newReading != null)
			{
				if (e.NewItems.Count > 1)
					throw new Exception("More than one old item.");
			}

			// IsSelected is updated for every change, including changes made by
			// selectedReadings_CollectionChanged, before the echo guard below.
			if (oldReading != null)
				oldReading.IsSelected = false;
			if (newReading != null)
				newReading.IsSelected = true;

			// When the change came from the model, the model already holds it, so nothing is
			// written back.
			if (updateSelectedFromSystem)
				return;
			updateSelectedFromUser = true;

			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					mainModel.SelectedReadings.Insert(e.NewStartingIndex, newReading.Reading);
					break;
				case NotifyCollectionChangedAction.Remove:
					mainModel.SelectedReadings.Remove(oldReading.Reading);
					break;
				case NotifyCollectionChangedAction.Replace:
					// Replaces by position, using the card list's OldStartingIndex, so the two
					// lists are assumed to share indexes.
					mainModel.SelectedReadings[e.OldStartingIndex] = newReading.Reading;
					break;
				case NotifyCollectionChangedAction.Reset:
					mainModel.SelectedReadings.Clear();
					break;
			}

			updateSelectedFromUser = false;
		}

		protected void licenseUpdated(object sender, LicenseUpdatedEventArgs e)
		{
			// After a license update with status OK, the warning properties are raised so the view
			// reads them again.
			if (e.LicenseUpdateStatus == LicenseUpdateStatus.OK ||
				e.LicenseUpdateStatus == LicenseUpdateStatus.OK)
			{
				RaisePropertyChanged(nameof(LicenseEndWarning));
				RaisePropertyChanged(nameof(LicenseEndWarningShowing));
			}
		}

		protected void model_ReadingsReceivingStatusChanged(object sender, ReadingsReceivingStatusChangedEventArgs e)
		{
			ReadingsReceivingStatus = e.NewStatus;
			// A negative count keeps the current progress values. A count of 0 or more restarts
			// progress at 0 of that count; for example, 12 shows a message built from "0" and
			// "12".
			if (e.NumberOfReadings >= 0)
			{
				CurrentStatusProgressValue = 0;
				CurrentStatusProgressMinimum = 0;
				CurrentStatusProgressMaximum = e.NumberOfReadings;
				CurrentStatusProgressMessage = LocalizedResources.GetStringResource("loadingReadingsWithNumbers", CurrentStatusProgressValue.ToString(), CurrentStatusProgressMaximum.ToString());
			}
		}

		protected void devicesModel_CompoundSynchronisationStatusChanged(object sender, SynchronisationStatusChangedEventArgs e)
		{
			// The field is written and the properties raised inside the dispatcher call, so the
			// bound properties are raised on the UI thread.
			DispatcherHelper.CheckBeginInvokeOnUI(
				() =>
				{
					compoundSynchronisationStatus = e.SynchronisationStatus;
					RaisePropertyChanged(nameof(ShowSyncStatusIcon));
					RaisePropertyChanged(nameof(SyncStatusIcon));
				});
		}

		protected void devicesModel_DeviceSynchronisationStatusUpdated(object sender, DeviceSynchronisationStatusUpdateEventArgs e)
		{
			// Runs only when the update says the device changed. A null argument or null status
			// makes the test false, so nothing happens.
			if (e?.DeviceSynchronisationStatus?.DeivceChanged == true)
			{
				// Loops over a snapshot. Each card's failure is logged and the loop goes on with
				// the remaining cards.
				foreach (ReadingCardViewModel readingCardViewModel in LoadedReadingsCardViewModels.ToArray())
				{
					try
					{
						readingCardViewModel.UpdateReadingOrigin();
					}
					catch (Exception ex)
					{
						logger.Error(ex, "Unable to update device description in reading cards.");
					}
				}
			}
		}

		protected void devicesModel_NdtRunningChanged(object sender, BooleanChangedEventArgs e)
		{
			DispatcherHelper.CheckBeginInvokeOnUI(() => IsNdtRunning = e.Value);
		}

		protected void currentReadings_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			RaisePropertyChanged(() => HasNoReadings);
		}

		protected void serviceCommunicator_ConnectionStatusChanged(object sender, ServiceConnectionStatusChangedEventArgs e)
		{
			// The base handler runs first, then the connection properties and reading requests are
			// updated from the new status.
			base.serviceCommunicator_ConnectionStatusChanged(sender, e);
			updateConnectionStatus();
		}

		protected void serviceCommunicator_RemoteSettings(object sender, RemoteSettingsEventArgs e)
		{
			// IsUsingRemoteService goes through its setter into the model, while the server flag
			// and port are written to their fields directly, without raising PropertyChanged.
			IsUsingRemoteService = e.IsUsingRemoteService;
			isRemoteServer = e.IsRemoteServer;
			remoteServerPort = e.RemoteServerPort;
		}

		protected void dayChangedNotifier_DayChanged(object sender, EventArgs e)
		{
			// Both license properties compare against today's date, so a new day can change them.
			RaisePropertyChanged(() => LicenseEndWarningShowing);
			RaisePropertyChanged(() => LicenseEndWarning);
		}

		protected void model_ExpertModeChanged(object sender, EventArgs e)
		{
			RaisePropertyChanged(() => ExpertMode);
		}

		protected ImageSource getSyncStatusIcon()
		{
			// ERROR, or NDT running, gives the error icon. Every other status, INCOMPLETE
			// included, gives the download icon.
			if (compoundSynchronisationStatus == SynchronisationStatus.ERROR || IsNdtRunning)
				return LocalizedResources.GetResource<ImageSource>("errorImg");
			else
				return LocalizedResources.GetResource<ImageSource>("downloadImg");
		}

		protected ImageSource getServiceStatusIcon()
		{
			switch (serviceCommunicator.ServiceConnectionStatus)
			{
				// CONNECTING gives yellow, CONNECTED gives green, and any other status gives red.
				case ServiceConnectionStatus.CONNECTING:
					return LocalizedResources.GetResource<ImageSource>("serviceYellowImg");
				case ServiceConnectionStatus.CONNECTED:
					return LocalizedResources.GetResource<ImageSource>("serviceGreenImg");
				default:
					return LocalizedResources.GetResource<ImageSource>("serviceRedImg");
			}
		}

		protected void updateConnectionStatus()
		{
			Connected = serviceCommunicator.ServiceConnectionStatus == ServiceConnectionStatus.CONNECTED;
			logger.Trace($"Service connection status is now {serviceCommunicator.ServiceConnectionStatus}");
			RaisePropertyChanged(() => ServiceStatusIcon);
			// When the license has been tampered with, only the connection indicators above are
			// updated and no readings are requested or cleared.
			if (LicensingHelper.HasBeenTampered)
				return;
			// A connection while no readings exist clears the cards, marks the readings as
			// requested and asks for them progressively with the current filter and expert mode.
			// Because the status is then REQUESTED_READINGS, a repeated connected event makes no
			// second request.
			if (Connected && ReadingsReceivingStatus == ReadingsReceivingStatus.NO_READINGS)
			{
				lock (currentReadingsLock)
					LoadedReadingsCardViewModels.Clear();
				ReadingsReceivingStatus = ReadingsReceivingStatus.REQUESTED_READINGS;
				progressiveReadingLoadingId = serviceCommunicator.RequestReadingsProgressive(filtersModel.GetCurrentReadings(mainModel.IsExpertMode));
			}
			else if (!Connected && ReadingsReceivingStatus == ReadingsReceivingStatus.REQUESTED_READINGS)
			{
				lock (currentReadingsLock)
					LoadedReadingsCardViewModels.Clear();
				ReadingsReceivingStatus = ReadingsReceivingStatus.SERVICE_ERROR;
			}
		}

		protected bool checkLicenseEndWarningShowing()
		{
			// No license or no expiration date means no warning. A warning already acknowledged
			// today is also suppressed.
			if (LicensingHelper.License?.Expiration == null)
				return false;
			if (userSettings?.LicenseExpirationDateLastShown.Date.Equals(DateTime.Now.Date) == true)
				return false;
			DateTime licenseEndWarningStart = DateTime.SpecifyKind(DateTime.Now.Date.AddDays(LICENSE_END_WARNING_DAYS), DateTimeKind.Local);
			DateTime licenseEnd = DateTime.SpecifyKind(LicensingHelper.License.Expiration.Value.Date, DateTimeKind.Local);
			// Warns when the expiration date is at most 60 days away, or already past. Expiry in
			// 45 days gives true; expiry in 90 days gives false.
			if (licenseEndWarningStart >= licenseEnd)
				return true;
			return false;
		}

		protected string getLicenseEndWarning()
		{
			if (LicensingHelper.License?.Expiration == null)
				return string.Empty;
			// Whole days between today's date and the expiration date. Expiry today gives 0 and
			// uses the expiration text. Expiry 3 days ago gives -3, which is shown as 3 with the
			// expired text.
			int days = (LicensingHelper.License.Expiration.Value.Date - DateTime.Now.Date).Days;
			if (days >= 0)
				return LocalizedResources.GetStringResource("expirtaionWarning", days.ToString());
			else
				return LocalizedResources.GetStringResource("expiredWarning", (-days).ToString());
		}

		protected void shutdown()
		{
			shuttingDown = true;
			// The model shutdown runs as a separate task and is not awaited, so Dispose runs right
			// away.
			Task.Factory.StartNew(() => mainModel.ShutdownApplication());
			logger.Trace("Disposing MainViewModel");
			Dispose();
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The token source is null until progressive loading has created one, hence the
				// null checks. It is cancelled before it is disposed. Dispose(false) does nothing.
				progressiveReadingLoadingCancellationTokenSource?.Cancel();
				progressiveReadingLoadingCancellationTokenSource?.Dispose();
			}
		}
	}
}
