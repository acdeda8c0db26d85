using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Exporting.CommonExportSettings;
using Lanrilio.Extentions;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    /// <summary>
    /// Exposes a FiltersUsedDataSetting: the filter level names and the Filters flags.
    /// </summary>
    public class FiltersUsedExportDataSettingViewModel : ExportDataSettingViewModel
    {
        #region Data

        /// <summary>
        /// The data setting used by this instance.
        /// </summary>
        protected FiltersUsedDataSetting dataSetting;

        /// <summary>
        /// The backing store for the <see cref="FilterDurationsMap"/> property.
        /// </summary>
        protected PropertyMap<FilterExportSettings, bool> filterDurationsMap;

        #endregion Data

        public FiltersUsedExportDataSettingViewModel(FiltersUsedDataSetting dataSetting) : base(dataSetting)
        {
            this.dataSetting = dataSetting;
        }//Constructor

        #region Properties

        /// <summary>
        /// The string describing the data shown if the filter level is high.
        /// </summary>
        public string NameHigh
        {
            get => dataSetting.NameHigh;
            set => set(() => dataSetting.NameHigh = value ?? string.Empty, nameof(NameHigh));
        }

        /// <summary>
        /// The string describing the data shown if the filter level is light.
        /// </summary>
        public string NameLight
        {
            get => dataSetting.NameLight;
            set => set(() => dataSetting.NameLight = value ?? string.Empty, nameof(NameLight));
        }

        /// <summary>
        /// The string describing the data shown if the filter level is low.
        /// </summary>
        public string NameLow
        {
            get => dataSetting.NameLow;
            set => set(() => dataSetting.NameLow = value ?? string.Empty, nameof(NameLow));
        }

        /// <summary>
        /// The string describing the data shown if the filter level is main.
        /// </summary>
        public string NameMain
        {
            get => dataSetting.NameMain;
            set => set(() => dataSetting.NameMain = value ?? string.Empty, nameof(NameMain));
        }

        /// <summary>
        /// Gets the displayable version of the <see cref="FiltersUsedDataSetting.Filters"/> property.
        /// </summary>
        public PropertyMap<FilterExportSettings, bool> FilterDurationsMap => filterDurationsMap ?? (filterDurationsMap = new PropertyMap<FilterExportSettings, bool>(getFilterDurations, setFilterDurations));

        #endregion Properties

        #region Functions

        /// <summary>
        /// Sets the inclusion of filter data to the <see cref="FiltersUsedDataSetting.Filters"/> based on the given key and value.
        /// </summary>
        /// <param name="key">The key of the filter to be included.</param>
        /// <param name="value">If <c>True</c> the given key will be included, else excluded.</param>
        private void setFilterDurations(FilterExportSettings key, bool value)
        {
            // USED and NONE exclude each other: turning one on clears the other.
            if (key == FilterExportSettings.USED & value)
            {
                dataSetting.Filters = dataSetting.Filters.IncludeFlag(FilterExportSettings.USED).ExcludeFlag(FilterExportSettings.NONE);
            }
            else if (key == FilterExportSettings.NONE & value)
            {
                dataSetting.Filters = dataSetting.Filters.ExcludeFlag(FilterExportSettings.USED).IncludeFlag(FilterExportSettings.NONE);
            }
            else if (value)
            {
                dataSetting.Filters = dataSetting.Filters.IncludeFlag(key);
            }
            else if (!value)
            {
                dataSetting.Filters = dataSetting.Filters.ExcludeFlag(key);
            }

            // Raised even when the flags did not change, unlike the checked raise used in
            // ResultExportDataSettingViewModel.
            RaisePropertyChanged(nameof(FilterDurationsMap));
        }//Function setFilterDurations

        /// <summary>
        /// Gets whether the given key is included in the <see cref="FiltersUsedDataSetting.Filters"/> or not.
        /// </summary>
        /// <param name="key">The key of the filter to be checked.</param>
        /// <returns><c>True</c> if the given key is included in <see cref="FiltersUsedDataSetting.Filters"/>, <c>False</c> otherwise.</returns>
        private bool getFilterDurations(FilterExportSettings key)
        {
            return dataSetting.Filters.HasFlag(key);
        }//Function getFilterDurations

        #endregion Functions
    }//Class FiltersUsedExportDataSettingViewModel
}//Namespace
