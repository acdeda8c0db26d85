/*
 * Adds an editor for the material data setting's UseAnalyzerTopMatch flag on top of the common
 * data setting view model. The constructor keeps the typed setting in its own field, so the
 * property reads and writes it directly, with writes passed through the base set helper.
 */
using Lanrilio.Elemental.Exporting;
using GalaSoft.MvvmLight;
using Lanrilio.Elemental.Exporting.CommonExportSettings;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    public class MaterialExportDataSettingViewModel : ExportDataSettingViewModel
    {
        #region constructors

        public MaterialExportDataSettingViewModel(MaterialDataSetting dataSetting) : base(dataSetting)
        {
            this.dataSetting = dataSetting;
        }

        #endregion
        #region fields

        protected MaterialDataSetting dataSetting;

        #endregion
        #region properties

        public bool UseAnalyzerTopMatch
        {
            get => dataSetting.UseAnalyzerTopMatch;
            set => set(() => dataSetting.UseAnalyzerTopMatch = value);
        }

        #endregion
    }
}
