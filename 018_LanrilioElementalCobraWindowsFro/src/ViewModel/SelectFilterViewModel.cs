/*
 * Presents one filter in a filter list. It shows a display name, whether the filter is a fixed
 * built-in one, and a delete command for stored filters. Names come from the filter's stored Name
 * or, for fixed filters, from localized resources chosen by the fixed filter type. Deletion asks
 * for confirmation through IHandleInput and then hands the filter to IFiltersModel. The services
 * are looked up from App when the view model is built.
 */
using Lanrilio.Localization;
using Lanrilio.Elemental.Cobra.Common;
using GalaSoft.MvvmLight.CommandWpf;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModelInterfaces;
using NLog;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    public class SelectFilterViewModel : LocalViewModelBase
    {
        #region SERVICES
        protected IFilter filter;
        protected IFiltersModel filtersModel;
        protected IHandleInput handleInput;
        #endregion

        #region COMMANDS
        protected RelayCommand commandDelete;
        #endregion

        private static Logger logger = LogManager.GetCurrentClassLogger();

        //constructor
        public SelectFilterViewModel(IFilter filter)
        {
            this.filtersModel = App.GetServiceInstance<IFiltersModel>();
            this.handleInput = App.GetServiceInstance<IHandleInput>();
            this.filter = filter;
            LocalizedResources.AddLanguageChangedHandler(localizedResources_LanguageChanged);
        }

        #region PUBLIC
        #region PROPERTIES
        public IFilter Filter
        {
            get { return filter; }
            set
            {
                // FilterName, IsFixed and CanDeleteFilter are all derived from the filter, so
                // swapping it re-announces them and makes the delete command check CanExecute
                // again.
                this.filter = value;
                RaisePropertyChanged("FilterName");
                RaisePropertyChanged("IsFixed");
                RaisePropertyChanged("CanDeleteFilter");
                this.CommandDelete.RaiseCanExecuteChanged();
            }
        }

        public string FilterName
        {
            get { return getFilterName(); }
        }

        public bool IsFixed
        {
            get { return filter is FixedFilter; }
        }

        public bool CanDeleteFilter
        {
            // Whether deleting is allowed follows the filter's GetStorage result; the delete
            // command's CanExecute uses this same value.
            get { return filter.GetStorage(); }
        }
        #endregion
        #region COMMANDS
        public RelayCommand CommandDelete
        {
            get
            {
                return commandDelete ?? (commandDelete =
                    new RelayCommand(() =>
                    {
                        // Shows a confirmation with the filter's name in the message and passes
                        // deleteFilter to the input handler together with the delete and cancel
                        // labels.
                        this.handleInput.GetInput(LocalizedResources.GetStringResource("filterSettings"),
                            LocalizedResources.GetStringResource("deleteFilterMessage", FilterName),
                            LocalizedResources.GetStringResource("delete"), LocalizedResources.GetStringResource("cancel"),
                            deleteFilter);
                    }, () => CanDeleteFilter));
            }
        }
        #endregion
        #endregion

        #region PRIVATE
        private string getFilterName()
        {
            if (filter is StorableFilter storableFilter) { return ((StorableFilter)storableFilter).Name; }
            else if (filter is FixedFilter)
            {
                // Fixed filters have no stored name, so each fixed type maps to its own resource;
                // for example, LAST_SYNCED_READINGS with the model's count set to 50 inserts "50"
                // into the lastSyncReadings text.
                switch (((FixedFilter)filter).FixedFilterType)
                {
                    case FixedFilterTypes.CURRENT_SYNC: return LocalizedResources.GetStringResource("activeSync");
                    case FixedFilterTypes.LAST_SYNCED_READINGS: return LocalizedResources.GetStringResource("lastSyncReadings", filtersModel.NumberOfLastSyncronizedReadingsToDisplay.ToString());
                    case FixedFilterTypes.APPLIED_FILTER: return LocalizedResources.GetStringResource("appliedFilterName");
                    // Fixed types not listed here, and filters of any other kind, get literal
                    // placeholder names instead of resources.
                    default: return "UNKNOWN FIXED FILTER";
                }
            }
            else return "UNKNOWN FILTER TYPE";
        }

        private void deleteFilter()
        {
            // The cast gives null for any filter that is not a StorableFilter.
            filtersModel.DeleteFilter(filter as StorableFilter);
        }

        private void localizedResources_LanguageChanged(object sender, LanguageChangedEventArgs e)
        {
            // Fixed-filter names are localized, so they must be re-read when the language changes.
            RaisePropertyChanged("FilterName");
        }
        #endregion
    }
}
