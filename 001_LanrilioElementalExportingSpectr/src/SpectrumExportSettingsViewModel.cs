/*
 * Exposes the spectrum filter of a SpectrumExportSettings instance to a view as one of four
 * localizing wrapper objects. The view model keeps a reference to the settings object it was
 * given, so a selection made in the view is written straight into that object.
 */
namespace Lanrilio.Elemental.Exporting.SpectrumExport
{
    #region Using Directives

    using Lanrilio.Elemental.XL23D;
    using Lanrilio.Extentions;
    using Lanrilio.Localization;
    using GalaSoft.MvvmLight;
    using System.Linq;

    #endregion Using Directives

    public class SpectrumExportSettingsViewModel : ViewModelBase
    {
        #region Private Fields

        private SpectrumExportSettings exportSettings;
        private ObjectLocalizingViewModel<Lanrilio.Elemental.XL23D.Filter>[] filtersXL23D;

        #endregion Private Fields

        #region Public Constructors

        public SpectrumExportSettingsViewModel(SpectrumExportSettings exportSettings)
        {
            this.exportSettings = exportSettings;
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Built once, on first read, by implicitly converting each of the four Filter values into
        /// a wrapper.
        /// </summary>
        public ObjectLocalizingViewModel<Lanrilio.Elemental.XL23D.Filter>[] FiltersXL23D => filtersXL23D ?? (filtersXL23D = new ObjectLocalizingViewModel<Lanrilio.Elemental.XL23D.Filter>[]
        {
            Lanrilio.Elemental.XL23D.Filter.LIGHT,
            Lanrilio.Elemental.XL23D.Filter.LOW,
            Lanrilio.Elemental.XL23D.Filter.MAIN,
            Lanrilio.Elemental.XL23D.Filter.HIGH
        });

        public ObjectLocalizingViewModel<Lanrilio.Elemental.XL23D.Filter> SpectrumFilter
        {
            get
            {
                // Matches on Value, so a settings filter that is not one of these four yields
                // null.
                return FiltersXL23D.FirstOrDefault(localFilterVM => localFilterVM.Value == this.exportSettings.SpectrumFilter);
            }
            set
            {
                // The wrapper is converted back to a Filter implicitly on assignment.
                this.exportSettings.SpectrumFilter = value;
            }
        }
        #endregion Public Properties
    }
}
