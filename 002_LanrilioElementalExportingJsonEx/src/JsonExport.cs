/*
 * Exposes a JSON export option to the host through the ExportEntryPoint attribute, naming the
 * exporter and settings types it uses. The host can read the name, types and licensing flag, then
 * request an exporter, default settings for a culture, a settings view and a view model wrapping
 * those settings. Each of these calls builds a new instance.
 */
using System;
using System.Globalization;
using System.Windows;
using Lanrilio.Elemental.Exporting;
using Lanrilio.Elemental.Cobra.Common.Licensing;
using Lanrilio.Licensing;

namespace Lanrilio.Elemental.Exporting.JsonExport
{
    [ExportEntryPoint]
    public class JsonExport : IExport
    {
        protected const string name = "jsonExport";

        #region IExport Members

        public String Name
        {
            get { return name; }
        }


        public Type ExporterType
        {
            get { return typeof(JsonExporter); }
        }

        public Type ExportSettingsType
        {
            get { return typeof(JsonExportSettings); }
        }

        public Feature[] Features
        {
            // A new empty array each time, so enumerating it yields no features.
            get { return new Feature[] { }; }
        }

        public bool IsLicensed
        {
            // Whether the export is licensed depends only on the professional licence check.
            get { return LicensingHelper.HasProfessionalLicense; }
        }

        #endregion

        #region Implementation

        public IExporter CreateExporter()
        {
            return new JsonExporter();
        }

        public ExportSettingsBase GetDefaultExportSettings(CultureInfo cultureInfo)
        {
            return new JsonExportSettings(cultureInfo);
        }

        public ResourceDictionary GetSettingsView()
        {
            return new SettingsViewResources();
        }

        public object GetSettingsViewModel(ExportSettingsBase exportSettings)
        {
            // The cast throws InvalidCastException if the settings are not JsonExportSettings,
            // such as settings made by another export.
            return new JsonExportSettingsViewModel((JsonExportSettings)exportSettings);
        }

        #endregion
    }
}
