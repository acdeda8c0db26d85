using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using Lanrilio.Elemental.Cobra.Common.Licensing;
using Lanrilio.Elemental.Exporting.ScriptExport.Properties;
using Lanrilio.Extentions;
using Lanrilio.Licensing;
using NLog;

namespace Lanrilio.Elemental.Exporting.ScriptExport
{
    /// <summary>
    /// The script export entry point to export readings for script gemeration.
    /// </summary>
    [ExportEntryPoint]
    public class ScriptExport : IExport
    {
        /// <summary>
        /// The name of the script export result
        /// </summary>
        protected const string name = "scriptExport";

        /// <summary>
        /// The name of the export result.
        /// </summary>
        public string Name { get; } = name;

        /// <summary>
        /// The IExporter implementation used to create script from Readings.
        /// </summary>
        public Type ExporterType { get; } = typeof(ScriptExporter);

        /// <summary>
        /// The ExportSettings implementation inheriting from ExportSettingsBase representing extra settings for this export.
        /// </summary>
        public Type ExportSettingsType { get; } = typeof(ScriptExportSettings);

        /// <summary>
        /// Features representing the license needed to use the Export.
        /// </summary>
        public Feature[] Features { get; } = new[] { Elemental.Cobra.Common.Licensing.Features.SCRIPT_EXPORT };

        /// <summary>
        /// Gets a value indicating whether the <see cref="IExport"/> is licensed.
        /// </summary>
        public bool IsLicensed => LicensingHelper.HasProfessionalLicense &&
            Features.None(f => !LicensingHelper.HasFeature(Elemental.Cobra.Common.Licensing.Features.SCRIPT_EXPORT)) ||
            LicensingHelper.HasEnterpriseLicense;

        /// <summary>
        /// Creates a new instance of this <see cref="IExporter"/>.
        /// </summary>
        /// <returns>A newly created <see cref="IExporter"/>.</returns>
        public IExporter CreateExporter()
        {
            // Each call returns a fresh exporter, so preview state held per instance, such as the
            // bound device name delegate, is never shared between callers.
            return new ScriptExporter();
        }

        /// <summary>
        /// Gets the ExportSettings to use by default.
        /// </summary>
        /// <param name="cultureInfo">The culture info.</param>
        /// <returns>The default export settings to use.</returns>
        public ExportSettingsBase GetDefaultExportSettings(CultureInfo cultureInfo)
        {
            // The defaults come from the settings class itself, so the templates and script
            // switches match what SetDefaultValues restores later.
            return new ScriptExportSettings(cultureInfo);
        }

        /// <summary>
        /// Gets the view to represent the settings fo this export.
        /// </summary>
        /// <returns>A <see cref="ResourceDictionary">with the export settings view</see>.</returns>
        public ResourceDictionary GetSettingsView()
        {
            // The resource dictionary carries the settings view; it is paired with the view model
            // returned by GetSettingsViewModel.
            return new SettingsViewResources();
        }

        /// <summary>
        /// Gets the settings view model.
        /// </summary>
        /// <param name="exportSettings">The export settings.</param>
        /// <returns>The settings view model corresponding to the given export settings.</returns>
        public object GetSettingsViewModel(ExportSettingsBase exportSettings)
        {
            // The cast throws if settings of another export type are passed in; callers must only
            // hand back settings created by this export.
            return new ScriptExportSettingsViewModel((ScriptExportSettings)exportSettings);
        }
    }
}
