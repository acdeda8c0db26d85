using Lanrilio.Elemental.Exporting.CommonExportSettings;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    /// <summary>
    /// Exposes the drill-down depth labels of a DrillDownDataSetting for editing.
    /// </summary>
    public class DrillDownExportDataSettingViewModel : ExportDataSettingViewModel
    {
        #region Data

        /// <summary>
        /// The data setting used by this instance.
        /// </summary>
        protected DrillDownDataSetting dataSetting;

        #endregion Data

        public DrillDownExportDataSettingViewModel(DrillDownDataSetting dataSetting) : base(dataSetting)
        {
            // The typed reference is kept next to the base class's copy so the drill-down fields
            // can be reached without a cast.
            this.dataSetting = dataSetting;
        }//Constructor

        #region Properties

        /// <summary>
        /// The string describing the data shown if the drill-down depth is rather heavy
        /// </summary>
        public string NameHeavy
        {
            get => dataSetting.NameHeavy;
            // Null input is stored as an empty string, so the setting never holds a null label.
            set => set(() => dataSetting.NameHeavy = value ?? string.Empty, nameof(NameHeavy));
        }

        /// <summary>
        /// The string describing the data shown if the drill-down depth is Default
        /// </summary>
        public string NameDefault
        {
            get => dataSetting.NameDefault;
            set => set(() => dataSetting.NameDefault = value ?? string.Empty, nameof(NameDefault));
        }

        /// <summary>
        /// The string describing the data shown if the drill-down depth is light.
        /// </summary>
        public string NameLight
        {
            get => dataSetting.NameLight;
            set => set(() => dataSetting.NameLight = value ?? string.Empty, nameof(NameLight));
        }

        /// <summary>
        /// The string describing the data shown if the drill-down depth is medium.
        /// </summary>
        public string NameMedium
        {
            get => dataSetting.NameMedium;
            set => set(() => dataSetting.NameMedium = value ?? string.Empty, nameof(NameMedium));
        }

        #endregion Properties
    }//Class DrillDownExportDataSettingViewModel
}//Namespace
