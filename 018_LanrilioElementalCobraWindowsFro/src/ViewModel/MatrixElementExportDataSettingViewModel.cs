/*
 * Export-setting view model for matrix element data. It passes the setting to
 * ExportDataSettingViewModel and also keeps it in a protected field with its specific type.
 */
using Lanrilio.Elemental.Exporting;
using CommonExportSettings = Lanrilio.Elemental.Exporting.CommonExportSettings;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    public class MatrixElementExportDataSettingViewModel : ExportDataSettingViewModel
    {
        protected CommonExportSettings.MatrixElementDataSetting dataSetting;

        public MatrixElementExportDataSettingViewModel(CommonExportSettings.MatrixElementDataSetting dataSetting)
            : base(dataSetting)
        {
            this.dataSetting = dataSetting;
        }
    }
}
