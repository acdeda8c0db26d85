using Lanrilio.Elemental.Exporting.CommonExportSettings;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    /// <summary>
    /// A view model for a data setting to be exported.
    /// </summary>
    public class ExportDataSettingViewModel : LocalViewModelBase
    {
        private bool isAvailable = true;

        /// <summary>
        /// Initialises a new instance of the <see cref="ExportDataSettingViewModel"/> class.
        /// </summary>
        /// <param name="setting">The data setting.</param>
        public ExportDataSettingViewModel(ExportDataSetting setting)
        {
            ExportDataSetting = setting;
            // Name is resolved from the current language on every read, so this handler only has
            // to tell the view to read it again after a language switch.
            LocalizedResources.AddLanguageChangedHandler(localizedResources_LanguageChanged);
        }

        /// <summary>
        /// The name to display for the data setting.
        /// </summary>
        public string Name => getName();

        /// <summary>
        /// Gets or sets the name to export the data settings as.
        /// </summary>
        public virtual string ExportPropertyName
        {
            get
            {
                return ExportDataSetting.ExportPropertyName;
            }
            set
            {
                @set(() =>
                {
                    // A null name is stored as an empty string, so the setting never receives null
                    // from this setter. Both ExportPropertyName and UsesExportPropertyName are
                    // raised because the second is derived from the first.
                    ExportDataSetting.ExportPropertyName = value ?? string.Empty;
                }, nameof(ExportPropertyName), nameof(UsesExportPropertyName));
            }
        }
        /// <summary>
        /// Gets a value indicating whether <see cref="ExportPropertyName"/> is a string or <see langword="null"/>.
        /// </summary>
        public bool UsesExportPropertyName => ExportPropertyName != null;
        /// <summary>
        /// Gets or sets a value indicating whether the export data setting
        /// is available or not (<see langword="true"/> on default).
        /// </summary>
        public bool IsAvailable
        {
            get => isAvailable;
            set => Set(nameof(IsAvailable), ref isAvailable, value);
        }
        /// <summary>
        /// The respective <see cref="Lanrilio.Elemental.Exporting.CommonExportSettings.ExportDataSetting"/>.
        /// </summary>
        public ExportDataSetting ExportDataSetting { get; }

        /// <summary>
        /// Gets the name of the view model's data setting - to be displayed in the GUI.
        /// </summary>
        /// <returns>The name of the view model's data setting</returns>
        protected string getName()
        {
            // Each known id maps to a localisation key. An id without a case here shows an empty
            // name in the list rather than failing.
            switch (ExportDataSetting.Id)
            {
                case ExportDataSettingIds.DURATION:
                    return LocalizedResources.GetStringResource("duration");
                case ExportDataSettingIds.RESULTS:
                    return LocalizedResources.GetStringResource("elements");
                case ExportDataSettingIds.READING_TIMESTAMP:
                    return LocalizedResources.GetStringResource("readingTimestamp");
                case ExportDataSettingIds.MODE:
                    return LocalizedResources.GetStringResource("readingMode");
                case ExportDataSettingIds.READING_NUMBER:
                    return LocalizedResources.GetStringResource("readingNumber");
                case ExportDataSettingIds.SERIAL_NUMBER:
                    return LocalizedResources.GetStringResource("serialNumber");
                case ExportDataSettingIds.DEVICE_NAME:
                    return LocalizedResources.GetStringResource("deviceName");
                case ExportDataSettingIds.UNIT:
                    return LocalizedResources.GetStringResource("unit");
                case ExportDataSettingIds.USER_DATA:
                    return LocalizedResources.GetStringResource("userdata");
                case ExportDataSettingIds.USER_LOGIN:
                    return LocalizedResources.GetStringResource("user");
                case ExportDataSettingIds.MATERIAL:
                    return LocalizedResources.GetStringResource("material");
                case ExportDataSettingIds.TEST_RESULT:
                    return LocalizedResources.GetStringResource("testResult");
                case ExportDataSettingIds.SIGMA_VALUE:
                    return LocalizedResources.GetStringResource("sigmaValue");
                case ExportDataSettingIds.AUDIT:
                    return LocalizedResources.GetStringResource("audit");
                case ExportDataSettingIds.DRILL_DOWN:
                    return LocalizedResources.GetStringResource("drillDown");
                case ExportDataSettingIds.FILTERS_USED:
                    return LocalizedResources.GetStringResource("filtersused");
                case ExportDataSettingIds.THICKNESS_CORRECTION:
                    return LocalizedResources.GetStringResource("thicknesscorrection");
                case ExportDataSettingIds.SPOT_SIZE:
                    return LocalizedResources.GetStringResource("spotsize");
                case ExportDataSettingIds.PASS_FAIL:
                    return LocalizedResources.GetStringResource("passFailResult");
                case ExportDataSettingIds.MATRIX_ELEMENT:
                    return LocalizedResources.GetStringResource("matrixElement");
                case ExportDataSettingIds.CONDITION_NAMES:
                    return LocalizedResources.GetStringResource("conditionNames");
                case ExportDataSettingIds.CONDITION_TIMES:
                    return LocalizedResources.GetStringResource("conditionTime");
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Handles language changes: updates the <see cref="Name"/> property's value.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">Parameter that is irrelevant for this method.</param>
        protected void localizedResources_LanguageChanged(object sender, Localization.LanguageChangedEventArgs e)
        {
            // Only Name depends on the language. ExportPropertyName is user-entered text and is
            // not translated.
            RaisePropertyChanged(nameof(Name));
        }
    }
}
