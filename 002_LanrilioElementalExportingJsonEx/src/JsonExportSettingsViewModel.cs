/*
 * Exposes the two JSON flags of a JsonExportSettings for data binding. Getters read the settings
 * object directly. Setters go through set, which writes the value, raises PropertyChanged and then
 * tells the settings object it was updated.
 */
using Lanrilio.Elemental.Exporting.JsonExport.Properties;
using Lanrilio.Extentions;
using GalaSoft.MvvmLight;
using Lanrilio.Localization;

namespace Lanrilio.Elemental.Exporting.JsonExport
{
    internal class JsonExportSettingsViewModel : ViewModelBase
    {
        private JsonExportSettings exportSettings;

        public JsonExportSettingsViewModel(JsonExportSettings exportSettings)
        {
            this.exportSettings = exportSettings;
        }


        public LocalizedResources LocalizedResources => LocalizationHelper.GetLocalizedResources<Local>();

        public bool WriteEmptyExports
        {
            get => exportSettings.WriteEmptyExports;
            set => set(
                    () => { exportSettings.WriteEmptyExports = value; },
                    nameof(WriteEmptyExports));
        }

        public bool AlwaysExportToArray
        {
            get => exportSettings.AlwaysExportToArray;
            set => set(
                    () => { exportSettings.AlwaysExportToArray = value; },
                    nameof(AlwaysExportToArray));
        }

        
        /// <summary>
        /// The action runs first, so handlers that read the getter during PropertyChanged already
        /// see the new value. NotifyUpdated runs last, after every listed property has been raised.
        /// </summary>
        protected void set(System.Action action, params string[] properties)
        {
            action.Invoke();
            properties.For((property, i) => RaisePropertyChanged(property));
            exportSettings.NotifyUpdated();
        }
    }
}
