using Lanrilio.Elemental.Exporting.CommonExportSettings;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    /// <summary>
    /// Exposes a PassFailDataSetting: the pass and fail labels and the numeric or text choice.
    /// </summary>
    public class PassFailExportDataSettingViewModel : ExportDataSettingViewModel
    {
        #region Data

        /// <summary>
        /// The data setting used by this instance.
        /// </summary>
        protected PassFailDataSetting dataSetting;

        #endregion Data

        public PassFailExportDataSettingViewModel(PassFailDataSetting dataSetting) : base(dataSetting)
        {
            this.dataSetting = dataSetting;
        }//Constructor

        #region Properties

        /// <summary>
        /// The string describing the Pass name if it is used for data representing calibration error pass.
        /// </summary>
        public string NamePass
        {
            get => dataSetting.NamePass;
            // Null is stored as an empty string so that export never receives a null label.
            set => set(() => dataSetting.NamePass = value ?? string.Empty, nameof(NamePass));
        }

        /// <summary>
        /// The string describing the Fail name if it is used for data representing calibration error fail.
        /// </summary>
        public string NameFail
        {
            get => dataSetting.NameFail;
            set => set(() => dataSetting.NameFail = value ?? string.Empty, nameof(NameFail));
        }

        /// <summary>
        /// Indicates whether to present the Pass/Fail as Numeric values (True), or as Text (False).
        /// </summary>
        public bool IsNumeric
        {
            get => dataSetting.UseNumeric;
            set => set(() => dataSetting.UseNumeric = value, nameof(IsNumeric));
        }

        #endregion Properties
    }//Class PassFailExportDataSettingViewModel
}//Namespace
