/*
 * Connects a filters model to the UI. It keeps a list of SelectFilterViewModel wrappers in step
 * with the model's filter collection and exposes the model's current filter as one of those
 * wrappers. It also holds an edit filter that can be applied as an APPLIED_FILTER fixed filter or
 * saved as a named preset. Collection and current-filter events from the model are sent to the UI
 * thread before they touch the wrappers or the edit state. Saving rejects localized names that are
 * set aside for other uses, and it asks through handleInput before overwriting a stored preset
 * that has the same name.
 */
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModelInterfaces;
using Lanrilio.Localization;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Threading;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    public class FiltersViewModel: LocalViewModelBase
    {
        private readonly IFiltersModel filtersModel;
        private readonly IHandleInput handleInput;
        /// <summary>
        /// Wrappers in the same order as filtersModel.Filters; add and move events reuse the
        /// model's indexes on this list directly.
        /// </summary>
        private ObservableCollection<SelectFilterViewModel> filterViewModels;
        private RelayCommand applyFilterCommand;
        private RelayCommand saveFilterCommand;
        private bool filterToolExpanded;
        /// <summary>
        /// Localized appliedFilterName and activeSync texts for every available culture, with blank
        /// ones skipped; with two cultures this holds up to four entries. saveFilter refuses a
        /// preset whose name exactly matches one of them.
        /// </summary>
        private readonly string[] forbiddenNames;

        public EditFilterViewModel EditFilterViewModel { get; }

        /// <summary>
        /// Builds the set-aside names and the edit filter, subscribes to model events, and then
        /// copies the model's existing filters into wrappers.
        /// </summary>
        public FiltersViewModel(IFiltersModel filtersModel, IHandleInput handleInput)
        {
            this.filtersModel = filtersModel;
            this.handleInput = handleInput;

            // collect all forbidden names for filters (localized names of appliedFilterName and activeSync)
            var availableCultures = LocalizationHelper.GetAvailableCultures(typeof(Cobra.WindowsFrontend.Properties.Local)).ToArray();
            var forbidden = new List<string>();
            foreach (var culture in availableCultures)
            {
                var appliedFilterName = LocalizedResources.GetStringResource("appliedFilterName", culture);
                var activeSyncName = LocalizedResources.GetStringResource("activeSync", culture);
                if (!string.IsNullOrWhiteSpace(appliedFilterName))
                {
                    forbidden.Add(appliedFilterName);
                }

                if (!string.IsNullOrWhiteSpace(activeSyncName))
                {
                    forbidden.Add(activeSyncName);
                }
            }

            forbiddenNames = forbidden.ToArray();

            // Starts unnamed, so FilterName is empty and canSaveFilter stays false until the user
            // types a name.
            EditFilterViewModel = new EditFilterViewModel(new StorableFilter(string.Empty))
            {
                VisibleReadingFilters = ReadingFilters.USER_DATA | ReadingFilters.DATE | ReadingFilters.MATERIAL | ReadingFilters.TEST_RESULT | ReadingFilters.USER | ReadingFilters.DEVICES | ReadingFilters.ERRONEOUS | ReadingFilters.SYSTEM_CHECK
            };
            EditFilterViewModel.DataChanged += editFilterViewModel_DataChanged;

            filtersModel.Filters.CollectionChanged += filters_CollectionChanged;
            filtersModel.CurrentFilterChanged += filtersModel_CurrentFilterChanged;

            filterViewModels = new ObservableCollection<SelectFilterViewModel>();
            foreach (var filter in filtersModel.Filters)
            {
                filterViewModels.Add(new SelectFilterViewModel(filter));
            }
        }

        /// <summary>
        /// The constructor already creates the list, so this normally returns that same instance.
        /// </summary>
        public ObservableCollection<SelectFilterViewModel> Filters => filterViewModels ?? (filterViewModels = new ObservableCollection<SelectFilterViewModel>());

        /// <summary>
        /// The getter finds the wrapper whose Filter is the model's current filter by reference. It
        /// returns null when the model has none or no wrapper matches. The setter forwards only
        /// selections whose filter is in the model's collection, so null or unknown values are
        /// ignored.
        /// </summary>
        public SelectFilterViewModel CurrentFilter
        {
            get
            {
                if (filtersModel.CurrentFilter == null)
                {
                    return null;
                }

                // Each read of CurrentFilter also signals that FilterName changed, so the name box
                // refreshes along with the selection.
                RaisePropertyChanged(nameof(FilterName));
                return filterViewModels.FirstOrDefault(viewModel => viewModel.Filter == filtersModel.CurrentFilter);
            }
            set
            {
                var selectedFilter = value?.Filter;
                var currentReadingFilter = filtersModel.Filters.FirstOrDefault(filter => filter == selectedFilter);
                if (currentReadingFilter != null)
                {
                    filtersModel.ChangeCurrentFilter(currentReadingFilter);
                }
            }
        }

        /// <summary>
        /// Writes straight into the edit filter's name and re-checks SaveFilterCommand, because
        /// canSaveFilter depends on a non-empty name.
        /// </summary>
        public string FilterName
        {
            get => EditFilterViewModel.Filter.Name;
            set
            {
                EditFilterViewModel.Filter.Name = value;
                RaisePropertyChanged(nameof(FilterName));
                SaveFilterCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsFilterToolExpanded
        {
            get => filterToolExpanded;
            set => Set(nameof(IsFilterToolExpanded), ref filterToolExpanded, value);
        }

        /// <summary>
        /// Created on first use; editFilterViewModel_DataChanged refreshes its enabled state
        /// whenever the edit filter changes.
        /// </summary>
        public RelayCommand ApplyFilterCommand
        {
            get { return applyFilterCommand ?? (applyFilterCommand = new RelayCommand(applyFilterChanges, canApplyFilterChanges)); }
        }

        public RelayCommand SaveFilterCommand
        {
            get { return saveFilterCommand ?? (saveFilterCommand = new RelayCommand(saveFilter, canSaveFilter)); }
        }

        #region function delegates
        private void applyFilterChanges()
        {
            // Applying never changes the stored presets; it makes an APPLIED_FILTER filter from the
            // current readings and makes it current.
            var newFilter = new FixedFilter(FixedFilterTypes.APPLIED_FILTER, EditFilterViewModel.GetReadings());

            filtersModel.ChangeCurrentFilter(newFilter);
        }

        /// <summary>
        /// Refuses set-aside names, saves a new name as a new preset, and asks before overwriting a
        /// stored preset with the same name.
        /// </summary>
        private void saveFilter()
        {
            // Exact, case-sensitive comparison. The filter tool is collapsed while the warning
            // with its single ok button is shown, and it is expanded again once GetInput returns.
            if (forbiddenNames.Contains(FilterName))
            {
                IsFilterToolExpanded = false;
                handleInput.GetInput(LocalizedResources.GetStringResource("saveName", FilterName),
                    LocalizedResources.GetStringResource("presetWarning", FilterName),
                    LocalizedResources.GetStringResource("ok"), null);
                IsFilterToolExpanded = true;
                return;
            }

            // Matches only stored StorableFilters, using case-sensitive Equals; for example,
            // "Gold" does not match an existing "gold", so it is saved as a new preset.
            var existingFilter = filtersModel.Filters.FirstOrDefault(filter => filter is StorableFilter storableFilter && storableFilter.Name.Equals(FilterName) && storableFilter.GetStorage()) as StorableFilter;

            if (existingFilter == null)
            {
                filtersModel.SaveFilter(EditFilterViewModel.Filter);
            }
            else
            {
                // Runs on "yes". It checks storage again, then gives the edit filter the existing
                // StorageId so that SaveFilter writes over that stored entry.
                void editExistingFilter()
                {
                    if (existingFilter == null || !existingFilter.GetStorage())
                    {
                        return;
                    }

                    EditFilterViewModel.Filter.SetStorage(existingFilter.StorageId.Value);
                    filtersModel.SaveFilter(EditFilterViewModel.Filter);
                };

                // Only the "no" callback expands the tool again; after "yes" it stays collapsed.
                IsFilterToolExpanded = false;
                handleInput.GetInput(LocalizedResources.GetStringResource("saveName", FilterName),
                                                LocalizedResources.GetStringResource("filterAlreadyExists", FilterName),
                                                LocalizedResources.GetStringResource("yes"), LocalizedResources.GetStringResource("no"), editExistingFilter,
                                                () => IsFilterToolExpanded = true);
            }
        }

        private bool canApplyFilterChanges()
        {
            return EditFilterViewModel.IsValid;
        }

        private bool canSaveFilter()
        {
            return EditFilterViewModel.IsValid && !string.IsNullOrEmpty(FilterName);
        }
        #endregion function delegates

        /// <summary>
        /// Only the first old and new items are read, so a change that carries several items is
        /// handled as if it held one.
        /// </summary>
        private void filters_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var oldFilter = e.OldItems?.Count > 0 ? e.OldItems[0] as IFilter : null;
            var newFilter = e.NewItems?.Count > 0 ? e.NewItems[0] as IFilter : null;

            try
            {
                // CheckBeginInvokeOnUI runs the lambda at once on the UI thread and otherwise
                // queues it; a queued lambda runs outside this try block.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    switch (e.Action)
                    {
                        case NotifyCollectionChangedAction.Add:
                            var newViewModel = new SelectFilterViewModel(newFilter);
                            // NewStartingIndex is a position in the model's collection and is used
                            // unchanged here, which relies on both lists having the same order.
                            Filters.Insert(e.NewStartingIndex, newViewModel);
                            break;
                        case NotifyCollectionChangedAction.Remove:
                            SelectFilterViewModel removeViewModel = null;

                            // Stored filters are matched by StorageId and fixed filters by
                            // FixedFilterType. If no wrapper matches, nothing is removed.
                            if (oldFilter is StorableFilter oldRemoveStorableFilter)
                            {
                                removeViewModel = Filters.FirstOrDefault(viewModel =>
                                    viewModel.Filter.StorageId == oldRemoveStorableFilter.StorageId);
                            }
                            else if (oldFilter is FixedFilter oldRemoveFixedFilter)
                            {
                                removeViewModel = Filters.FirstOrDefault(viewModel =>
                                    viewModel.Filter is FixedFilter f &&
                                    f.FixedFilterType == oldRemoveFixedFilter.FixedFilterType);
                            }

                            if (removeViewModel != null)
                            {
                                Filters.Remove(removeViewModel);
                            }

                            break;
                        case NotifyCollectionChangedAction.Replace:
                            SelectFilterViewModel replaceViewModel = null;

                            if (oldFilter is StorableFilter oldReplaceStorableFilter)
                            {
                                replaceViewModel = Filters.FirstOrDefault(viewModel =>
                                    viewModel.Filter.StorageId == oldReplaceStorableFilter.StorageId);
                            }
                            else if (oldFilter is FixedFilter oldReplaceFixedFilter)
                            {
                                replaceViewModel = Filters.FirstOrDefault(viewModel =>
                                    viewModel.Filter is FixedFilter f &&
                                    f.FixedFilterType == oldReplaceFixedFilter.FixedFilterType);
                            }

                            if (replaceViewModel != null)
                            {
                                // The existing wrapper is kept and only its Filter is swapped, so
                                // bindings and selection that point to that wrapper object carry
                                // on.
                                replaceViewModel.Filter = newFilter;
                            }

                            break;
                        case NotifyCollectionChangedAction.Move:
                            Filters.Move(e.OldStartingIndex, e.NewStartingIndex);
                            break;
                        case NotifyCollectionChangedAction.Reset:
                            // Reset only empties the wrappers; it does not re-read the model's
                            // collection.
                            Filters.Clear();
                            break;
                    }
                });
            }
            catch (Exception exception)
            {
                logger.Error(exception, "Handling collection changes of the filters failed.");
            }
        }

        /// <summary>
        /// On the UI thread this collapses the tool, re-reads CurrentFilter and sets up the edit
        /// filter to match it. A stored preset is copied, so edits do not change it until it is
        /// saved. For example, selecting "Gold" gives an edit copy named Gold, and saving it
        /// triggers the overwrite prompt.
        /// </summary>
        private void filtersModel_CurrentFilterChanged(object sender, EventArgs e)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                IsFilterToolExpanded = false;

                RaisePropertyChanged(nameof(CurrentFilter));

                if (CurrentFilter?.Filter is StorableFilter storableFilter)
                {
                    EditFilterViewModel.Filter = new StorableFilter(storableFilter);
                }
                else if (CurrentFilter?.Filter is FixedFilter fixedFilter)
                {
                    // ALL and FILTERED start a blank edit filter; other fixed types such as
                    // APPLIED_FILTER keep the current edits.
                    if (fixedFilter.FixedFilterType == FixedFilterTypes.ALL || fixedFilter.FixedFilterType == FixedFilterTypes.FILTERED)
                    {
                        EditFilterViewModel.Filter = new StorableFilter(string.Empty);
                    }
                }

                logger.Trace($"Changed filter to {CurrentFilter?.Filter}");
            });
        }

        /// <summary>
        /// Any edit can change IsValid or the name, so both commands re-check whether they can run.
        /// </summary>
        private void editFilterViewModel_DataChanged(object sender, EventArgs e)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                ApplyFilterCommand.RaiseCanExecuteChanged();
                SaveFilterCommand.RaiseCanExecuteChanged();
            });
        }

        private static Logger logger = LogManager.GetCurrentClassLogger();
    }
}
