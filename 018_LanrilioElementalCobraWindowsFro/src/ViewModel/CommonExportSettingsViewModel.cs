/*
 * Edits which data items an export settings object exports and in what order. Assigning
 * ExportSettings splits the default data items into an available list sorted by Name and a
 * selected list in stored order. It also resets the editor cache and asks the matching export
 * plugin for a view model of its own settings. Commands move items between the lists or reorder
 * the selected list, and each change writes that order back into ExportSettings.ExportDataSettings
 * and raises PreviewChanged. When exactly one selected item is chosen, its editor is built or
 * taken from a per-Id cache and exposed as SelectedExportDataViewModel. ExportSettings must be
 * assigned before commands or selection handlers run.
 */
using Lanrilio.Elemental.Exporting;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.Common.Licensing;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using Lanrilio.Elemental.Exporting.CommonExportSettings;
using System.Collections.Generic;
using Lanrilio.Localization;
using NLog;
using System.Linq;
using Lanrilio.Extentions;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    public class CommonExportSettingsViewModel : LocalServiceViewModelBase
    {
        #region constructors

        public CommonExportSettingsViewModel()
        {
            LocalizedResources.AddLanguageChangedHandler(localizedResources_LanguageChanged);
            SelectedAvailableData.CollectionChanged += selectedAvailableData_CollectionChanged;
            SelectedSelectedData.CollectionChanged += selectedSelectedData_CollectionChanged;

            // ugly work around, update of uptable added field on bottom of page
            LicensingHelper.LicenseUpdated += licensingHelper_LicenseUpdated;
        }

        #endregion
        #region static fields

        private static Logger logger = LogManager.GetCurrentClassLogger();

        #endregion
        #region fields

        /// <summary>
        /// Backing field of ExportSettings; stays null until the setter runs, and
        /// updateSelectedData and ExportSettingsName write into it, so they need it assigned first.
        /// </summary>
        protected ExportSettingsBase exportSettings;
        protected RelayCommand removeSelectedCommand;
        protected RelayCommand moveSelectedUpCommand;
        protected RelayCommand moveSelectedDownCommand;
        protected RelayCommand addToSelectionCommand;

        protected ExportDataSettingViewModel selectedExportDataViewModel;

        /// <summary>
        /// Editors for selected items, keyed by ExportDataSettingIds so choosing the same item
        /// again reuses its editor; created or emptied in the ExportSettings setter, and entries
        /// are dropped by removeSelected.
        /// </summary>
        protected Dictionary<ExportDataSettingIds, ExportDataSettingViewModel> editCache;

        #endregion
        #region events

        public event EventHandler PreviewChanged;

        #endregion
        #region properties

        public ObservableCollection<ExportDataSettingViewModel> AvailableData { get; protected set; } = new ObservableCollection<ExportDataSettingViewModel>();
        public ObservableCollection<ExportDataSettingViewModel> SelectedData { get; protected set; } = new ObservableCollection<ExportDataSettingViewModel>();
        public ObservableCollection<ExportDataSettingViewModel> SelectedAvailableData { get; protected set; } = new ObservableCollection<ExportDataSettingViewModel>();
        public ObservableCollection<ExportDataSettingViewModel> SelectedSelectedData { get; protected set; } = new ObservableCollection<ExportDataSettingViewModel>();

        /// <summary>
        /// False while no settings are assigned; IsAvailable also needs a professional license and
        /// is re-raised by licensingHelper_LicenseUpdated.
        /// </summary>
        public bool IsUsed => exportSettings?.UseExportDataSettings ?? false;

        public bool IsAvailable => IsUsed && LicensingHelper.HasProfessionalLicense;

        public ExportSettingsBase ExportSettings
        {
            get => exportSettings;
            set
            {
                // Both lists are rebuilt from scratch on every assignment, so view models from
                // earlier settings are discarded.
                SelectedData.Clear();
                AvailableData.Clear();

                // The cache is created here on first use, which is why the commands and selection
                // handler depend on ExportSettings being set; old editors are bound to the
                // previous settings' objects, so they are cleared.
                if (editCache == null)
                    editCache = new Dictionary<ExportDataSettingIds, ExportDataSettingViewModel>();
                else
                    editCache.Clear();

                exportSettings = value;

                // Ids already in the export are left out of the available list: defaults with Ids
                // A, B, C and a selected B give available A and C.
                var selectedIds = exportSettings.ExportDataSettings.Select(setting => setting.Id).ToArray();

                // Defaults are built for the current UI culture and sorted by Name; removeSelected
                // relies on this order when it re-inserts items.
                var availableData = exportSettings.GetAllDefaultExportDataSettings(LocalizationHelper.CurrentCultureInfo)
                    .Where(setting => !selectedIds.Contains(setting.Id))
                    .Select(setting => new ExportDataSettingViewModel(setting))
                    .OrderBy(setting => setting.Name);
                var selectedData = exportSettings.ExportDataSettings
                    .Select(settings => new ExportDataSettingViewModel(settings));

                foreach (var item in availableData)
                    AvailableData.Add(item);
                foreach (var item in selectedData)
                    SelectedData.Add(item);

                // Clearing the editor also detaches its PropertyChanged handler. Next, the export
                // plugin whose settings type equals the runtime type of the settings supplies the
                // plugin-specific editor; a result that is not a ViewModelBase is only logged.
                SelectedExportDataViewModel = null;

                // the exports loader instance juggling is not the best idea but we have no other way to match the settings to its type currently
                if (App.Current.ExportLoader.Plugins.FirstOrDefault(export =>
                                             export.ExportSettingsType == exportSettings.GetType()).GetSettingsViewModel(ExportSettings) is ViewModelBase view)
                    ExportSettingsViewModel = view;
                else
                    logger.Error($"View model to edit the export '{ExportSettings?.Name ?? "NULL"}' is null. Aborting.");

                // handles all data update
                checkRaisePropertyChanged(nameof(ExportSettings),
                                          nameof(SelectedExportDataViewModel),
                                          nameof(ExportName),
                                          nameof(ExportSettingsViewModel),
                                          nameof(IsUsed),
                                          nameof(IsAvailable),
                                          nameof(ExportSettingsName));
            }
        }

        public string ExportSettingsName
        {
            get => ExportSettings?.Name ?? string.Empty;
            // Renaming raises PreviewChanged so listeners rebuild the preview.
            set
            {
                set(() => ExportSettings.Name = value);

                PreviewChanged?.Invoke(this, new EventArgs());
            }
        }

        public ViewModelBase ExportSettingsViewModel { get; set; }

        public string ExportName => ExportSettings?.GetLocalizedTypeName(LocalizationHelper.CurrentCultureInfo) ?? string.Empty;

        /// <summary>
        /// Each command is created on first access and the same instance is returned afterwards.
        /// </summary>
        public RelayCommand MoveSelectedUpCommand => moveSelectedUpCommand ?? (moveSelectedUpCommand = new RelayCommand(moveSelectedUp, false));

        public RelayCommand MoveSelectedDownCommand => moveSelectedDownCommand ?? (moveSelectedDownCommand = new RelayCommand(moveSelectedDown, false));

        public RelayCommand AddToSelectionCommand => addToSelectionCommand ?? (addToSelectionCommand = new RelayCommand(addToSelection, false));

        public RelayCommand RemoveSelectedCommand => removeSelectedCommand ?? (removeSelectedCommand = new RelayCommand(removeSelected, false));

        /// <summary>
        /// The setter raises no change notification; the selection handler and the ExportSettings
        /// setter notify instead. It moves the PropertyChanged subscription so only the current
        /// editor's edits raise PreviewChanged.
        /// </summary>
        public ExportDataSettingViewModel SelectedExportDataViewModel
        {
            get => selectedExportDataViewModel;
            set
            {
                if (selectedExportDataViewModel != null)
                    selectedExportDataViewModel.PropertyChanged -= selectedExportDataViewModel_PropertyChanged;

                selectedExportDataViewModel = value;

                if (value != null)
                    selectedExportDataViewModel.PropertyChanged += selectedExportDataViewModel_PropertyChanged;
            }
        }

        #endregion
        #region methods

        /// <summary>
        /// Replaces the settings' list with a new list of each selected item's ExportDataSetting,
        /// so the order of SelectedData becomes the export order; each command ends here.
        /// </summary>
        protected void updateSelectedData()
        {
            exportSettings.ExportDataSettings = SelectedData.Select(sd => sd.ExportDataSetting).ToList();

            // notify that the preview must be recreated
            PreviewChanged?.Invoke(this, new EventArgs());


        }

        protected void moveSelectedUp()
        {
            if (SelectedSelectedData.None())
                return;

            // Smallest index among the chosen items. If it is 0 the block is already at the top,
            // and -1 (an item missing from SelectedData) also stops the move.
            int lowestIndex = SelectedData.IndexOf(SelectedSelectedData.First());
            foreach (var item in SelectedSelectedData)
                lowestIndex = Math.Min(lowestIndex, SelectedData.IndexOf(item));
            if (lowestIndex <= 0)
                return;

            var indecesToMove = new List<int>();
            foreach (var item in SelectedSelectedData)
                indecesToMove.Add(SelectedData.IndexOf(item));
            // Ascending order matters: with chosen items at 2 and 3, Move(2,1) then Move(3,2)
            // shifts both up by one. Descending, Move(3,2) would push the first item to 3, and
            // Move(2,1) would move the second item a second time.
            indecesToMove = indecesToMove.OrderBy(i => i).ToList();

            foreach (var i in indecesToMove)
                SelectedData.Move(i, i - 1);

            updateSelectedData();

            // notify that the preview must be recreated
            PreviewChanged?.Invoke(this, new EventArgs());
        }

        protected void moveSelectedDown()
        {
            if (SelectedSelectedData.None())
                return;

            // Largest index among the chosen items; if it is the last index, nothing moves.
            int highestIndex = SelectedData.IndexOf(SelectedSelectedData.First());
            foreach (var item in SelectedSelectedData)
                highestIndex = Math.Max(highestIndex, SelectedData.IndexOf(item));
            if (highestIndex >= SelectedData.Count - 1)
                return;

            var indecesToMove = new List<int>();
            foreach (var item in SelectedSelectedData)
                indecesToMove.Add(SelectedData.IndexOf(item));
            // Descending order keeps earlier moves from shifting indexes still to be moved: in a
            // list of 5 with chosen items at 1 and 2, Move(2,3) runs before Move(1,2).
            indecesToMove = indecesToMove.OrderByDescending(i => i).ToList();

            foreach (var i in indecesToMove)
                SelectedData.Move(i, i + 1);

            updateSelectedData();

            // notify that the preview must be recreated
            PreviewChanged?.Invoke(this, new EventArgs());
        }

        protected void addToSelection()
        {
            // Iterates a snapshot, so changes to SelectedAvailableData during the loop cannot
            // break the enumeration.
            foreach (var item in SelectedAvailableData.ToArray())
            {
                // The new selected entry wraps a copy of the setting rather than the available
                // item's own object.
                var setting = item.ExportDataSetting.Copy() as ExportDataSetting;

                // Add to selected data
                SelectedData.Add(new ExportDataSettingViewModel(setting));

                // remove from available data
                AvailableData.Remove(item);
            }

            updateSelectedData();
        }

        protected void removeSelected()
        {
            var dataToRemove = SelectedSelectedData.ToArray();

            // A sorted working copy finds where each returned item belongs. With available names
            // A, C, D, returning B sorts to A, B, C, D, so B is inserted at index 1, keeping
            // AvailableData ordered by Name.
            var ad = AvailableData.ToList();

            foreach (var item in dataToRemove)
            {
                // The removed view model itself, not a copy, goes back to the available list.
                SelectedData.Remove(item);
                ad.Add(item);

                // sort again
                ad = ad.OrderBy(setting => setting.Name).ToList();

                AvailableData.Insert(ad.IndexOf(item), item);

                // Dropping the cached editor means a later re-add builds a fresh editor for the
                // new copy instead of reusing one bound to the removed setting.
                editCache.Remove(item.ExportDataSetting.Id);
            }

            updateSelectedData();
        }

        /// <summary>
        /// Attached only to the current SelectedExportDataViewModel, so any property edit in the
        /// active editor requests a new preview.
        /// </summary>
        protected void selectedExportDataViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // notify that the preview must be recreated
            PreviewChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Returns null on a miss so callers can chain it with ?? cacheEditorViewModel.
        /// </summary>
        protected ExportDataSettingViewModel getEditorViewModelFromCache(ExportDataSettingIds id)
        {
            if (editCache.ContainsKey(id))
                return editCache[id];

            return null;
        }

        /// <summary>
        /// Dictionary.Add throws on an existing key, so this is only called after a cache miss; it
        /// returns the view model so the ?? chain can assign it.
        /// </summary>
        protected ExportDataSettingViewModel cacheEditorViewModel(ExportDataSettingIds id, ExportDataSettingViewModel viewModel)
        {
            editCache.Add(id, viewModel);

            return viewModel;
        }

        /// <summary>
        /// An editor is built or reused only when exactly one item is chosen; zero or several
        /// chosen items clear it. Each specialized editor wraps the same setting object cast to its
        /// concrete type, so its edits apply to the entry in SelectedData.
        /// </summary>
        protected void selectedSelectedData_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (SelectedSelectedData.Count == 1)
            {
                var setting = SelectedSelectedData.First().ExportDataSetting;
                // Ids grouped below share the plain ExportDataSettingViewModel; an Id not listed
                // gets no editor.
                switch (setting.Id)
                {
                    case ExportDataSettingIds.DRILL_DOWN:        SelectedExportDataViewModel = getEditorViewModelFromCache(setting.Id) ?? cacheEditorViewModel(setting.Id, new DrillDownExportDataSettingViewModel((DrillDownDataSetting)setting)); break;
                    case ExportDataSettingIds.FILTERS_USED:      SelectedExportDataViewModel = getEditorViewModelFromCache(setting.Id) ?? cacheEditorViewModel(setting.Id, new FiltersUsedExportDataSettingViewModel((FiltersUsedDataSetting)setting)); break;
                    case ExportDataSettingIds.PASS_FAIL:         SelectedExportDataViewModel = getEditorViewModelFromCache(setting.Id) ?? cacheEditorViewModel(setting.Id, new PassFailExportDataSettingViewModel((PassFailDataSetting)setting)); break;
                    case ExportDataSettingIds.READING_TIMESTAMP: SelectedExportDataViewModel = getEditorViewModelFromCache(setting.Id) ?? cacheEditorViewModel(setting.Id, new ReadingTimestampExportDataSettingViewModel((ReadingTimeStampDataSetting)setting)); break;
                    case ExportDataSettingIds.RESULTS:           SelectedExportDataViewModel = getEditorViewModelFromCache(setting.Id) ?? cacheEditorViewModel(setting.Id, new ResultExportDataSettingViewModel((ResultDataSetting)setting)); break;
                    case ExportDataSettingIds.TEST_RESULT:       SelectedExportDataViewModel = getEditorViewModelFromCache(setting.Id) ?? cacheEditorViewModel(setting.Id, new TestResultExportDataSettingViewModel((TestResultDataSetting)setting)); break;
                    case ExportDataSettingIds.USER_DATA:         SelectedExportDataViewModel = getEditorViewModelFromCache(setting.Id) ?? cacheEditorViewModel(setting.Id, new UserDataExportDataSettingViewModel((UserDataDataSetting)setting)); break;
                    case ExportDataSettingIds.MATERIAL:         SelectedExportDataViewModel = getEditorViewModelFromCache(setting.Id) ?? cacheEditorViewModel(setting.Id, new MaterialExportDataSettingViewModel((MaterialDataSetting)setting)); break;

                    //settings without more than the basic ExportDataSettingViewModel
                    case ExportDataSettingIds.DURATION:
                    case ExportDataSettingIds.READING_NUMBER:
                    case ExportDataSettingIds.MODE:
                    case ExportDataSettingIds.SERIAL_NUMBER:
                    case ExportDataSettingIds.DEVICE_NAME:
                    case ExportDataSettingIds.UNIT:
                    case ExportDataSettingIds.USER_LOGIN:
                    case ExportDataSettingIds.SIGMA_VALUE:
                    case ExportDataSettingIds.SEQUENCE:
                    case ExportDataSettingIds.SPOT_SIZE:
                    case ExportDataSettingIds.THICKNESS_CORRECTION:
                    case ExportDataSettingIds.AUDIT:
                    case ExportDataSettingIds.MATRIX_ELEMENT:
                    case ExportDataSettingIds.CONDITION_NAMES:
                    case ExportDataSettingIds.CONDITION_TIMES:
                        SelectedExportDataViewModel = getEditorViewModelFromCache(setting.Id) ?? cacheEditorViewModel(setting.Id, new ExportDataSettingViewModel(setting)); break;

                    default: SelectedExportDataViewModel = null; break;
                }
            }
            else
                SelectedExportDataViewModel = null;

            // Needed because the SelectedExportDataViewModel setter raises nothing itself.
            RaisePropertyChanged(nameof(SelectedExportDataViewModel));
        }

        protected void selectedAvailableData_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) { }

        /// <summary>
        /// The license can change after the view is built, so IsAvailable is re-evaluated.
        /// </summary>
        protected void licensingHelper_LicenseUpdated(object sender, LicenseUpdatedEventArgs e)
        {
            RaisePropertyChanged(nameof(IsAvailable));
        }

        protected void localizedResources_LanguageChanged(object sender, LanguageChangedEventArgs e)
        {
            // ExportName is localized with the current culture, so bindings must read it again
            // after a language switch.
            RaisePropertyChanged(nameof(ExportName));
        }

        #endregion
    }
}
