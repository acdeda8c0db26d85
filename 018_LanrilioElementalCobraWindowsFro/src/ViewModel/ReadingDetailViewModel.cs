/*
 * Builds and maintains the detail panel for one measurement reading. It turns the reading's Data,
 * AdditionalData, UserData and Results into bindable collections: info rows, user-data editors,
 * device and user images, element and extra result rows, and grouped material suggestions.
 * update() rebuilds everything on the UI dispatcher; the constructor and the Reading setter both
 * call it. Material suggestions come from thread-pool searches whose results are merged into
 * DisplayedMaterials on the UI thread while holding displayedMaterialsLock. Every edit the user
 * makes is written into the reading and then passed through updateReadingAndLockUntilUpdate, which
 * marks the reading locked and asks the main model to update it.
 */
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.Common.Extentions;
using Lanrilio.Elemental.Cobra.Common.Licensing;
using Lanrilio.Elemental.Cobra.Common.Localization;
using Lanrilio.Elemental.Cobra.WindowsFrontend.Model;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Lanrilio.Elemental.Extentions;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Elemental.Katana;
using Lanrilio.Elemental.Materials;
using Lanrilio.Elemental.XL23D;
using Reading = Lanrilio.Elemental.Generalized.Reading;
using static Lanrilio.Elemental.XL23D.Audit;
using Lanrilio.Extentions;
using Lanrilio.Localization;
using Lanrilio.Windows.DragDrop;
using Lanrilio.Windows.DragDrop.ViewModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using NLog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using Image = System.Drawing.Image;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    /// <summary>
    /// Implements IDropableFiles so that files dropped on the panel go to MainViewModel as images
    /// for this reading. Implements IDisposable so that displayedMaterialsLock is released.
    /// </summary>
    public class ReadingDetailViewModel : LocalViewModelBase, IDisposable, IDropableFiles
    {
        #region Fields

        /// <summary>
        /// One NLog logger shared by all instances. It records assessments that are not a Material,
        /// failed image conversions, ReadingMode lookup failures and the decisions of
        /// canSetMaterial.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Passed as the count to GetBestMatchesAsync in createMaterialsFromSpecification. It
        /// limits the number of assessments, not rows: updateBestMatches can turn one assessment
        /// into several rows, one per matching name.
        /// </summary>
        private readonly int MAX_MATERIAL_SUGGESTIONS = 5;
        /// <summary>
        /// Passed as the limit to GetMaterialsWhereNameContains, so the FROM_NAME group holds at
        /// most this many rows per search.
        /// </summary>
        private readonly int MAX_MATERIAL_NAME_SUGESTIONS = 5;
        private readonly float NAME_ASSESSMENT_THRESHOLD = 0.6f;
        private readonly float SPEC_ASSESSMENT_THRESHOLD = 0f;

        /// <summary>
        /// Format string for AsLocalString. "0" rounds to a whole number, so a detector resolution
        /// of 139.6 is shown as "140 eV".
        /// </summary>
        private readonly string NO_DIGITS_DECIMALS = "0";
        /// <summary>
        /// Format string that always prints two decimals, so a duration of 12.5 becomes "12.50 s"
        /// and 3 becomes "3.00 s".
        /// </summary>
        private readonly string ONE_TWO_DIGITS_DECIMALS = "0.00";

        /// <summary>
        /// The reading on display. It is replaced through the Reading setter, which also rebuilds
        /// all collections.
        /// </summary>
        Generalized.Reading reading;

        /// <summary>
        /// Service instances resolved once in the constructor from App and kept for the lifetime of
        /// this view model.
        /// </summary>
        IDevicesModel devicesModel;
        MainViewModel mainViewModel;
        ReadingDetailsViewModel readingDetailsViewModel;

        /// <summary>
        /// Holds a mix of ViewModelGroupViewModel groups and single DescriptedItemViewModel rows.
        /// prepareData clears and refills it each time.
        /// </summary>
        ObservableCollection<ViewModelBase> readingData;
        /// <summary>
        /// One editor per user data entry. prepareUserData reconciles it with reading.UserData, so
        /// existing editors survive an update instead of being recreated.
        /// </summary>
        ObservableCollection<EditUserDataViewModel> editUserData;
        /// <summary>
        /// Element rows built by prepareElementResults: top rows, an optional blank separator row,
        /// then the remaining element rows.
        /// </summary>
        ObservableCollection<ResultViewModel> elementResults;
        ObservableCollection<ResultViewModel> extraResults;
        ObservableCollection<DeviceImageViewModel> deviceImages;
        ObservableCollection<UserImageViewModel> userImages;

        /// <summary>
        /// selectedMaterial, selectedMaterialName, selectedMaterialNameTypeId,
        /// selectedMaterialLibraryName and selectedMaterialLibraryType form one selection and are
        /// always assigned together. The writers are the SelectedMaterialName setter, the
        /// SelectedMaterialViewModel setter, SetMaterial and getSelectedMaterialFromEntries.
        /// setMaterial persists them into AdditionalData.
        /// </summary>
        string selectedMaterialName;
        string selectedMaterialLibraryName;
        /// <summary>
        /// The name whose name search is running or was last merged. After each merge it is
        /// compared with selectedMaterialName to decide whether a further search is needed.
        /// </summary>
        string lastDsiplayedMaterialUpdatedName;
        IMaterial selectedMaterial;
        MaterialLibraryTypes selectedMaterialLibraryType;
        MaterialViewModel selectedMaterialViewModel;
        int selectedMaterialNameTypeId;

        RelayCommand newUserDataFieldCommand;
        RelayCommand showControlsCommand;
        RelayCommand hideControlsCommand;
        RelayCommand openImageFileCommand;
        RelayCommand setMaterialCommand;
        RelayCommand setMaterialToSelectedReadingsCommand;
        RelayCommand cancelMaterialEditCommand;
        RelayCommand fillSuggestionsCommand;
        RelayCommand applyUserDataCommand;

        Reading.TestResult? passFailResult;
        Reading.TestResult? testResult;

        bool controlsVisible;
        /// <summary>
        /// True while a chain of name searches is running. notifyMaterialChanged and
        /// fillDisplayedMaterialsList check it so that a second chain is not started. The last link
        /// of the chain clears it.
        /// </summary>
        bool displayedMaterialsFromNameUpdating;

        /// <summary>
        /// Keeps fillSuggtestions from starting the specification search twice. update sets it to
        /// true whenever bestFactoryMatches is already loaded.
        /// </summary>
        bool suggestionsLoadingStarted;

        /// <summary>
        /// update clears this field directly. Bindings only learn of the change when update runs
        /// with raiseChangedEvents.
        /// </summary>
        bool isLockedAndWaitingForUpdate;
        /// <summary>
        /// Set by the Reading setter just before update(true). getSelectedMaterialFromEntries
        /// consumes and resets it, so it affects only the first material reload after a new reading
        /// arrives.
        /// </summary>
        bool updating;

        /// <summary>
        /// Guards every change to DisplayedMaterials. Write locks are tried with LOCK_TIMEOUT; if
        /// the lock is not obtained, that particular change is skipped and the list keeps its
        /// previous contents.
        /// </summary>
        ReaderWriterLockSlim displayedMaterialsLock;

        /// <summary>
        /// Null until the first specification search completes; then sorted by descending
        /// Assessment. update reuses it to rebuild the FROM_SPECIFICATION rows after the reading
        /// changes, without searching again.
        /// </summary>
        List<ReadingMaterialAssessment> bestFactoryMatches;

        #endregion

        #region Constructor

        /// <summary>
        /// Stores the reading and resolves services. It subscribes to expert mode, result display,
        /// license and language changes, then builds everything with update() without raising
        /// change notifications.
        /// </summary>
        public ReadingDetailViewModel(Generalized.Reading reading)
        {
            this.reading = reading;

            mainViewModel = App.GetServiceInstance<MainViewModel>();
            devicesModel = App.GetServiceInstance<IDevicesModel>();
            readingDetailsViewModel = App.GetServiceInstance<ReadingDetailsViewModel>();

            mainModel.ExpertModeChanged += model_ExpertModeChanged;

            App.GetServiceInstance<SettingsViewModel>().ResultDisplayChanged += settings_ResultDisplayChanged;

            // Must exist before update() runs, because createDisplayedMaterialsList and the merge
            // methods called from update take this lock.
            displayedMaterialsLock = new ReaderWriterLockSlim();

            LicensingHelper.AddLicenseUpdatedHandler(licenseChanged);
            LocalizedResources.AddLanguageChangedHandler(languageChanged);

            update();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Replacing the reading rebuilds every collection and raises change notifications for the
        /// properties bound to it.
        /// </summary>
        public Reading Reading
        {
            get
            {
                return reading;
            }
            set
            {
                reading = value;

                // Flags the rebuild as coming from a reading update. If the user still has a
                // material edit pending (canSetMaterial is true), getSelectedMaterialFromEntries
                // then keeps that edit instead of reloading the stored material.
                updating = true;

                update(true);
            }
        }

        /// <summary>
        /// Created lazily on first access, so the getter never returns null and bindings can attach
        /// before prepareData runs.
        /// </summary>
        public ObservableCollection<ViewModelBase> ReadingData
        {
            get { return readingData ?? (readingData = new ObservableCollection<ViewModelBase>()); }
        }

        public ObservableCollection<DeviceImageViewModel> DeviceImages
        {
            get { return deviceImages ?? (deviceImages = new ObservableCollection<DeviceImageViewModel>()); }
        }

        public ObservableCollection<UserImageViewModel> UserImages
        {
            get { return userImages ?? (userImages = new ObservableCollection<UserImageViewModel>()); }
        }

        public ObservableCollection<EditUserDataViewModel> EditUserData
        {
            get { return editUserData ?? (editUserData = new ObservableCollection<EditUserDataViewModel>()); }
        }

        public ObservableCollection<ResultViewModel> ElementResults
        {
            get
            {
                return elementResults ?? (elementResults = new ObservableCollection<ResultViewModel>());
            }
        }

        public ObservableCollection<ResultViewModel> ExtraResults
        {
            get
            {
                return extraResults ?? (extraResults = new ObservableCollection<ResultViewModel>());
            }
        }

        public ListCollectionView DisplayedMaterials { get; private set; }

        /// <summary>
        /// Counts every row, including the blank separator, though that row is only added when both
        /// parts are non-empty.
        /// </summary>
        public bool HasElementResults
        {
            get
            {
                var resultViewModels = ElementResults;

                if (resultViewModels == null)
                {
                    return false;
                }

                return resultViewModels.Any();
            }
        }

        public bool HasExtraResults
        {
            get
            {
                var resultViewModels = ExtraResults;

                if (resultViewModels == null)
                {
                    return false;
                }

                return resultViewModels.Any();
            }
        }

        /// <summary>
        /// Shows or hides the editing controls. The value is pushed to every user-data editor, and
        /// the three commands whose CanExecute reads ControlsVisible are refreshed.
        /// </summary>
        public bool ControlsVisible
        {
            get
            {
                return controlsVisible;
            }
            set
            {
                Set(() => ControlsVisible, ref controlsVisible, value);

                // Applies the visibility to every existing editor. Editors created later by
                // prepareUserData do not get this value from here.
                EditUserData.For((edViewModel, i) => edViewModel.ControlsVisible = value);

                NewUserDataFieldCommand.RaiseCanExecuteChanged();
                OpenImageFileCommand.RaiseCanExecuteChanged();
                ApplyUserDataCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Backed by the ERRONEOUS_MEASUREMENT entry in AdditionalData rather than by a field. The
        /// setter writes and saves only when the value really changes.
        /// </summary>
        public bool IsErroneousMeasurement
        {
            get
            {
                return checkIsErroneousMeasurement();
            }
            set
            {
                if (IsErroneousMeasurement != value)
                {
                    setIsErroneousMeasurement(value);

                    RaisePropertyChanged(nameof(IsErroneousMeasurement));

                    // Persists the change through the main model. The reading stays locked until
                    // the updated reading comes back.
                    updateReadingAndLockUntilUpdate();
                }
            }
        }

        /// <summary>
        /// Looks up an application resource keyed by the mode group id of the reading. FindResource
        /// throws if no resource has that key, and the cast fails if the resource is not a Color.
        /// </summary>
        public System.Windows.Media.Color ModeColor
        {
            get
            {
                return (System.Windows.Media.Color)Application.Current.FindResource(ReadingModeLocalization.GetModeGroupId(Reading));
            }
        }

        public string ReadingMode
        {
            get
            {
                return getReadingMode();
            }
        }

        public string ReadingOrigin
        {
            get { return getReadingOrigin(); }
        }

        #region Select Material

        /// <summary>
        /// The text the user typed for the material. The setter trims it and tries to resolve it in
        /// the factory libraries. A null value throws at Trim.
        /// </summary>
        public string SelectedMaterialName
        {
            get
            {
                return selectedMaterialName;
            }
            set
            {
                var trimmedValue = value.Trim();
                // A null field gives `!null`, which is null, and `?? true` turns that into true. A
                // first assignment therefore always proceeds. For example, a field of "316L" and a
                // value of " 316L " trim to the same text and change nothing.
                if (!selectedMaterialName?.Equals(trimmedValue) ?? true)
                {
                    selectedMaterialName = trimmedValue;

                    // Finds the best factory library material whose name equals the typed name for
                    // this reading.
                    var materialAssessment = mainModel.FactoryMaterialLibraries.GetMaterialWhereNameEquals(reading, selectedMaterialName);

                    // A match is accepted only for non-empty text with a library and an assessment
                    // above 0.5. An assessment of 0.4, for example, goes to the else branch and
                    // keeps only the text.
                    if (trimmedValue.Any() && materialAssessment?.Library != null && materialAssessment?.Assessment > 0.5)
                    {
                        selectedMaterial = materialAssessment.Material;
                        selectedMaterialNameTypeId = (int)materialAssessment.NameType;
                        selectedMaterialLibraryName = materialAssessment.Library.Name;
                        selectedMaterialLibraryType = MaterialLibraryTypes.FACTORY_LIBRARY;

                        // The typed text no longer corresponds to a list row, so the row selection
                        // is dropped. notifyMaterialChanged then raises the change for
                        // SelectedMaterialViewModel.
                        selectedMaterialViewModel = null;
                    }
                    else
                    {
                        // Free-text selection: the name is kept but there is no material, no
                        // library and type NONE. setMaterial then stores only the name entry.
                        selectedMaterial = null;
                        selectedMaterialNameTypeId = 0;
                        selectedMaterialLibraryName = null;
                        selectedMaterialLibraryType = MaterialLibraryTypes.NONE;

                        selectedMaterialViewModel = null;
                    }

                    notifyMaterialChanged();
                }
            }
        }

        /// <summary>
        /// Selecting a row copies all five selection fields from it and notifies. Assigning null
        /// only clears the row reference and leaves the other fields as they were, which
        /// resetSelectedMaterial relies on.
        /// </summary>
        public MaterialViewModel SelectedMaterialViewModel
        {
            get
            {
                return selectedMaterialViewModel;
            }
            set
            {
                Set(() => SelectedMaterialViewModel, ref selectedMaterialViewModel, value);

                if (selectedMaterialViewModel != null)
                {
                    selectedMaterial = selectedMaterialViewModel.Material;
                    selectedMaterialName = selectedMaterialViewModel.DisplaydName;
                    selectedMaterialNameTypeId = selectedMaterialViewModel.NameTypeId;
                    selectedMaterialLibraryName = selectedMaterialViewModel.MaterialLibraryName;
                    selectedMaterialLibraryType = selectedMaterialViewModel.MaterialLibraryType;

                    notifyMaterialChanged();
                }
            }
        }

        /// <summary>
        /// True when the reading has a stored material name or a Katana scan name, or when any
        /// factory library is compatible with it. It gates all material handling in update.
        /// </summary>
        public bool CanSetMaterial
        {
            get
            {
                return checkCanSetMaterial();
            }
        }

        public string ElementResultHeader
        {
            get
            {
                return getElementResultHeader();
            }
        }

        public string ExtraResultHeader
        {
            get
            {
                return getExtraResultHeader();
            }
        }

        #endregion

        #region Pass/Fail

        /// <summary>
        /// Read from TEST_RESULT for PMALLOY_MODE readings. It returns NONE while unset;
        /// HasTestResult tells "unset" apart from a stored NONE.
        /// </summary>
        public Reading.TestResult TestResult
        {
            get
            {
                return testResult ?? Reading.TestResult.NONE;
            }
            set
            {
                Set(() => TestResult, ref testResult, value);

                RaisePropertyChanged(nameof(HasTestResult));
            }
        }

        public bool HasTestResult
        {
            get
            {
                return testResult != null;
            }
        }

        /// <summary>
        /// Read from TEST_RESULT for ALLOY_PASS_FAIL readings, with the same null-as-unset rule as
        /// TestResult.
        /// </summary>
        public Reading.TestResult PassFailResult
        {
            get
            {
                return passFailResult ?? Reading.TestResult.NONE;
            }
            set
            {
                Set(() => PassFailResult, ref passFailResult, value);

                RaisePropertyChanged(nameof(HasPassFailResult));
            }
        }

        public bool HasPassFailResult
        {
            get
            {
                return passFailResult != null;
            }
        }

        #endregion

        /// <summary>
        /// Has a private setter without notification. Each place that changes it raises
        /// PropertyChanged itself, on the UI thread.
        /// </summary>
        public bool IsLoadingMaterialsFromSpecification
        {
            get; private set;
        }

        /// <summary>
        /// Written on the UI thread by materialsFromSpecificationProgressUpdate while
        /// GetBestMatchesAsync reports progress.
        /// </summary>
        public float LoadingMaterialsFromSpecificationProgressPercent
        {
            get; private set;
        }

        public bool IsLockedAndWaitingForUpdate
        {
            get
            {
                return isLockedAndWaitingForUpdate;
            }
            set
            {
                Set(() => IsLockedAndWaitingForUpdate, ref isLockedAndWaitingForUpdate, value);
            }
        }

        /// <summary>
        /// Only file drops are accepted. FilesCanBeDropped then lets MainViewModel decide whether
        /// those files are usable images.
        /// </summary>
        public string[] AllowedDropDataFormats
        {
            get
            {
                return new[] { DataFormats.FileDrop };
            }
        }

        #region Commands

        /// <summary>
        /// Writes the current selection into the reading. It is enabled only while the selection
        /// differs from the stored material name.
        /// </summary>
        public RelayCommand SetMaterialCommand
        {
            get
            {
                return setMaterialCommand ?? (
                    setMaterialCommand = new RelayCommand(setMaterial, canSetMaterial)
                    );
            }
        }

        /// <summary>
        /// Asks for confirmation before copying the selection to all selected readings. It needs
        /// several selected readings, each able to take a material.
        /// </summary>
        public RelayCommand SetMaterialToSelectedReadingsCommand
        {
            get
            {
                return setMaterialToSelectedReadingsCommand ?? (
                    setMaterialToSelectedReadingsCommand = new RelayCommand(askSetMaterialToSelectedReadings, canSetMaterialToSelectedReadings)
                    );
            }
        }

        /// <summary>
        /// Uses the same canSetMaterial as SetMaterialCommand, so Cancel is enabled exactly when
        /// there is an unsaved material edit. It reloads the stored selection.
        /// </summary>
        public RelayCommand CancelMaterialEditCommand
        {
            get
            {
                return cancelMaterialEditCommand ?? (
                    cancelMaterialEditCommand = new RelayCommand(resetMaterial, canSetMaterial)
                    );
            }
        }

        /// <summary>
        /// Opens a name input for a new user data field. The professional license is checked again
        /// on execution, because licenseChanged refreshes only OpenImageFileCommand and this
        /// CanExecute may be stale.
        /// </summary>
        public RelayCommand NewUserDataFieldCommand
        {
            get
            {
                return newUserDataFieldCommand ?? (
                    newUserDataFieldCommand = new RelayCommand(
                        () =>
                        {
                            if (!LicensingHelper.HasProfessionalLicense)
                            {
                                return;
                            }

                            // The input dialog calls validateNewDataFieldName on the typed text
                            // and createNewDataField with the accepted name.
                            readingDetailsViewModel.GetInput(string.Empty, LocalizedResources.GetStringResource("nameNewDataField"), LocalizedResources.GetStringResource("create"), LocalizedResources.GetStringResource("cancel"), createNewDataField, validateNewDataFieldName);
                        },
                        () =>
                        {
                            return ControlsVisible && LicensingHelper.HasProfessionalLicense;
                        })
                    );
            }
        }

        /// <summary>
        /// Applies every editor's pending value in one save. canApplyAllUserDataChnages is
        /// refreshed whenever an editor's IsBeingEdited changes.
        /// </summary>
        public RelayCommand ApplyUserDataCommand
        {
            get
            {
                return applyUserDataCommand ?? (
                    applyUserDataCommand = new RelayCommand(applyUserData, canApplyAllUserDataChnages)
                    );
            }
        }

        public RelayCommand HideControlsCommand
        {
            get
            {
                return hideControlsCommand ?? (
                    hideControlsCommand = new RelayCommand(() => ControlsVisible = false)
                    );
            }
        }

        public RelayCommand ShowControlsCommand
        {
            get
            {
                return showControlsCommand ?? (
                    showControlsCommand = new RelayCommand(() => ControlsVisible = true)
                    );
            }
        }

        /// <summary>
        /// Adds a user image from a file. It is enabled only while controls are visible and the
        /// license rule in licenseAllowsToAddImage passes.
        /// </summary>
        public RelayCommand OpenImageFileCommand
        {
            get
            {
                return openImageFileCommand ?? (
                    openImageFileCommand = new RelayCommand(requestAndAddNewUserImageFile, canAddNewUserImageFile)
                    );
            }
        }

        /// <summary>
        /// Has no CanExecute. fillSuggtestions itself guards against readings that cannot take a
        /// material and against starting twice.
        /// </summary>
        public RelayCommand FillSuggestionsCommand
        {
            get
            {
                return fillSuggestionsCommand ?? (
                    fillSuggestionsCommand = new RelayCommand(fillSuggtestions)
                    );
            }
        }

        /// <summary>
        /// The panel only accepts drops; nothing is dragged out of it.
        /// </summary>
        public DragDropModes DropModes
        {
            get
            {
                return DragDropModes.DropOnly;
            }
        }

        #endregion

        #endregion

        #region Functions

        /// <summary>
        /// Sets a user data value by exact, case-sensitive Id. A new entry is added without an
        /// editor; prepareUserData creates the editor on the next update. For an existing entry,
        /// its editor is marked so that it takes the new value.
        /// </summary>
        public void SetUserData(string id, string value)
        {
            var userDataEntryToUpdate = reading.UserData.FirstOrDefault(userDataEnty => userDataEnty.Id.Equals(id));
            if (userDataEntryToUpdate == null)
            {
                reading.UserData.Add(new UserDataEntry<string>(id, value, true));
            }
            else
            {
                userDataEntryToUpdate.Value = value;
                var viewModel = EditUserData.FirstOrDefault(vm => vm.IsViewModelFor(userDataEntryToUpdate));

                if (viewModel != null)
                {
                    viewModel.MarkForUpdate = true;
                }
            }

            // Both branches change the reading, so it is saved and locked until the update
            // returns.
            updateReadingAndLockUntilUpdate();
        }

        /// <summary>
        /// Takes a complete selection from outside, notifies, then persists it through setMaterial.
        /// Pass a trimmed name: setMaterial reassigns the trimmed name through the
        /// SelectedMaterialName setter, and a changed name replaces the passed material with the
        /// factory lookup result.
        /// </summary>
        public void SetMaterial(IMaterial selectedMaterial, string selectedMaterialName, int selectedMaterialNameTypeId, string selectedMaterialLibraryName, MaterialLibraryTypes selectedMaterialLibraryType)
        {
            this.selectedMaterial = selectedMaterial;
            this.selectedMaterialName = selectedMaterialName;
            this.selectedMaterialNameTypeId = selectedMaterialNameTypeId;
            this.selectedMaterialLibraryName = selectedMaterialLibraryName;
            this.selectedMaterialLibraryType = selectedMaterialLibraryType;

            notifyMaterialChanged();

            setMaterial();
        }

        /// <summary>
        /// The copy flag is ignored. The files are handed to MainViewModel together with this
        /// reading.
        /// </summary>
        public void DoFilesDrop(string[] fileNames, bool copy)
        {
            mainViewModel.AddImagesFromDrop(fileNames, Reading);
        }

        public bool FilesCanBeDropped(string[] fileNames, bool copy)
        {
            return mainViewModel.CanAddImagesFromDrop(fileNames);
        }

        /// <summary>
        /// Lets outside code refresh the origin text, for example after something that
        /// GetDeviceName depends on has changed.
        /// </summary>
        public void UpdateReadingOrigin()
        {
            RaisePropertyChanged(nameof(ReadingOrigin));
        }

        #region IDisposable Support

        /// <summary>
        /// Standard dispose pattern. Only displayedMaterialsLock is released here.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
       
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (displayedMaterialsLock != null)
                {
                    displayedMaterialsLock.Dispose();
                }
            }
        }

        #endregion

        /// <summary>
        /// prepareData adds expert rows through addMoreData only when ExpertMode is set, so the
        /// rows are rebuilt. CheckBeginInvokeOnUI runs the action at once on the UI thread and
        /// queues it from any other thread.
        /// </summary>
        private void model_ExpertModeChanged(object sender, EventArgs e)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() => prepareData());
        }

        /// <summary>
        /// Display flags and order affect only the result lists, so only those two are rebuilt.
        /// </summary>
        private void settings_ResultDisplayChanged(object sender, EventArgs e)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                prepareElementResults();
                prepareExtraResults();
            });            
        }

        /// <summary>
        /// Rebuilds every collection on the UI thread. Info rows, user data, images and test
        /// results come first. Material state follows, but only when the reading can take a
        /// material: the list is created before it is used, the stored selection is loaded, and
        /// suggestion and alias rows are rebuilt. Results come last, so that range specs and
        /// remainders follow the selection just loaded.
        /// </summary>
        private void update(bool raiseChangedEvents = false)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                // Records whether a specification search has already finished. On the first update
                // after construction bestFactoryMatches is null, so this is false and
                // FillSuggestionsCommand can still start the search.
                suggestionsLoadingStarted = bestFactoryMatches != null;

                prepareData();
                prepareUserData();
                prepareDeviceImages();
                prepareUserImages();
                preparePassFailAndTestResultDisplay();

                // The panel is built from the latest reading, so any earlier lock is considered
                // released.
                isLockedAndWaitingForUpdate = false;

                if (checkCanSetMaterial())
                {
                    // Creates the list only once per instance. Later updates keep the same
                    // ListCollectionView so bindings stay attached.
                    createDisplayedMaterialsList();

                    if (raiseChangedEvents)
                    {
                        RaisePropertyChanged(nameof(DisplayedMaterials));
                    }

                    // Loads the selection stored in AdditionalData, unless a pending user edit has
                    // to be kept because of the updating flag.
                    getSelectedMaterialFromEntries();

                    // Matches from an earlier search are reused. The rows are rebuilt because the
                    // selected name type, and therefore the chosen names, may have changed.
                    if (bestFactoryMatches != null)
                    {
                        IsLoadingMaterialsFromSpecification = false;
                        updateBestMatches();
                    }

                    // This code already runs on the UI thread, so CheckBeginInvokeOnUI runs the
                    // alias update inline, after the selection has been loaded.
                    DispatcherHelper.CheckBeginInvokeOnUI(updateMaterialAliases);

                    if (raiseChangedEvents)
                    {
                        OpenImageFileCommand?.RaiseCanExecuteChanged();

                        RaisePropertyChanged(nameof(SelectedMaterialName));
                        RaisePropertyChanged(nameof(SelectedMaterialViewModel));

                        SetMaterialCommand.RaiseCanExecuteChanged();
                        CancelMaterialEditCommand.RaiseCanExecuteChanged();
                    }
                }

                prepareElementResults();
                prepareExtraResults();

                if (raiseChangedEvents)
                {
                    RaisePropertyChanged(nameof(IsLoadingMaterialsFromSpecification));
                    RaisePropertyChanged(nameof(TestResult));
                    RaisePropertyChanged(nameof(PassFailResult));
                    RaisePropertyChanged(nameof(HasElementResults));
                    RaisePropertyChanged(nameof(HasExtraResults));
                    RaisePropertyChanged(nameof(IsLockedAndWaitingForUpdate));
                }
            });
        }

        /// <summary>
        /// Returns true when the reading has a stored material name or a Katana scan name, or when
        /// any factory library reports it compatible.
        /// </summary>
        private bool checkCanSetMaterial()
        {
            return reading.AdditionalData.TryGetEntry(AdditionalDataEntryId.SELECTED_MATERIAL_NAME, out var _)
                || reading.Data.TryGetEntry(DataEntryId.KATANA_SCAN_NAME, out var _)
                || mainModel.FactoryMaterialLibraries.Any(library => library.IsCompatible(reading));
        }

        #region Display Materials

        /// <summary>
        /// Builds the grouped suggestion list once. Grouping comes from MaterialGroupDescription.
        /// Live grouping lets rows move between groups when Update changes their Group. Rows are
        /// added with AddNewItem plus CommitNew and removed with Remove.
        /// </summary>
        private void createDisplayedMaterialsList()
        {
            if (DisplayedMaterials != null)
            {
                return;
            }

            if (displayedMaterialsLock.TryEnterWriteLock(LOCK_TIMEOUT))
            {
                try
                {
                    DisplayedMaterials = new ListCollectionView(new ObservableCollection<MaterialViewModel>());
                    DisplayedMaterials.GroupDescriptions.Add(new MaterialGroupDescription());

                    DisplayedMaterials.IsLiveGrouping = true;
                }
                finally
                {
                    displayedMaterialsLock.ExitWriteLock();
                }
            }
        }

        /// <summary>
        /// Copies the stored material from AdditionalData into the selection fields. When there is
        /// no SELECTED_MATERIAL_NAME entry, the fields are left unchanged, not cleared.
        /// </summary>
        private void getSelectedMaterialFromEntries()
        {
            if (updating && canSetMaterial())
            {
                // waiting for update of the reading, don't change the material by that
                updating = false;

                return;
            }

            updating = false;
            // Marks suggestions as loading. update clears this when matches exist; otherwise
            // createMaterialsFromSpecification clears it when its search ends.
            IsLoadingMaterialsFromSpecification = true;

            // The stored name is needed in every branch. The other three entries are used only
            // when all of them are present.
            if (reading.AdditionalData.TryGetEntry(AdditionalDataEntryId.SELECTED_MATERIAL_NAME, out var materialNameEntry))
            {
                var materialName = (string)materialNameEntry.Value;

                if (reading.AdditionalData.TryGetEntry(AdditionalDataEntryId.SELECTED_MATERIAL_NAME_TYPE, out var materialNameTypeEntry)
                    && reading.AdditionalData.TryGetEntry(AdditionalDataEntryId.SELECTED_MATERIAL_LIBRARY, out var libraryNameTypeEntry)
                    && reading.AdditionalData.TryGetEntry(AdditionalDataEntryId.SELECTED_MATERIAL_LIBRARY_TYPE, out var librarTypeEntry))
                {
                    // setMaterial stores the library type as an int. Unboxing a boxed int straight
                    // to an int-based enum is allowed in C#, so this cast works.
                    var libraryType = (MaterialLibraryTypes)librarTypeEntry.Value;
                    selectedMaterialLibraryType = libraryType;
                    selectedMaterialLibraryName = (string)libraryNameTypeEntry.Value;

                    // EXTERNAL_MATERIALS keeps the library type and name but leaves the selected material
                    // untouched. FACTORY_LIBRARY resolves the name in the factory libraries. Any other
                    // type is stored as a plain name.
                    switch (libraryType)
                    {
                        case MaterialLibraryTypes.EXTERNAL_MATERIALS:
                            break;
                        case MaterialLibraryTypes.FACTORY_LIBRARY:
                            prepareSelectedMaterialFromFactoryLibrary(materialNameTypeEntry, materialName);
                            break;

                        default:
                            prepareSelectedMaterialFromNoLibrary(materialName);
                            break;
                    }
                }
                else
                {
                    // A name without complete library information is treated as free text.
                    prepareSelectedMaterialFromNoLibrary(materialName);
                }
            }
        }

        /// <summary>
        /// Starts both suggestion searches. The name search runs only if no chain is active; an
        /// active chain picks up the new name through lastDsiplayedMaterialUpdatedName. The
        /// specification search is started on every call.
        /// </summary>
        private void fillDisplayedMaterialsList()
        {
            lastDsiplayedMaterialUpdatedName = selectedMaterialName;

            if (!displayedMaterialsFromNameUpdating)
            {
                displayedMaterialsFromNameUpdating = true;

                Task.Factory.StartNew(startUpdatingDisplayedMaterialsFromName);
            }

            Task.Factory.StartNew(createMaterialsFromSpecification);
        }

        /// <summary>
        /// Runs on a thread pool task and blocks on GetBestMatchesAsync with no cancellation. The
        /// Progress&lt;float&gt; is created off the UI thread, so its callbacks run on pool
        /// threads, and the handler dispatches them itself. The results are sorted by descending
        /// assessment and then applied on the UI thread.
        /// </summary>
        private void createMaterialsFromSpecification()
        {
            var progress = new Progress<float>(materialsFromSpecificationProgressUpdate);

            var bestFactoryMatchesLoading = mainModel
                .FactoryMaterialLibraries.GetBestMatchesAsync(reading, CancellationToken.None, progress, MAX_MATERIAL_SUGGESTIONS).GetAwaiter().GetResult()
                .OrderByDescending(assessment => assessment.Assessment)
                .ToList();

            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                // The field is assigned only on the UI thread, so update and updateBestMatches
                // never see a half-built list.
                bestFactoryMatches = bestFactoryMatchesLoading;

                updateBestMatches();

                IsLoadingMaterialsFromSpecification = false;

                RaisePropertyChanged(nameof(IsLoadingMaterialsFromSpecification));
            });
        }

        /// <summary>
        /// Marshals each progress value to the UI thread before it is stored and announced.
        /// </summary>
        private void materialsFromSpecificationProgressUpdate(float Percentage)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                LoadingMaterialsFromSpecificationProgressPercent = Percentage;

                RaisePropertyChanged(nameof(LoadingMaterialsFromSpecificationProgressPercent));
            });
        }

        /// <summary>
        /// One link of the name-search chain, run on a thread pool task. It searches for the
        /// current name, then merges the results on the UI thread, where the merge decides whether
        /// a further link is needed.
        /// </summary>
        private void startUpdatingDisplayedMaterialsFromName()
        {
            // There is no name to search, so the chain ends and the next notifyMaterialChanged can
            // start a new one.
            if (lastDsiplayedMaterialUpdatedName == null)
            {
                displayedMaterialsFromNameUpdating = false;

                return;
            }

            // The name is captured now. The merge can then tell whether selectedMaterialName
            // changed while the search was running.
            var nameToCheck = string.Copy(lastDsiplayedMaterialUpdatedName);

            List<MaterialNameAssessment> bestNamesByLibrary;
            // This tests selectedMaterialName, not the copy. An empty selection, for example,
            // yields an empty list, which removes every FROM_NAME row in the merge.
            if (selectedMaterialName?.Any() ?? false)
            {
                bestNamesByLibrary = mainModel.FactoryMaterialLibraries.GetMaterialsWhereNameContains(Reading, nameToCheck, MAX_MATERIAL_NAME_SUGESTIONS).ToList();
            }
            else
            {
                bestNamesByLibrary = new List<MaterialNameAssessment>();
            }

            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                // A row the user selected must not be rewritten in place. With a selection, the
                // identity-based merge is used instead of the positional one.
                if (SelectedMaterialViewModel == null)
                {
                    updateNameMatchesForNoSelectedMaterial(nameToCheck, bestNamesByLibrary);
                }
                else
                {
                    updateNameMatchesForSelectedMaterial(nameToCheck, bestNamesByLibrary);
                }
            });
        }

        /// <summary>
        /// Positional merge for FROM_NAME rows. The first min(new, shown) rows are updated in
        /// place, then extra rows are removed or missing ones added. For example, 3 shown and 5
        /// found updates 3 and adds 2; 5 shown and 2 found updates 2 and removes 3.
        /// </summary>
        private void updateNameMatchesForNoSelectedMaterial(string nameToCheck, List<MaterialNameAssessment> bestNamesByLibrary)
        {
            int newMaterialCount = bestNamesByLibrary.Count;

            if (displayedMaterialsLock.TryEnterWriteLock(LOCK_TIMEOUT))
            {
                try
                {
                    // A snapshot list, so removing rows from DisplayedMaterials inside the loops
                    // does not disturb the indexes.
                    var displayedItems = DisplayedMaterials.SourceCollection.Cast<MaterialViewModel>()
                        .Where(viewModel => viewModel.Group == MaterialViewGroup.FROM_NAME)
                        .ToList();
                    var displayedMaterialCount = displayedItems.Count;

                    var itemsToUpdate = Math.Min(newMaterialCount, displayedMaterialCount);
                    for (int i = 0; i < itemsToUpdate; i++)
                    {
                        var currentBestName = bestNamesByLibrary[i];
                        var magName = bestNamesByLibrary[i].Library.Name;

                        displayedItems[i].Update(currentBestName.Material, currentBestName.Name, currentBestName.NameType, magName, MaterialViewGroup.FROM_NAME);
                    }

                    if (displayedMaterialCount > newMaterialCount)
                    {
                        for (int i = newMaterialCount; i < displayedMaterialCount; i++)
                        {
                            DisplayedMaterials.Remove(displayedItems[i]);
                        }
                    }
                    else if (newMaterialCount > displayedMaterialCount)
                    {
                        for (int i = displayedMaterialCount; i < newMaterialCount; i++)
                        {
                            var currentBestName = bestNamesByLibrary[i];
                            var magName = bestNamesByLibrary[i].Library.Name;

                            DisplayedMaterials.AddNewItem(new MaterialViewModel(currentBestName.Material, currentBestName.Name, currentBestName.NameType, magName, MaterialViewGroup.FROM_NAME));
                            DisplayedMaterials.CommitNew();
                        }
                    }
                }
                finally
                {
                    displayedMaterialsLock.ExitWriteLock();
                }
            }

            // Finishes this link. If the user typed again while the search ran, another link
            // starts with the newest name; otherwise the chain ends. Only one search is in flight,
            // yet the last typed name is always searched.
            lastDsiplayedMaterialUpdatedName = nameToCheck;

            if (!lastDsiplayedMaterialUpdatedName.Equals(selectedMaterialName))
            {
                lastDsiplayedMaterialUpdatedName = selectedMaterialName;

                Task.Factory.StartNew(startUpdatingDisplayedMaterialsFromName);
            }
            else
            {
                displayedMaterialsFromNameUpdating = false;
            }
        }

        /// <summary>
        /// Identity-based merge for FROM_NAME rows. A row stays when an assessment has the same
        /// Material reference, name text and name type; otherwise it is removed. Only the missing
        /// assessments get new rows. Rows present in both keep their object, so the selected row is
        /// never rewritten through Update.
        /// </summary>
        private void updateNameMatchesForSelectedMaterial(string nameToCheck, List<MaterialNameAssessment> bestNamesByLibrary)
        {
            if (displayedMaterialsLock.TryEnterWriteLock(LOCK_TIMEOUT))
            {
                try
                {
                    var displayedMaterialViewModels = DisplayedMaterials.SourceCollection.Cast<MaterialViewModel>()
                        .Where(viewModel => viewModel.Group == MaterialViewGroup.FROM_NAME).ToList();

                    foreach (var currentFromNameMaterialViewModel in displayedMaterialViewModels)
                    {
                        if (bestNamesByLibrary.FirstOrDefault(nameAssessment => currentFromNameMaterialViewModel.Material == nameAssessment.Material
                            && currentFromNameMaterialViewModel.DisplaydName.Equals(nameAssessment.Name)
                            && currentFromNameMaterialViewModel.NameTypeId == (int)nameAssessment.NameType
                            ) == null)
                        {
                            DisplayedMaterials.Remove(currentFromNameMaterialViewModel);
                        }
                    }

                    foreach (var bestNameAssessment in bestNamesByLibrary)
                    {
                        // The comparison uses the snapshot taken before removals. Removed rows
                        // matched no assessment, so they cannot block an add.
                        if (displayedMaterialViewModels.FirstOrDefault(currentViewModel => currentViewModel.Material == bestNameAssessment.Material
                            && currentViewModel.NameTypeId == (int)bestNameAssessment.NameType
                            && currentViewModel.DisplaydName.Equals(bestNameAssessment.Name)
                            ) == null)
                        {
                            DisplayedMaterials.AddNewItem(new MaterialViewModel(bestNameAssessment.Material, bestNameAssessment.Name, bestNameAssessment.NameType, bestNameAssessment.Library.Name, MaterialViewGroup.FROM_NAME));
                            DisplayedMaterials.CommitNew();
                        }
                    }
                }
                finally
                {
                    displayedMaterialsLock.ExitWriteLock();
                }
            }

            // Same chain rule as in updateNameMatchesForNoSelectedMaterial: search again if the
            // name has moved on, otherwise end the chain.
            if (!lastDsiplayedMaterialUpdatedName.Equals(selectedMaterialName))
            {
                lastDsiplayedMaterialUpdatedName = selectedMaterialName;

                Task.Factory.StartNew(startUpdatingDisplayedMaterialsFromName);
            }
            else
            {
                displayedMaterialsFromNameUpdating = false;
            }
        }

        /// <summary>
        /// Shows the other names of the selected Material as SELECTED_ALIAS rows, reusing rows by
        /// position like the other merges. When the selection is not a Material, including when it
        /// is null, all alias rows are removed.
        /// </summary>
        private void updateMaterialAliases()
        {
            if (selectedMaterial is Material material)
            {
                if (displayedMaterialsLock.TryEnterWriteLock(LOCK_TIMEOUT))
                {
                    try
                    {
                        // Every name whose text equals the selected name is excluded, whatever its
                        // type. For names "A", "B", "C" with "B" selected, the aliases are A and
                        // C.
                        var aliases = material.Names.Except(material.Names.Where(materialName => materialName.Name.Equals(selectedMaterialName))).ToList();

                        var currentAliasViewModels = DisplayedMaterials.SourceCollection.Cast<MaterialViewModel>()
                            .Where(materialViewModel => materialViewModel.Group == MaterialViewGroup.SELECTED_ALIAS)
                            .ToList();

                        int newAliasViewModelCount = aliases.Count;
                        int currentAliasViewModelCount = currentAliasViewModels.Count();

                        var itemsToUpdate = Math.Min(newAliasViewModelCount, currentAliasViewModelCount);
                        for (int i = 0; i < itemsToUpdate; i++)
                        {
                            var newAlias = aliases[i];
                            currentAliasViewModels[i].Update(material, newAlias.Name, newAlias.Type, selectedMaterialLibraryName, MaterialViewGroup.SELECTED_ALIAS);
                        }

                        if (currentAliasViewModelCount > newAliasViewModelCount)
                        {
                            for (int i = newAliasViewModelCount; i < currentAliasViewModelCount; i++)
                            {
                                // Removals are queued on the UI thread, so they run after the
                                // write lock is released. The lambda captures the view model of
                                // this iteration.
                                var aliasViewModelToRemove = currentAliasViewModels[i];
                                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                {
                                    DisplayedMaterials.Remove(aliasViewModelToRemove);
                                });
                            }
                        }
                        else if (newAliasViewModelCount > currentAliasViewModelCount)
                        {
                            for (int i = currentAliasViewModelCount; i < newAliasViewModelCount; i++)
                            {
                                var newAlias = aliases[i];

                                DisplayedMaterials.AddNewItem(new MaterialViewModel(material, newAlias.Name, newAlias.Type, selectedMaterialLibraryName, MaterialViewGroup.SELECTED_ALIAS));
                                DisplayedMaterials.CommitNew();
                            }
                        }
                    }
                    finally
                    {
                        displayedMaterialsLock.ExitWriteLock();
                    }
                }

                // Trigger update on name assessments
                resetSelectedMaterial();
            }
            else
            {
                // Material is no Material. Clearing Aliases if any
                if (displayedMaterialsLock.TryEnterWriteLock(LOCK_TIMEOUT))
                {
                    try
                    {
                        foreach (var materialViewModel in DisplayedMaterials.SourceCollection.Cast<MaterialViewModel>()
                            .Where(materialViewModel => materialViewModel.Group == MaterialViewGroup.SELECTED_ALIAS).ToList())
                        {
                            DisplayedMaterials.Remove(materialViewModel);
                        }
                    }
                    finally
                    {
                        displayedMaterialsLock.ExitWriteLock();
                    }
                }
            }
        }

        /// <summary>
        /// Clears the row selection while keeping its name. It then writes the name back through
        /// the SelectedMaterialName setter, which looks the material up again only when the name
        /// differs from selectedMaterialName.
        /// </summary>
        private void resetSelectedMaterial()
        {
            var selectedMaterialName = SelectedMaterialName;

            SelectedMaterialViewModel = null;

            // get new assessments
            SelectedMaterialName = selectedMaterialName;
        }

        /// <summary>
        /// Builds the FROM_SPECIFICATION rows from bestFactoryMatches, which both callers ensure is
        /// non-null. Each Material contributes one row per name of the selected name type, or its
        /// first name if it has none of that type. Rows are then reused by position, as in the name
        /// merge.
        /// </summary>
        private void updateBestMatches()
        {
            if (displayedMaterialsLock.TryEnterWriteLock(LOCK_TIMEOUT))
            {
                try
                {
                    // With no selection the id is 0, so the name type with value 0 is the one
                    // preferred.
                    var nameTypeToDisplay = (MaterialName.NameType)selectedMaterialNameTypeId;
                    var assessmentNamesToCreate = new List<(ReadingMaterialAssessment assessment, MaterialName materialName)>();

                    var displayedMaterialViewModels = DisplayedMaterials.SourceCollection.Cast<MaterialViewModel>()
                        .Where(materialViewModel => materialViewModel.Group == MaterialViewGroup.FROM_SPECIFICATION)
                        .ToList();

                    foreach (var assessment in bestFactoryMatches)
                    {
                        if (assessment.Material is Material material)
                        {
                            // For example, with the selected type held by two names of a material,
                            // that material yields two rows with the same assessment.
                            var matchingNameTypes = material.Names.Where(name => name.Type == nameTypeToDisplay);
                            if (matchingNameTypes.Any())
                            {
                                foreach (var nameType in matchingNameTypes)
                                {
                                    assessmentNamesToCreate.Add((assessment, nameType));
                                }
                            }
                            else
                            {
                                var firstNameType = material.Names.FirstOrDefault();
                                assessmentNamesToCreate.Add((assessment, firstNameType));
                            }
                        }
                        else
                        {
                            // An assessment that is not a Material has no name list, so it is
                            // logged and produces no row.
                            logger.Error($"'{assessment}' is not a {nameof(Material)}.");
                        }
                    }

                    int newMaterialCount = assessmentNamesToCreate.Count;
                    int currentMaterialCount = displayedMaterialViewModels.Count();

                    var itemsToUpdate = Math.Min(newMaterialCount, currentMaterialCount);
                    for (int i = 0; i < itemsToUpdate; i++)
                    {
                        var (viewModel, name) = assessmentNamesToCreate[i];
                        var magName = viewModel.Library.Name;

                        displayedMaterialViewModels[i].Update(viewModel.Material as Material, name.Name, name.Type, magName, MaterialViewGroup.FROM_SPECIFICATION);
                    }

                    if (currentMaterialCount > newMaterialCount)
                    {
                        for (int i = newMaterialCount; i < currentMaterialCount; i++)
                        {
                            DisplayedMaterials.Remove(displayedMaterialViewModels[i]);
                        }
                    }
                    else if (newMaterialCount > currentMaterialCount)
                    {
                        for (int i = currentMaterialCount; i < newMaterialCount; i++)
                        {
                            var (viewModel, name) = assessmentNamesToCreate[i];
                            var magName = viewModel.Library.Name;

                            DisplayedMaterials.AddNewItem(new MaterialViewModel(viewModel.Material as Material, name.Name, name.Type, magName, MaterialViewGroup.FROM_SPECIFICATION));
                            DisplayedMaterials.CommitNew();
                        }
                    }
                }
                finally
                {
                    displayedMaterialsLock.ExitWriteLock();
                }
            }
        }

        #endregion

        /// <summary>
        /// Resolves a stored factory material by library name, material name and name type. It
        /// reads selectedMaterialLibraryName, which the caller must set first. If the library or
        /// material is missing, the stored name is kept as free text.
        /// </summary>
        private void prepareSelectedMaterialFromFactoryLibrary(AdditionalDataEntry materialNameTypeEntry, string materialName)
        {
            var materialNameType = (MaterialName.NameType)materialNameTypeEntry.Value;

            var library = mainModel.FactoryMaterialLibraries.FirstOrDefault(lib => lib.Name.Equals(selectedMaterialLibraryName));

            // The null-conditional access makes a missing library give a null material, which
            // leads to the free-text fallback.
            var material = library?[materialName, materialNameType];

            if (material == null)
            {
                prepareSelectedMaterialFromNoLibrary(materialName);

                return;
            }

            selectedMaterial = material;

            selectedMaterialNameTypeId = (int)materialNameType;
            selectedMaterialName = materialName;
            selectedMaterialLibraryName = library.Name;
            selectedMaterialLibraryType = MaterialLibraryTypes.FACTORY_LIBRARY;
        }

        /// <summary>
        /// Reduces the selection to plain text. The row field is cleared without notification; the
        /// callers raise the changes.
        /// </summary>
        private void prepareSelectedMaterialFromNoLibrary(string materialName)
        {
            selectedMaterialLibraryType = MaterialLibraryTypes.NONE;
            selectedMaterialLibraryName = null;

            selectedMaterial = null;
            selectedMaterialNameTypeId = 0;
            selectedMaterialName = materialName;

            selectedMaterialViewModel = null;
        }

        /// <summary>
        /// The new field starts empty. Its editor appears when the saved reading comes back and
        /// prepareUserData runs.
        /// </summary>
        private void createNewDataField(string newName)
        {
            reading.UserData.Add(new UserDataEntry<string>(newName, string.Empty, true));
            updateReadingAndLockUntilUpdate();
        }

        /// <summary>
        /// Rejects null or empty names and names already used, ignoring case. With an existing
        /// "Batch", the name "batch" is refused.
        /// </summary>
        private bool validateNewDataFieldName(string newName)
        {
            return !string.IsNullOrEmpty(newName) && reading.UserData.Where(ud => ud.Id.ToLower() == newName.ToLower()).None();
        }

        /// <summary>
        /// Every editor applies its pending value first, so the single save that follows contains
        /// all of them.
        /// </summary>
        private void applyUserData()
        {
            foreach (var editUserDataViewModel in EditUserData)
            {
                editUserDataViewModel.ApplyCurrentEditedValue();
            }

            updateReadingAndLockUntilUpdate();
        }

        /// <summary>
        /// Enabled only while controls are shown and at least one editor has an unapplied edit.
        /// </summary>
        private bool canApplyAllUserDataChnages()
        {
            if (!ControlsVisible)
            {
                return false;
            }

            return EditUserData.Any(ud => ud.IsBeingEdited);
        }

        /// <summary>
        /// Values are only assigned, never reset to null. update raises TestResult and
        /// PassFailResult when it runs with raiseChangedEvents.
        /// </summary>
        private void preparePassFailAndTestResultDisplay()
        {
            // RT results are shown as the test result for the listed modes, and as pass/fail for
            // ALLOY_PASS_FAIL. Other modes show neither.
            if (Reading.Data.TryGetEntry(Generalized.Data.DataEntryId.XL23D_READING_MODE, out var modeEntry))
            {
                switch ((Mode)modeEntry.Value)
                {
                    case Mode.PMALLOY_MODE:
                        {
                            if (Reading.Data.TryGetEntry(Generalized.Data.DataEntryId.TEST_RESULT, out var testResultEntry))
                            {
                                testResult = (Generalized.Reading.TestResult)testResultEntry.Value;
                            }

                            break;
                        }
                    case Mode.ALLOY_PASS_FAIL:
                        {
                            if (Reading.Data.TryGetEntry(Generalized.Data.DataEntryId.TEST_RESULT, out var passFailResultEntry))
                            {
                                passFailResult = (Generalized.Reading.TestResult)passFailResultEntry.Value;
                            }

                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Clears at once, builds both lists synchronously, then fills on the UI thread. For top
        /// rows [Fe, Cr] and other rows [Ni, Mn] the result is Fe, Cr, a blank separator, Ni, Mn.
        /// With no top rows there is no separator.
        /// </summary>
        private void prepareElementResults()
        {
            ElementResults.Clear();

            var orderedTopElementResults = getOrderedTopElementResults();
            var orderedElementResults = getOrderedElementResults(orderedTopElementResults);

            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                orderedTopElementResults.ForEach((ResultViewModel resultViewModel) =>
                {
                    ElementResults.Add(resultViewModel);
                });

                if (orderedTopElementResults.Any() && orderedElementResults.Any())
                {
                    ElementResults.Add(new ResultViewModel());
                }

                orderedElementResults.ForEach((ResultViewModel resultViewModel) =>
                {
                    ElementResults.Add(resultViewModel);
                });
            });
        }

        /// <summary>
        /// Lists the results that are neither element symbols nor LEC, in the configured order.
        /// </summary>
        private void prepareExtraResults()
        {
            ExtraResults.Clear();

            foreach (ResultViewModel result in getOrderedNonElementResults())
            {
                ExtraResults.Add(result);
            }
        }

        /// <summary>
        /// Builds the rows pinned above the rest, from up to three sources chosen by
        /// ResultDisplaySpecial flags. Elements with a test result come first, then elements
        /// covered by the selected material, then material elements with no measured result.
        /// Duplicates are removed by name and the rows are sorted by ResultDisplayOrder.
        /// </summary>
        private List<ResultViewModel> getOrderedTopElementResults()
        {
            bool xl2AlNotDetected = false;
            // Only the first result whose name starts with "Al" is checked. For example, with a
            // conversion factor to PPM of 10000 and an Error of 0.005, the product is 50, which is
            // above 39 and sets the flag.
            if (reading.Results.FirstOrDefault(r => r.Name.StartsWith("Al")) is Generalized.Reading.Result.StdDev alStdDev)
            {
                if (alStdDev.Unit.GetConvertToFactor(Unit.PPM) * alStdDev.Error > 39)
                {
                    xl2AlNotDetected = true;
                }
            }

            IEnumerable<ResultViewModel> topElementResults;
            IEnumerable<ResultViewModel> getTestedElementsFirst;
            IEnumerable<ResultViewModel> getMaterialElementsFirst;
            IEnumerable<ResultViewModel> showMaterialElementsNoResult;

            if (mainViewModel.ResultDisplaySpecial.HasFlag(ResultDisplaySpecials.TESTED_ELEMENTS_FIRST))
            {
                getTestedElementsFirst = from result in reading.Results
                                         where Element.IsValidElementSymbol(result.Name) && checkHasTestResult(result)
                                         select new ResultViewModel(result, getElementRangeSpecificationForElement(result?.Name), isElementRemainder(result?.Name));
            }
            else
            {
                getTestedElementsFirst = new List<ResultViewModel>();
            }

            if (mainViewModel.ResultDisplaySpecial.HasFlag(ResultDisplaySpecials.MATERIAL_ELEMENTS_FIRST))
            {
                // Without a selected material there are no range specs to match, so this source is
                // empty.
                if (selectedMaterial == null)
                {
                    getMaterialElementsFirst = new List<ResultViewModel>();
                }
                else
                {
                    getMaterialElementsFirst = from result in reading.Results
                                               where Element.IsValidElementSymbol(result.Name) && selectedMaterial.ElementRangeSpecifications.Any(elementRangeSpecification => elementRangeSpecification.Element.Symbol.Equals(result.Name))
                                               select new ResultViewModel(result, getElementRangeSpecificationForElement(result?.Name), isElementRemainder(result?.Name));
                }
            }
            else
            {
                getMaterialElementsFirst = new List<ResultViewModel>();
            }

            if (selectedMaterial != null && mainViewModel.ResultDisplaySpecial.HasFlag(ResultDisplaySpecials.SHOW_MATERIAL_ELEMENTS_NO_RESULT))
            {
                Unit unit;
                // Rows for missing elements carry the reading's unit, or NONE when it is not
                // stored.
                if (reading.Data.TryGetEntry(DataEntryId.UNIT, out var concUnitEntry))
                {
                    unit = (Unit)concUnitEntry.Value;
                }
                else
                {
                    unit = Unit.NONE;
                }

                // One row per element range spec of the material for which the reading has no
                // result of that symbol.
                showMaterialElementsNoResult = from elementRangeSpecification in selectedMaterial.ElementRangeSpecifications
                                               where reading.Results.Any(result => result.Name.Equals(elementRangeSpecification.Element.Symbol)) == false
                                               select new ResultViewModel(elementRangeSpecification, unit, false);

                if (xl2AlNotDetected)
                {
                    // With the flag set, "Al" specs are included even when an Al result exists, so
                    // Al is shown as a spec row without a value.
                    showMaterialElementsNoResult = from elementRangeSpecification in selectedMaterial.ElementRangeSpecifications
                                                   where elementRangeSpecification.Element.Symbol.StartsWith("Al") || reading.Results.Any(result => result.Name.Equals(elementRangeSpecification.Element.Symbol)) == false
                                                   select new ResultViewModel(elementRangeSpecification, unit, false);
                }
            }
            else
            {
                showMaterialElementsNoResult = new List<ResultViewModel>();
            }

            // Union keeps the first occurrence and Distinct with NameComparer keeps the first row
            // per name. A tested element therefore wins over the same element from the material,
            // and that wins over a no-result row. With the flag, Al rows from the material source
            // are skipped.
            topElementResults = getTestedElementsFirst.Union(getMaterialElementsFirst.Where((materialElementResult) => !xl2AlNotDetected || !materialElementResult.Name.StartsWith("Al")).Union(showMaterialElementsNoResult)).Distinct(new ResultViewModel.NameComparer());

            switch (mainViewModel.ResultDisplayOrder)
            {
                case ResultDisplayOrders.VALUE:
                    // Enumerable.OrderBy is stable, so the second sort by Value decides the order
                    // and equal values keep the descending SortableError order from the first
                    // sort. A missing Value counts as 0.
                    topElementResults = topElementResults.OrderByDescending(result => result.SortableError).OrderByDescending(result => result.Value ?? 0);
                    break;
                case ResultDisplayOrders.ELEMENT_Z:
                    topElementResults = topElementResults.OrderBy(result => result.GetOrderableZ());
                    break;
                case ResultDisplayOrders.ELEMENT_SYMBOL:
                    topElementResults = topElementResults.OrderBy(result => result.Name);
                    break;
            }

            // Any other ResultDisplayOrder leaves the rows in Union order.
            return topElementResults.ToList();
        }

        /// <summary>
        /// Builds the element and LEC rows not already pinned on top, matched by name, in the
        /// configured order. When the Al flag is set, the first remaining Al row is dropped as
        /// well.
        /// </summary>
        private List<ResultViewModel> getOrderedElementResults(List<ResultViewModel> orderedTopElementResults)
        {
            List<ResultViewModel> orderedElementResults;

            bool xl2AlNotDetected = false;
            if (reading.Results.FirstOrDefault(r => r.Name.StartsWith("Al")) is Generalized.Reading.Result.StdDev alStdDev)
            {
                if (alStdDev.Unit.GetConvertToFactor(Unit.PPM) * alStdDev.Error > 39)
                {
                    xl2AlNotDetected = true;
                }
            }

            switch (mainViewModel.ResultDisplayOrder)
            {
                case ResultDisplayOrders.VALUE:
                    orderedElementResults = (from result in reading.Results
                                             where isElementOrLec(result.Name)
                                             select new ResultViewModel(result, getElementRangeSpecificationForElement(result?.Name), isElementRemainder(result?.Name))
                                             ).Except(orderedTopElementResults, new ResultViewModel.NameComparer()).OrderByDescending(result => result.SortableError).OrderByDescending(result => result.Value ?? 0).ToList();
                    break;
                case ResultDisplayOrders.ELEMENT_Z:
                    orderedElementResults = (from result in reading.Results
                                             where isElementOrLec(result.Name)
                                             select new ResultViewModel(result, getElementRangeSpecificationForElement(result?.Name), isElementRemainder(result?.Name))
                                             ).Except(orderedTopElementResults, new ResultViewModel.NameComparer()).OrderBy(result => result.GetOrderableZ()).ToList();
                    break;
                case ResultDisplayOrders.ELEMENT_SYMBOL:
                    orderedElementResults = (from result in reading.Results
                                             where isElementOrLec(result.Name)
                                             select new ResultViewModel(result, getElementRangeSpecificationForElement(result?.Name), isElementRemainder(result?.Name))
                                             ).Except(orderedTopElementResults, new ResultViewModel.NameComparer()).OrderBy(result => result.Name).ToList();
                    break;
                default:
                    orderedElementResults = (from result in reading.Results
                                             where isElementOrLec(result.Name)
                                             select new ResultViewModel(result, getElementRangeSpecificationForElement(result?.Name), isElementRemainder(result?.Name))
                                             ).ToList();
                    break;
            }

            if (xl2AlNotDetected)
            {
                // First throws when no Al row is left, for example when Except already removed it,
                // so the removal runs through Trial.Try.
                Trial.Try(() => orderedElementResults.Remove(orderedElementResults.First(r => r.Name.StartsWith("Al"))), 1);
            }

            return orderedElementResults;
        }

        /// <summary>
        /// Extra results are the ones isElementOrLec rejects. VALUE sorts by value with error as
        /// tie-breaker; both element orders sort by name; any other order keeps the reading's
        /// order.
        /// </summary>
        private List<ResultViewModel> getOrderedNonElementResults()
        {
            switch (mainViewModel.ResultDisplayOrder)
            {
                case ResultDisplayOrders.VALUE:
                    return (from result in reading.Results
                            where !isElementOrLec(result.Name)
                            select new ResultViewModel(result, getElementRangeSpecificationForElement(result?.Name), isElementRemainder(result?.Name)))
                                .OrderByDescending(result => result.SortableError).OrderByDescending(result => result.Value ?? 0).ToList();
                case ResultDisplayOrders.ELEMENT_Z:
                case ResultDisplayOrders.ELEMENT_SYMBOL:
                    return (from result in reading.Results
                            select new ResultViewModel(result, getElementRangeSpecificationForElement(result?.Name), isElementRemainder(result?.Name)))
                                .Where(result => !isElementOrLec(result.Name)).OrderBy(result => result.Name).ToList();
                default:
                    return (from result in reading.Results
                            select new ResultViewModel(result, getElementRangeSpecificationForElement(result?.Name), isElementRemainder(result?.Name)))
                                .Where(result => !isElementOrLec(result.Name)).ToList();
            }
        }

        /// <summary>
        /// Returns the selected material's spec for this symbol, or null when there is no material,
        /// no name or no such spec.
        /// </summary>
        private IElementRangeSpecification getElementRangeSpecificationForElement(string elementName)
        {
            if (selectedMaterial == null || elementName == null)
            {
                return null;
            }

            return selectedMaterial.ElementRangeSpecifications.FirstOrDefault(elementRangeSpecification => elementRangeSpecification.Element.Symbol.Equals(elementName));
        }

        /// <summary>
        /// True only when the selected Material has a remainder element and this symbol is that
        /// element.
        /// </summary>
        private bool isElementRemainder(string elementName)
        {
            if (selectedMaterial == null || elementName == null)
            {
                return false;
            }

            if (selectedMaterial is Material material)
            {
                return material.HasRemainder && material.Remainder.Symbol.Equals(elementName);
            }

            return false;
        }

        /// <summary>
        /// A result counts as tested only when it has a TEST_RESULT entry other than NONE.
        /// </summary>
        private bool checkHasTestResult(Generalized.Reading.Result result)
        {
            if (result.Data.TryGetEntry(DataEntryId.TEST_RESULT, out var resultTestResult))
            {
                return ((Generalized.Reading.TestResult)resultTestResult.Value != Generalized.Reading.TestResult.NONE);
            }

            return false;
        }

        /// <summary>
        /// Builds the mode text. When a data entry with id 3100 exists, the profile name is
        /// returned instead. Otherwise it uses the localized mode name, extended as "mode: sub"
        /// when a string sub-objective is stored. Any exception is logged and gives an empty
        /// string.
        /// </summary>
        private string getReadingMode()
        {
            try
            {
                if (this.reading.Data.Any(rd => (int)rd.Id == 3100))
                {
                    // return a alias set by the system e.g. IRF 2a
                    return this.reading.Data[DataEntryId.FENXT_PROFILE_NAME].Value?.ToString();
                }

                string readingMode = ReadingModeLocalization.GetLocalizedModeName(reading, LocalizationHelper.CurrentCultureInfo);

                if (Reading.Data.TryGetEntry(Generalized.Data.DataEntryId.FENXT_PROFILE_SELECTED_SUB_OBJECTIVE, out var subModeEntry))
                {
                    if (subModeEntry.Value is string submode)
                    {
                        return $"{readingMode}: {submode}";
                    }
                }

                return readingMode;
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error in getter of ReadingMode.");
            }

            return string.Empty;
        }

        /// <summary>
        /// Device readings, calibrations and system checks get a localized text with the reading
        /// number and device name. Averages and all other types get fixed English text.
        /// </summary>
        private string getReadingOrigin()
        {
            switch (Reading.Type)
            {
                case Generalized.Reading.ReadingType.DEVICE_READING:
                case Generalized.Reading.ReadingType.DEVICE_CALIBRATION:
                case Generalized.Reading.ReadingType.DEVICE_SYSTEM_CHECK:
                    return LocalizedResources.GetStringResource("readingNumberFromDevice", Reading?.Number.ToString(LocalizationHelper.CurrentCultureInfo) ?? "?", devicesModel.GetDeviceName(reading));
                case Generalized.Reading.ReadingType.DEVICE_AVERAGE:
                    return "AVERAGE INFORMATION";
                default:
                    return "DEFAULT INFORMATION";
            }
        }

        /// <summary>
        /// Builds the element column header from three parts. The label comes from the unit type.
        /// The unit text is the unit itself, or the user unit entry for UNSPECIFIED units. The
        /// sigma comes from the first result if it is a StdDev. The resource chosen depends on
        /// which parts exist. With no results the header is empty.
        /// </summary>
        private string getElementResultHeader()
        {
            string headerText = null;
            string unitText = null;
            string sigmaText = null;

            if (reading.Results.None())
            {
                return string.Empty;
            }

            if (reading.Data.TryGetEntry(DataEntryId.UNIT, out var unitEntry))
            {
                Unit unit = (Unit)unitEntry.Value;

                UnitType unitType = unit.GetUnitType();
                switch (unitType)
                {
                    case UnitType.CONCENTRATION:
                        headerText = LocalizedResources.GetStringResource("concentrationContent");
                        break;
                    case UnitType.MASS:
                        headerText = LocalizedResources.GetStringResource("mass");
                        break;
                    case UnitType.LENGTH:
                        headerText = LocalizedResources.GetStringResource("thickness");
                        break;
                    case UnitType.AREA_DENSITY:
                        headerText = LocalizedResources.GetStringResource("areaDensity");
                        break;
                    case UnitType.COUNTS:
                        headerText = LocalizedResources.GetStringResource("counts");
                        break;
                    case UnitType.COUNT_RATE:
                        headerText = LocalizedResources.GetStringResource("countRate");
                        break;
                    case UnitType.COUNT_RATE_PER_CURRENT:
                        headerText = LocalizedResources.GetStringResource("countRateNormalizedCurrent");
                        break;
                    default:
                        headerText = LocalizedResources.GetStringResource("result");
                        break;
                }

                // For an unspecified unit, only a stored user unit gives unit text. Without one,
                // the header has no unit part.
                if (unitType == UnitType.UNSPECIFIED)
                {
                    if (reading.Data.TryGetEntry(DataEntryId.XL23D_USER_UNIT, out var unitTextEntry))
                    {
                        unitText = (string)unitTextEntry.Value;
                    }
                }
                else
                {
                    unitText = unit.AsString();
                }
            }
            else
            {
                headerText = LocalizedResources.GetStringResource("result");
            }

            // Only the first result is inspected. A StdDev result anywhere else does not add sigma
            // text.
            if (reading.Results.FirstOrDefault() is Generalized.Reading.Result.StdDev firstResult)
            {
                sigmaText = firstResult.Sigma.ToString();
            }

            // For example, a concentration in % with sigma 2 uses the resource with header, unit
            // and sigma; without a StdDev first result it uses the header-with-unit form.
            if (unitText != null && sigmaText != null)
            {
                return LocalizedResources.GetStringResource("resultHeaderWithUnitAndSigma", headerText, unitText, sigmaText);
            }
            else if ((unitText != null && sigmaText == null))
            {
                return LocalizedResources.GetStringResource("resultHeaderWithUnit", headerText, unitText);
            }
            else if ((unitText == null && sigmaText != null))
            {
                return LocalizedResources.GetStringResource("resultHeaderWithSigma", headerText, sigmaText);
            }
            else
            {
                return headerText;
            }
        }

        /// <summary>
        /// Same sigma rule as the element header, with a fixed "result" label and no unit.
        /// </summary>
        private string getExtraResultHeader()
        {
            string headerText = null;
            string sigmaText = null;

            if (reading.Results.None())
            {
                return string.Empty;
            }

            headerText = LocalizedResources.GetStringResource("result");

            if (reading.Results.FirstOrDefault() is Generalized.Reading.Result.StdDev firstResult)
            {
                sigmaText = firstResult.Sigma.ToString();
            }

            if ((sigmaText != null))
            {
                return LocalizedResources.GetStringResource("resultHeaderWithSigma", headerText, sigmaText);
            }
            else
            {
                return headerText;
            }
        }

        /// <summary>
        /// A missing entry means false. Convert.ToBoolean accepts both the bool written by the
        /// setter and numeric values, where any non-zero value is true.
        /// </summary>
        private bool checkIsErroneousMeasurement()
        {
            if (Reading.AdditionalData.TryGetEntry(AdditionalDataEntryId.ERRONEOUS_MEASUREMENT, out var userEntry))
            {
                return Convert.ToBoolean(userEntry.Value);
            }

            return false;
        }

        /// <summary>
        /// Stores true by setting or adding the entry, and stores false by removing it, so an
        /// absent entry and false mean the same. Setting false with no entry does nothing.
        /// </summary>
        private void setIsErroneousMeasurement(bool value)
        {
            if (Reading.AdditionalData.TryGetEntry(AdditionalDataEntryId.ERRONEOUS_MEASUREMENT, out var userEntry))
            {
                if (value)
                {
                    userEntry.Value = value;
                }
                else
                {
                    Reading.AdditionalData.Remove(userEntry);
                }
            }
            else
            {
                if (value)
                {
                    Reading.AdditionalData.Add(new AdditionalDataEntry(AdditionalDataEntryId.ERRONEOUS_MEASUREMENT, value, -1));
                }
            }
        }

        /// <summary>
        /// Shows at most two device images, the camera image and the macro image. Each is added
        /// only if its data converts.
        /// </summary>
        private void prepareDeviceImages()
        {
            DeviceImages.Clear();

            if (Reading.Data.TryGetEntry(Generalized.Data.DataEntryId.CAMERA_IMAGE, out var image9035Entry))
            {
                addDeviceImageViewModel(image9035Entry);
            }

            if (Reading.Data.TryGetEntry(Generalized.Data.DataEntryId.CAMPERA_MACRO_IMAGE, out var image1200Entry))
            {
                addDeviceImageViewModel(image1200Entry);
            }
        }

        /// <summary>
        /// Walks USER_IMAGE entries by index from 0 and stops at the first missing index. With
        /// indices 0, 1 and 3, for example, only 0 and 1 are shown. Each image view model saves the
        /// reading through reading_Updated.
        /// </summary>
        private void prepareUserImages()
        {
            UserImages.Clear();

            int imageIndex = 0;
            while (Reading.AdditionalData.TryGetEntry(Generalized.Data.AdditionalDataEntryId.USER_IMAGE, imageIndex, out var imageEntry))
            {
                try
                {
                    var viewModel = new UserImageViewModel(Reading, imageEntry);
                    viewModel.ReadingUpdated += reading_Updated;

                    UserImages.Add(viewModel);
                }
                catch (Exception ex)
                {
                    // Entries that fail to convert are skipped, but the index still advances so
                    // later images are shown.
                    logger.Warn(ex, "Error generating user image view model. Probably the stored data is not an image.");
                }

                imageIndex++;
            }
        }

        /// <summary>
        /// Shared by both device image entries. A failed conversion is logged and the image
        /// omitted.
        /// </summary>
        private void addDeviceImageViewModel(DataEntry imageEntry)
        {
            try
            {
                var viewModel = new DeviceImageViewModel(imageEntry);
                DeviceImages.Add(viewModel);
            }
            catch (Exception ex)
            {
                logger.Warn(ex, "Error generating device image view model. Probably the stored data is not an image.");
            }
        }

        #region Material Commands

        /// <summary>
        /// Common follow-up to any selection change. It raises both selection properties and
        /// refreshes the three material commands. It starts a name search if none is running, and
        /// rebuilds the result rows so that range specs and remainder follow the new material.
        /// </summary>
        private void notifyMaterialChanged()
        {
            RaisePropertyChanged(nameof(SelectedMaterialName));
            RaisePropertyChanged(nameof(SelectedMaterialViewModel));

            SetMaterialCommand.RaiseCanExecuteChanged();
            CancelMaterialEditCommand.RaiseCanExecuteChanged();
            SetMaterialToSelectedReadingsCommand.RaiseCanExecuteChanged();

            if (!displayedMaterialsFromNameUpdating)
            {
                displayedMaterialsFromNameUpdating = true;
                lastDsiplayedMaterialUpdatedName = selectedMaterialName;

                Task.Factory.StartNew(startUpdatingDisplayedMaterialsFromName);
            }

            prepareElementResults();
            prepareExtraResults();
        }

        /// <summary>
        /// Persists the selection into AdditionalData and saves only when something changed. For a
        /// free-text selection the library entries are removed and the name entry is removed,
        /// updated or added. A library material writes all four entries.
        /// </summary>
        private void setMaterial()
        {
            bool updateReading = false;

            // Goes through the setter. An already trimmed name is equal and changes nothing;
            // otherwise the name is looked up again in the factory libraries.
            SelectedMaterialName = SelectedMaterialName.Trim();

            var hasNameEntry = reading.AdditionalData.TryGetEntry(AdditionalDataEntryId.SELECTED_MATERIAL_NAME, out var nameEntry);
            var hasMaterialNameEntry = reading.AdditionalData.TryGetEntry(AdditionalDataEntryId.SELECTED_MATERIAL_NAME_TYPE, out var materialNameTypeEntry);
            var hasMaterialLibraryNameEntry = reading.AdditionalData.TryGetEntry(AdditionalDataEntryId.SELECTED_MATERIAL_LIBRARY, out var nameTypeEntry);
            var hasMaterialLibraryType = reading.AdditionalData.TryGetEntry(AdditionalDataEntryId.SELECTED_MATERIAL_LIBRARY_TYPE, out var librarTypeEntry);

            // Free text or an empty name: the type and library entries no longer apply and are
            // removed.
            if (selectedMaterial == null)
            {
                if (hasMaterialNameEntry)
                {
                    reading.AdditionalData.Remove(materialNameTypeEntry);
                }

                if (hasMaterialLibraryNameEntry)
                {
                    reading.AdditionalData.Remove(nameTypeEntry);
                }

                if (hasMaterialLibraryType)
                {
                    reading.AdditionalData.Remove(librarTypeEntry);
                }

                if (hasMaterialNameEntry || hasMaterialLibraryNameEntry || hasMaterialLibraryType)
                {
                    updateReading = true;
                }

                // After trimming, a name of only spaces is empty. A stored name with an input of "
                // " is therefore removed here.
                if (string.IsNullOrEmpty(SelectedMaterialName) && hasNameEntry)
                {
                    reading.AdditionalData.Remove(nameEntry);
                    updateReading = true;
                }
                else if (!string.IsNullOrWhiteSpace(SelectedMaterialName) && hasNameEntry)
                {
                    // The stored object is compared with the string. For example, stored "316L"
                    // and selected "316L" need no save.
                    if (!SelectedMaterialName.Equals(nameEntry.Value))
                    {
                        nameEntry.Value = SelectedMaterialName;
                        updateReading = true;
                    }
                }
                else if (!string.IsNullOrEmpty(SelectedMaterialName) && !hasNameEntry)
                {
                    reading.AdditionalData.Add(new AdditionalDataEntry(AdditionalDataEntryId.SELECTED_MATERIAL_NAME, SelectedMaterialName));
                    updateReading = true;
                }
            }
            else
            {
                // A library material always triggers a save, even when nothing changed. Types
                // other than FACTORY_LIBRARY and USER_LIBRARY write nothing but still save.
                updateReading = true;
                var name = selectedMaterialName;
                switch (selectedMaterialLibraryType)
                {
                    // The name type and library type are stored as ints, which
                    // getSelectedMaterialFromEntries casts back to enums.
                    case MaterialLibraryTypes.FACTORY_LIBRARY:
                        if (hasNameEntry)
                        {
                            nameEntry.Value = name;
                        }
                        else
                        {
                            reading.AdditionalData.Add(new AdditionalDataEntry(AdditionalDataEntryId.SELECTED_MATERIAL_NAME, name));
                        }

                        if (hasMaterialNameEntry)
                        {
                            materialNameTypeEntry.Value = selectedMaterialNameTypeId;
                        }
                        else
                        {
                            reading.AdditionalData.Add(new AdditionalDataEntry(AdditionalDataEntryId.SELECTED_MATERIAL_NAME_TYPE, selectedMaterialNameTypeId));
                        }

                        if (hasMaterialLibraryNameEntry)
                        {
                            nameTypeEntry.Value = selectedMaterialLibraryName;
                        }
                        else
                        {
                            reading.AdditionalData.Add(new AdditionalDataEntry(AdditionalDataEntryId.SELECTED_MATERIAL_LIBRARY, selectedMaterialLibraryName));
                        }

                        if (hasMaterialLibraryType)
                        {
                            librarTypeEntry.Value = (int)selectedMaterialLibraryType;
                        }
                        else
                        {
                            reading.AdditionalData.Add(new AdditionalDataEntry(AdditionalDataEntryId.SELECTED_MATERIAL_LIBRARY_TYPE, (int)selectedMaterialLibraryType));
                        }

                        break;

                    case MaterialLibraryTypes.USER_LIBRARY:
                        if (hasNameEntry)
                        {
                            nameEntry.Value = name;
                        }
                        else
                        {
                            reading.AdditionalData.Add(new AdditionalDataEntry(AdditionalDataEntryId.SELECTED_MATERIAL_NAME, name));
                        }

                        if (hasMaterialNameEntry)
                        {
                            materialNameTypeEntry.Value = selectedMaterialNameTypeId;
                        }
                        else
                        {
                            reading.AdditionalData.Add(new AdditionalDataEntry(AdditionalDataEntryId.SELECTED_MATERIAL_NAME_TYPE, selectedMaterialNameTypeId));
                        }

                        if (hasMaterialLibraryNameEntry)
                        {
                            nameTypeEntry.Value = selectedMaterialLibraryName;
                        }
                        else
                        {
                            reading.AdditionalData.Add(new AdditionalDataEntry(AdditionalDataEntryId.SELECTED_MATERIAL_LIBRARY, selectedMaterialLibraryName));
                        }

                        if (hasMaterialLibraryType)
                        {
                            librarTypeEntry.Value = (int)selectedMaterialLibraryType;
                        }
                        else
                        {
                            reading.AdditionalData.Add(new AdditionalDataEntry(AdditionalDataEntryId.SELECTED_MATERIAL_LIBRARY_TYPE, (int)selectedMaterialLibraryType));
                        }

                        break;

                    default:
                        break;
                }
            }

            // One save for all changed entries. The reading stays locked until the update arrives.
            if (updateReading)
            {
                updateReadingAndLockUntilUpdate();
            }
        }

        /// <summary>
        /// Discards the edit by reloading the stored selection, notifies, refreshes the commands,
        /// then restarts both suggestion searches for the reloaded name.
        /// </summary>
        private void resetMaterial()
        {
            getSelectedMaterialFromEntries();

            RaisePropertyChanged(nameof(SelectedMaterialViewModel));
            RaisePropertyChanged(nameof(SelectedMaterialName));

            SetMaterialCommand.RaiseCanExecuteChanged();
            SetMaterialToSelectedReadingsCommand.RaiseCanExecuteChanged();
            CancelMaterialEditCommand.RaiseCanExecuteChanged();

            fillDisplayedMaterialsList();
        }

        /// <summary>
        /// Decides whether the selection differs from what is stored. For a stored "316L",
        /// selecting "316L" gives false and "304" gives true. A stored value that is not a string
        /// always allows setting. With no stored name, only a non-blank selection can be set.
        /// </summary>
        private bool canSetMaterial()
        {
            if (reading.AdditionalData.TryGetEntry(AdditionalDataEntryId.SELECTED_MATERIAL_NAME, out var materialNameEntry))
            {
                if (materialNameEntry.Value is string readingMaterialName)
                {
                    bool canSet = !readingMaterialName.Equals(selectedMaterialName);

                    logger.Trace($"Material Name is '{readingMaterialName}', selected material name is '{selectedMaterialName}', can set material returnes '{canSet}'.");

                    return canSet;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (string.IsNullOrWhiteSpace(selectedMaterialName))
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// The readings change only after the user confirms in the dialog of
        /// readingDetailsViewModel.
        /// </summary>
        private void askSetMaterialToSelectedReadings()
        {
            readingDetailsViewModel.AskSetMaterialForSelectedReadings(selectedMaterialName, () =>
            {
                setMaterialToSelectedReadings();
            });
        }

        /// <summary>
        /// Hands the complete selection over, so every selected reading gets the same material,
        /// name type and library.
        /// </summary>
        private void setMaterialToSelectedReadings()
        {
            readingDetailsViewModel.SetMaterialForSelectedReadings(selectedMaterial, selectedMaterialName, selectedMaterialNameTypeId, selectedMaterialLibraryName, selectedMaterialLibraryType);
        }

        /// <summary>
        /// Needs a pending change here, several selected readings, and each selected reading able
        /// to take a material by the same test as checkCanSetMaterial.
        /// </summary>
        private bool canSetMaterialToSelectedReadings()
        {
            return canSetMaterial()
                && mainModel.MoreThanOneReadingSelected
                && mainModel.SelectedReadingsAsArray.All(reading => reading.AdditionalData.TryGetEntry(AdditionalDataEntryId.SELECTED_MATERIAL_NAME, out var entry)
                || reading.Data.TryGetEntry(DataEntryId.KATANA_SCAN_NAME, out var entry2)
                || mainModel.FactoryMaterialLibraries.Any(library => library.IsCompatible(reading)));
        }

        #endregion

        #region User Data

        #region Image Commands

        /// <summary>
        /// Requires visible controls and the image license rule.
        /// </summary>
        private bool canAddNewUserImageFile()
        {
            return ControlsVisible && licenseAllowsToAddImage();
        }

        /// <summary>
        /// Without a professional license a reading may hold only one user image. A reading with no
        /// images can take one; a reading with one cannot take a second.
        /// </summary>
        private bool licenseAllowsToAddImage()
        {
            bool hasAlreadyUserImages = Reading.AdditionalData.Any(additionalDataEntry => additionalDataEntry.Id == Generalized.Data.AdditionalDataEntryId.USER_IMAGE);
            return LicensingHelper.HasProfessionalLicense || !hasAlreadyUserImages;
        }

        /// <summary>
        /// The license is checked again on execution. The callback adds the image entry; the
        /// reading is saved only when OpenImageFile reports that a file was taken.
        /// </summary>
        private void requestAndAddNewUserImageFile()
        {
            if (!licenseAllowsToAddImage())
            {
                return;
            }

            bool openNewImage = mainViewModel.OpenImageFile((imageFile) =>
            {
                Reading.AdditionalData.Add(createImageEntryFromPath(imageFile));
            });

            if (openNewImage)
            {
                updateReadingAndLockUntilUpdate();
            }
        }

        /// <summary>
        /// Loads the file, converts it to bytes and disposes the Image. The index is the current
        /// UserImages count, so the new image follows the shown ones in the indexed walk of
        /// prepareUserImages. A failed conversion is logged and gives null.
        /// </summary>
        private AdditionalDataEntry createImageEntryFromPath(string file)
        {
            using (Image image = Image.FromFile(file))
            {
                try
                {
                    var data = image.ToByteArray();

                    return new AdditionalDataEntry(AdditionalDataEntryId.USER_IMAGE, data, UserImages?.Count ?? 0);
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "Image can not convert into byte stream");
                }
            }

            return null;
        }

        #endregion

        /// <summary>
        /// Rebuilds the info rows in a fixed order. Date and time come first, then user, duration
        /// and filter times, spot size and average range. After these come audit, thickness
        /// correction, resolution, e-scale, shaping time, drill-down, alloy matches and the
        /// erroneous flag, and in expert mode the extra rows. Each row appears only when its entry
        /// exists.
        /// </summary>
        private void prepareData()
        {
            string passFailText = string.Empty;
            string mode = string.Empty;

            ReadingData.Clear();

            DataEntry dataEntry = null;

            // Basic data
            ReadingData.Add(new ViewModelGroupViewModel()
            {
                new DescriptedItemViewModel(LocalizedResources.GetStringResource("date"), reading.TimeStamp.ToString("d", LocalizationHelper.CurrentCultureInfo)),
                new DescriptedItemViewModel(LocalizedResources.GetStringResource("time"), reading.TimeStamp.ToString("t", LocalizationHelper.CurrentCultureInfo))
            });

            if (reading.Data.TryGetEntry(DataEntryId.USER_LOGIN, out dataEntry))
            {
                ReadingData.Add(new DescriptedItemViewModel(LocalizedResources.GetStringResource("user"), dataEntry.Value.ToString()));
            }

            if (reading.Data.TryGetEntry(DataEntryId.XRF_REAL_TIME, out dataEntry))
            {
                ReadingData.Add(new DescriptedItemViewModel(LocalizedResources.GetStringResource("duration"), ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " s"));
            }

            {
                // Filter times are collected in their own group, which is added only when at least
                // one of them exists.
                var filterData = new ViewModelGroupViewModel();

                if (reading.Data.TryGetEntry(DataEntryId.XL23D_SPECTRUM_MAIN_REAL_TIME, out dataEntry))
                {
                    filterData.Add(new DescriptedItemViewModel(LocalizedResources.GetStringResource("standardFilter"), ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " s"));
                }

                if (reading.Data.TryGetEntry(DataEntryId.XL23D_SPECTRUM_LOW_REAL_TIME, out dataEntry))
                {
                    filterData.Add(new DescriptedItemViewModel(LocalizedResources.GetStringResource("lowFilter"), ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " s"));
                }

                if (reading.Data.TryGetEntry(DataEntryId.XL23D_SPECTRUM_HIGH_REAL_TIME, out dataEntry))
                {
                    filterData.Add(new DescriptedItemViewModel(LocalizedResources.GetStringResource("highFilter"), ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " s"));
                }

                if (reading.Data.TryGetEntry(DataEntryId.XL23D_SPECTRUM_LIGHT_REAL_TIME, out dataEntry))
                {
                    filterData.Add(new DescriptedItemViewModel(LocalizedResources.GetStringResource("lightFilter"), ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " s"));
                }

                if (filterData.Any())
                {
                    ReadingData.Add(filterData);
                }
            }

            if (reading.Data.TryGetEntry(DataEntryId.XL23D_SPOT_SIZE, out dataEntry))
            {
                // Spot size is shown only for an int value other than Auto.
                if (dataEntry.Value is int spotSize && spotSize != (int)BeamSpotsize.Auto)
                {
                    ReadingData.Add(new DescriptedItemViewModel(LocalizedResources.GetStringResource("spotsize"), spotSize.ToString() + " mm"));
                }
            }

            // The start and end reading numbers exist only for averaged readings.
            if (reading.Type == Generalized.Reading.ReadingType.DEVICE_AVERAGE)
            {
                if (reading.Data.TryGetEntry(DataEntryId.AVERAGE_READING_NUMBER_START, out dataEntry))
                {
                    ReadingData.Add(new DescriptedItemViewModel(LocalizedResources.GetStringResource("averagestart"), ((int)dataEntry.Value).ToString()));
                }

                if (reading.Data.TryGetEntry(DataEntryId.AVERAGE_READING_NUMBER_END, out dataEntry))
                {
                    ReadingData.Add(new DescriptedItemViewModel(LocalizedResources.GetStringResource("averageend"), ((int)dataEntry.Value).ToString()));
                }
            }

            // Get audit result.
            if (Reading.Data.TryGetEntry(DataEntryId.XL23D_AUDIT, out dataEntry))
            {
                Lanrilio.Elemental.XL23D.Audit.Result auditResult = (Lanrilio.Elemental.XL23D.Audit.Result)dataEntry.Value;

                // NONE, AUDIT_DISABLED and unlisted results give empty text, so no audit row is
                // added.
                passFailText = getAuditResultMessage(auditResult);

                if (!string.IsNullOrEmpty(passFailText))
                {
                    ReadingData.Add(new DescriptedItemViewModel(LocalizedResources.GetStringResource("audit"), passFailText));
                }
            }

            if (Reading.Data.TryGetEntry(DataEntryId.XL23D_THICKNESS_CORRECTION, out dataEntry))
            {
                ReadingData.Add(new DescriptedItemViewModel(LocalizedResources.GetStringResource("thicknesscorrection"), ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS)));
            }

            if (reading.Data.TryGetEntry(DataEntryId.XRF_DETECTOR_RESOLUTION, out dataEntry))
            {
                ReadingData.Add(new DescriptedItemViewModel(LocalizedResources.GetStringResource("resolution"), ((float)dataEntry.Value).AsLocalString(NO_DIGITS_DECIMALS) + " eV"));
            }

            if (reading.Data.TryGetEntry(DataEntryId.XL23D_ESCALE, out dataEntry))
            {
                ReadingData.Add(new DescriptedItemViewModel(LocalizedResources.GetStringResource("escale"), ((float)dataEntry.Value).AsLocalString(NO_DIGITS_DECIMALS) + " eV"));
            }

            if (reading.Data.TryGetEntry(DataEntryId.XRF_DETECTOR_SHAPING_TIME, out dataEntry))
            {
                var shapingTimeTitle = LocalizedResources.GetStringResource("shapingTime");

                double shapingTime = 0;
                // The shaping time may be stored as a string or a float. double.Parse uses the
                // current culture, so the stored text must match its decimal separator.
                if (dataEntry.ValueType == typeof(string))
                {
                    shapingTime = double.Parse((string)dataEntry.Value);
                }
                else
                {
                    shapingTime = (float)dataEntry.Value;
                }

                ReadingData.Add(new DescriptedItemViewModel(shapingTimeTitle, shapingTime.AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " µs"));
            }

            if (Reading.Data.TryGetEntry(DataEntryId.KATANA_LASER_DRILLDOWN, out dataEntry))
            {
                // passFailText is reused here for the drill-down label. Every case assigns it, and
                // unknown values show "unknown".
                switch ((DrillDown)dataEntry.Value)
                {
                    case DrillDown.NONE:
                        passFailText = LocalizedResources.GetStringResource("none");
                        break;
                    case DrillDown.DEFAULT:
                        passFailText = LocalizedResources.GetStringResource("standard");
                        break;
                    case DrillDown.LIGHT:
                        passFailText = LocalizedResources.GetStringResource("light");
                        break;
                    case DrillDown.MEDIUM:
                        passFailText = LocalizedResources.GetStringResource("medium");
                        break;
                    case DrillDown.HEAVY:
                        passFailText = LocalizedResources.GetStringResource("heavy");
                        break;
                    default:
                        passFailText = LocalizedResources.GetStringResource("unknown");
                        break;
                }

                if (passFailText != null)
                {
                    ReadingData.Add(new DescriptedItemViewModel(LocalizedResources.GetStringResource("drillDown"), passFailText));
                }
            }

            // alloy matches
            int currentAlloyMatchIndex = 0;
            // Reads match name and quality pairs by index, starting at 0, until either one is
            // missing. Three complete pairs, for example, give rows labelled 1st, 2nd and 3rd.
            while (true)
            {
                if (reading.Data.TryGetEntry(DataEntryId.MATCH_NAMES, currentAlloyMatchIndex, out var matchNameEntry)
                    && reading.Data.TryGetEntry(DataEntryId.MATCH_QUALITIES, currentAlloyMatchIndex, out var matchQualityEntry))
                {
                    string matchName = (string)matchNameEntry.Value;
                    float matchQuality = (float)matchQualityEntry.Value;

                    string matchInfo = "";
                    // The preferred match gets a star before its name.
                    if (reading.Data.TryGetEntry(DataEntryId.FENXT_PREFERRED_MATCH_NAME, out var checkedMatchEntry))
                    {
                        if (checkedMatchEntry.Value?.ToString() == matchName)
                        {
                            matchInfo += "★";
                        }
                    }

                    // A negative quality is shown with an asterisk and its absolute value, so -1.5
                    // becomes "(*1.50)" and 0.75 becomes "(0.75)".
                    if (matchQuality >= 0)
                    {
                        matchInfo += matchName + " (" + matchQuality.ToString(ONE_TWO_DIGITS_DECIMALS, LocalizationHelper.CurrentCultureInfo.NumberFormat) + ")";
                    }
                    else
                    {
                        matchInfo += matchName + " (*" + (matchQuality * (-1)).ToString(ONE_TWO_DIGITS_DECIMALS, LocalizationHelper.CurrentCultureInfo.NumberFormat) + ")";
                    }

                    ReadingData.Add(new DescriptedItemViewModel(LocalizedResources.GetStringResource("nMatch", (currentAlloyMatchIndex + 1).ToOrdinalString()), matchInfo));
                    currentAlloyMatchIndex++;
                }
                else
                {
                    break;
                }
            }

            // An erroneous row is added only when an ERRONEOUS_MEASUREMENT entry holds the int
            // value 1.
            if (reading.AdditionalData.Any(ad =>
            {
                if (ad.Id == AdditionalDataEntryId.ERRONEOUS_MEASUREMENT
                 && ad.Value is int erroneousFlag)
                {
                    return erroneousFlag == 1;
                }
                else
                {
                    return false;
                }
            }))
            {
                ReadingData.Add(new DescriptedItemViewModel(LocalizedResources.GetStringResource("erroneousReading"), LocalizedResources.GetStringResource("yes")));
            }

            if (mainViewModel.ExpertMode)
            {
                addMoreData();
            }
        }

        /// <summary>
        /// Expert rows use fixed English labels. Per-filter details are added only for filters set
        /// in the XL23D_FILTERS_USED mask, each value only when its entry exists.
        /// </summary>
        private void addMoreData()
        {
            DataEntry dataEntry = null;
            if (reading.Data.TryGetEntry(DataEntryId.XRF_LIVE_TIME, out dataEntry))
            {
                ReadingData.Add(new DescriptedItemViewModel("livetime", ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " s"));
            }

            if (reading.Data.TryGetEntry(DataEntryId.XRF_DEAD_TIME, out dataEntry))
            {
                ReadingData.Add(new DescriptedItemViewModel("deadtime", ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " s"));
            }

            if (reading.Data.TryGetEntry(DataEntryId.XL23D_DETECTOR_TEMPERATURE, out dataEntry))
            {
                ReadingData.Add(new DescriptedItemViewModel("Tdetector", ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " °C"));
            }

            if (reading.Data.TryGetEntry(DataEntryId.XL23D_COOLING_VOLTAGE, out dataEntry))
            {
                ReadingData.Add(new DescriptedItemViewModel("Vcool", ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " V"));
            }

            if (reading.Data.TryGetEntry(DataEntryId.XL23D_FAST, out dataEntry))
            {
                ReadingData.Add(new DescriptedItemViewModel("fast", ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS)));
            }

            if (reading.Data.TryGetEntry(DataEntryId.XL23D_SLOW, out dataEntry))
            {
                ReadingData.Add(new DescriptedItemViewModel("slow", ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS)));
            }

            if (reading.Data.TryGetEntry(DataEntryId.XL23D_FILTERS_USED, out dataEntry))
            {
                var filterMask = (Filter)dataEntry.Value;

                if (filterMask.HasFlag(Filter.MAIN))
                {
                    if (reading.Data.TryGetEntry(DataEntryId.XL23D_SPECTRUM_MAIN_REAL_TIME, out dataEntry))
                    {
                        ReadingData.Add(new DescriptedItemViewModel("main realtime", ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " s"));
                    }

                    if (reading.Data.TryGetEntry(DataEntryId.XL23D_SPECTRUM_MAIN_LIVE_TIME, out dataEntry))
                    {
                        ReadingData.Add(new DescriptedItemViewModel("main livetime", ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " s"));
                    }

                    if (reading.Data.TryGetEntry(DataEntryId.XL23D_MAIN_HV_SET, out dataEntry))
                    {
                        ReadingData.Add(new DescriptedItemViewModel("main HV set", ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " kV"));
                    }

                    if (reading.Data.TryGetEntry(DataEntryId.XL23D_MAIN_HV_MONITOR, out dataEntry))
                    {
                        ReadingData.Add(new DescriptedItemViewModel("main HV monitor", ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " kV"));
                    }

                    if (reading.Data.TryGetEntry(DataEntryId.XL23D_MAIN_AC_SET, out dataEntry))
                    {
                        ReadingData.Add(new DescriptedItemViewModel("main AC set", ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " µA"));
                    }

                    if (reading.Data.TryGetEntry(DataEntryId.XL23D_MAIN_AC_MONITOR, out dataEntry))
                    {
                        ReadingData.Add(new DescriptedItemViewModel("main AC monitor", ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " µA"));
                    }

                    if (reading.Data.TryGetEntry(DataEntryId.XL23D_SPECTRUM_MAIN_AVERAGE_AC, out dataEntry))
                    {
                        ReadingData.Add(new DescriptedItemViewModel("main AC average", ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " µA"));
                    }
                }

                if (filterMask.HasFlag(Filter.LOW))
                {
                    if (reading.Data.TryGetEntry(DataEntryId.XL23D_SPECTRUM_LOW_REAL_TIME, out dataEntry))
                    {
                        ReadingData.Add(new DescriptedItemViewModel("main realtime", ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " s"));
                    }

                    if (reading.Data.TryGetEntry(DataEntryId.XL23D_SPECTRUM_LOW_LIVE_TIME, out dataEntry))
                    {
                        ReadingData.Add(new DescriptedItemViewModel("main livetime", ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " s"));
                    }

                    if (reading.Data.TryGetEntry(DataEntryId.XL23D_LOW_HV_SET, out dataEntry))
                    {
                        ReadingData.Add(new DescriptedItemViewModel("low HV set", ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " kV"));
                    }

                    if (reading.Data.TryGetEntry(DataEntryId.XL23D_LOW_HV_MONITOR, out dataEntry))
                    {
                        ReadingData.Add(new DescriptedItemViewModel("low HV monitor", ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " kV"));
                    }

                    if (reading.Data.TryGetEntry(DataEntryId.XL23D_LOW_AC_SET, out dataEntry))
                    {
                        ReadingData.Add(new DescriptedItemViewModel("low AC set", ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " µA"));
                    }

                    if (reading.Data.TryGetEntry(DataEntryId.XL23D_LOW_AC_MONITOR, out dataEntry))
                    {
                        ReadingData.Add(new DescriptedItemViewModel("low AC monitor", ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " µA"));
                    }

                    if (reading.Data.TryGetEntry(DataEntryId.XL23D_SPECTRUM_LOW_AVERAGE_AC, out dataEntry))
                    {
                        ReadingData.Add(new DescriptedItemViewModel("low AC average", ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " µA"));
                    }
                }

                if (filterMask.HasFlag(Filter.HIGH))
                {
                    if (reading.Data.TryGetEntry(DataEntryId.XL23D_SPECTRUM_HIGH_REAL_TIME, out dataEntry))
                    {
                        ReadingData.Add(new DescriptedItemViewModel("main realtime", ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " s"));
                    }

                    if (reading.Data.TryGetEntry(DataEntryId.XL23D_SPECTRUM_HIGH_LIVE_TIME, out dataEntry))
                    {
                        ReadingData.Add(new DescriptedItemViewModel("main livetime", ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " s"));
                    }

                    if (reading.Data.TryGetEntry(DataEntryId.XL23D_HIGH_HV_SET, out dataEntry))
                    {
                        ReadingData.Add(new DescriptedItemViewModel("high HV set", ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " kV"));
                    }

                    if (reading.Data.TryGetEntry(DataEntryId.XL23D_HIGH_HV_MONITOR, out dataEntry))
                    {
                        ReadingData.Add(new DescriptedItemViewModel("high HV monitor", ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " kV"));
                    }

                    if (reading.Data.TryGetEntry(DataEntryId.XL23D_HIGH_AC_SET, out dataEntry))
                    {
                        ReadingData.Add(new DescriptedItemViewModel("high AC set", ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " µA"));
                    }

                    if (reading.Data.TryGetEntry(DataEntryId.XL23D_HIGH_AC_MONITOR, out dataEntry))
                    {
                        ReadingData.Add(new DescriptedItemViewModel("high AC monitor", ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " µA"));
                    }

                    if (reading.Data.TryGetEntry(DataEntryId.XL23D_SPECTRUM_HIGH_AVERAGE_AC, out dataEntry))
                    {
                        ReadingData.Add(new DescriptedItemViewModel("high AC average", ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " µA"));
                    }
                }

                if (filterMask.HasFlag(Filter.LIGHT))
                {
                    if (reading.Data.TryGetEntry(DataEntryId.XL23D_SPECTRUM_LIGHT_REAL_TIME, out dataEntry))
                    {
                        ReadingData.Add(new DescriptedItemViewModel("main realtime", ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " s"));
                    }

                    if (reading.Data.TryGetEntry(DataEntryId.XL23D_SPECTRUM_LIGHT_LIVE_TIME, out dataEntry))
                    {
                        ReadingData.Add(new DescriptedItemViewModel("main livetime", ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " s"));
                    }

                    if (reading.Data.TryGetEntry(DataEntryId.XL23D_LIGHT_HV_SET, out dataEntry))
                    {
                        ReadingData.Add(new DescriptedItemViewModel("light HV set", ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " kV"));
                    }

                    if (reading.Data.TryGetEntry(DataEntryId.XL23D_LIGHT_HV_MONITOR, out dataEntry))
                    {
                        ReadingData.Add(new DescriptedItemViewModel("light HV monitor", ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " kV"));
                    }

                    if (reading.Data.TryGetEntry(DataEntryId.XL23D_LIGHT_AC_SET, out dataEntry))
                    {
                        ReadingData.Add(new DescriptedItemViewModel("light AC set", ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " µA"));
                    }

                    if (reading.Data.TryGetEntry(DataEntryId.XL23D_LIGHT_AC_MONITOR, out dataEntry))
                    {
                        ReadingData.Add(new DescriptedItemViewModel("light AC monitor", ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " µA"));
                    }

                    if (reading.Data.TryGetEntry(DataEntryId.XL23D_SPECTRUM_LIGHT_AVERAGE_AC, out dataEntry))
                    {
                        ReadingData.Add(new DescriptedItemViewModel("light AC average", ((float)dataEntry.Value).AsLocalString(ONE_TWO_DIGITS_DECIMALS) + " µA"));
                    }
                }
            }

            if (reading.Data.TryGetEntry(DataEntryId.XL23D_FAC_CAL_FILTER, out dataEntry))
            {
                ReadingData.Add(new DescriptedItemViewModel("cal filter", (string)dataEntry.Value));
            }

            if (reading.Data.TryGetEntry(DataEntryId.XL23D_FAC_CAL_SAMPLE_TYPE, out dataEntry))
            {
                ReadingData.Add(new DescriptedItemViewModel("cal sample type", (string)dataEntry.Value));
            }

            if (reading.Data.TryGetEntry(DataEntryId.XL23D_FAC_CAL_SAMPLE, out dataEntry))
            {
                ReadingData.Add(new DescriptedItemViewModel("cal sample", (string)dataEntry.Value));
            }
        }

        /// <summary>
        /// Reconciles editors with reading.UserData. Entries without an editor get a new one,
        /// entries with one refresh it, and editors whose Id no longer appears in the reading are
        /// unsubscribed and removed. Existing editors, and any edit in progress in them, survive a
        /// reading update.
        /// </summary>
        private void prepareUserData()
        {
            var newUserDataEntries = new List<UserDataEntry<string>>();
            var othersToUpdate = new List<UserDataEntry<string>>();

            var idsEditUserDataViewModelsToRemove = EditUserData.Select(vm => vm.Id).ToList();

            foreach (var userDataEntry in reading.UserData)
            {
                if (EditUserData.FirstOrDefault(vm => vm.IsViewModelFor(userDataEntry)) == null)
                {
                    newUserDataEntries.Add(userDataEntry);
                }
                else
                {
                    othersToUpdate.Add(userDataEntry);
                }

                // Every Id still in the reading is struck off, so what is left names editors whose
                // entry is gone.
                idsEditUserDataViewModelsToRemove.Remove(userDataEntry.Id);
            }

            foreach (var toRemoveId in idsEditUserDataViewModelsToRemove)
            {
                var removeViewModel = EditUserData.FirstOrDefault(vm => vm.Id.Equals(toRemoveId));
                try
                {
                    // The same four handlers that createEditUserDataViewModel subscribed are
                    // removed, so a removed editor can no longer trigger saves.
                    removeViewModel.ApplyRequested -= editUserDataViewModel_ApplyRequested;
                    removeViewModel.ApplySelectedRequested -= editUserDataViewModel_ApplySelectedRequested;
                    removeViewModel.DeleteRequested -= editUserDataViewModel_DeleteRequested;
                    removeViewModel.PropertyChanged -= editUserDataViewModel_PropertyChanged;
                }
                catch
                {
                }

                EditUserData.Remove(removeViewModel);
            }

            foreach (var entryToUpdate in othersToUpdate)
            {
                // This entry was found to have an editor in the first loop, so FirstOrDefault
                // returns one here.
                EditUserData.FirstOrDefault(vm => vm.IsViewModelFor(entryToUpdate)).UpdateUserDataEntry(entryToUpdate);
            }

            foreach (var newEntry in newUserDataEntries)
            {
                EditUserData.Add(createEditUserDataViewModel(newEntry));
            }
        }
        #endregion

        /// <summary>
        /// Creates an editor wired to four handlers: save, copy to selected readings, delete, and
        /// refresh of ApplyUserDataCommand when editing starts or stops.
        /// </summary>
        private EditUserDataViewModel createEditUserDataViewModel(UserDataEntry<string> userDataEntry)
        {
            var editUserDataViewModel = new EditUserDataViewModel(userDataEntry, readingDetailsViewModel);

            editUserDataViewModel.ApplyRequested += editUserDataViewModel_ApplyRequested;
            editUserDataViewModel.ApplySelectedRequested += editUserDataViewModel_ApplySelectedRequested;
            editUserDataViewModel.DeleteRequested += editUserDataViewModel_DeleteRequested;
            editUserDataViewModel.PropertyChanged += editUserDataViewModel_PropertyChanged;

            return editUserDataViewModel;
        }

        /// <summary>
        /// Maps an audit result to its localized message. Any value not listed returns an empty
        /// text, like NONE.
        /// </summary>
        private string getAuditResultMessage(Lanrilio.Elemental.XL23D.Audit.Result auditResult)
        {
            string passFailText = string.Empty;
            switch (auditResult)
            {
                // AUDIT_DISABLED and NONE give an empty text, so no audit row is shown.
                case Lanrilio.Elemental.XL23D.Audit.Result.AUDIT_DISABLED: // fall through intended
                case Lanrilio.Elemental.XL23D.Audit.Result.NONE:
                    break;
                case Lanrilio.Elemental.XL23D.Audit.Result.GOLD_PLATE_SUSPECT:
                    passFailText = LocalizedResources.GetStringResource("goldPlateSuspect");
                    break;
                case Lanrilio.Elemental.XL23D.Audit.Result.GOLD_PLATE_PROBABLE:
                    passFailText = LocalizedResources.GetStringResource("goldPlateProbable");
                    break;
                case Lanrilio.Elemental.XL23D.Audit.Result.GOLD_PLATE_NOT_DETECTED:
                    passFailText = LocalizedResources.GetStringResource("goldPlateNotDetected");
                    break;
                case Lanrilio.Elemental.XL23D.Audit.Result.HIGH_NI_CONTENT:
                    passFailText = LocalizedResources.GetStringResource("hightNickelContent");
                    break;
                case Lanrilio.Elemental.XL23D.Audit.Result.LOW_KARAT:
                    passFailText = LocalizedResources.GetStringResource("lowKarat");
                    break;
                case Lanrilio.Elemental.XL23D.Audit.Result.NON_STANDARD_KARAT:
                    passFailText = LocalizedResources.GetStringResource("nonStandardKarat");
                    break;
                case Lanrilio.Elemental.XL23D.Audit.Result.AUDIT_INCOMPLETE:
                    passFailText = LocalizedResources.GetStringResource("auditIncomplete");
                    break;
                case Lanrilio.Elemental.XL23D.Audit.Result.GOLD_NOT_PRESENT:
                    passFailText = LocalizedResources.GetStringResource("goldNotPresent");
                    break;
            }

            return passFailText;
        }

        /// <summary>
        /// Starts the suggestion searches once, and only for readings that can take a material.
        /// </summary>
        private void fillSuggtestions()
        {
            if (checkCanSetMaterial() && !suggestionsLoadingStarted)
            {
                suggestionsLoadingStarted = true;
                fillDisplayedMaterialsList();
            }
        }

        /// <summary>
        /// Valid element symbols count as elements. For XL23D and XL5 devices, "LEC" also counts
        /// after trimming, so "LEC " gives true there and false on other devices.
        /// </summary>
        private bool isElementOrLec(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return false;
            }
            if (Element.IsValidElementSymbol(name))
            {
                return true;
            }
            // LEC counts as an element row only for the XL23D and XL5 device groups.
            return (reading.DeviceType.GetDeviceGroup() == DeviceGroup.XL23D || reading.DeviceType.GetDeviceGroup() == DeviceGroup.XL5) && name.Trim().Equals("LEC");
        }

        /// <summary>
        /// All edits end here. The reading is marked locked in MainViewModel before the model is
        /// asked to update it.
        /// </summary>
        private void updateReadingAndLockUntilUpdate()
        {
            mainViewModel.SetReadingAsLocked(Reading);
            mainModel.UpdateReading(Reading);
        }

        #region EventHandlers

        /// <summary>
        /// Only the image command's availability is refreshed here, on the UI thread.
        /// </summary>
        private void licenseChanged(object sender, EventArgs e)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                OpenImageFileCommand?.RaiseCanExecuteChanged();
            });
        }

        /// <summary>
        /// Refreshes the localized getters and rebuilds the info rows, which contain localized
        /// labels and culture-formatted values.
        /// </summary>
        private void languageChanged(object sender, LanguageChangedEventArgs e)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                RaisePropertyChanged(nameof(ReadingMode));
                RaisePropertyChanged(nameof(ReadingOrigin));
                RaisePropertyChanged(nameof(ElementResultHeader));
                RaisePropertyChanged(nameof(ExtraResultHeader));
                prepareData();
            });
        }

        /// <summary>
        /// Raised by a user image view model after it changed the reading, so the change is saved.
        /// </summary>
        private void reading_Updated(object sender, EventArgs e)
        {
            updateReadingAndLockUntilUpdate();
        }

        private void editUserDataViewModel_ApplyRequested(object sender, EventArgs e)
        {
            updateReadingAndLockUntilUpdate();
        }

        /// <summary>
        /// Copies this editor's current entry value, converted with ToString, to the same Id in
        /// every selected reading.
        /// </summary>
        private void editUserDataViewModel_ApplySelectedRequested(object sender, EventArgs e)
        {
            if (sender is EditUserDataViewModel editUserDataViewModel)
            {
                var userDataEntry = editUserDataViewModel.UserDataEntry;

                readingDetailsViewModel.SetUserDataForSelectedReadings(userDataEntry.Id, userDataEntry.Value.ToString());
            }
        }

        /// <summary>
        /// Unsubscribes the editor, removes its entry from the reading and saves. The editor stays
        /// in EditUserData until prepareUserData removes it by Id; unsubscribing there again does
        /// nothing.
        /// </summary>
        private void editUserDataViewModel_DeleteRequested(object sender, EventArgs e)
        {
            if (sender is EditUserDataViewModel editUserDataViewModel)
            {
                try
                {
                    editUserDataViewModel.ApplyRequested -= editUserDataViewModel_ApplyRequested;
                    editUserDataViewModel.ApplySelectedRequested -= editUserDataViewModel_ApplySelectedRequested;
                    editUserDataViewModel.DeleteRequested -= editUserDataViewModel_DeleteRequested;
                    editUserDataViewModel.PropertyChanged -= editUserDataViewModel_PropertyChanged;
                }
                catch
                {
                }
                var reading = Reading;
                var userDataEntry = editUserDataViewModel.UserDataEntry;

                reading.UserData.Remove(userDataEntry);

                updateReadingAndLockUntilUpdate();
            }
        }

        /// <summary>
        /// Only IsBeingEdited matters here, because it decides whether ApplyUserDataCommand is
        /// enabled.
        /// </summary>
        private void editUserDataViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(EditUserDataViewModel.IsBeingEdited)))
            {
                ApplyUserDataCommand?.RaiseCanExecuteChanged();
            }
        }

        #endregion

        #endregion
    }
}
