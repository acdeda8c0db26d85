/*
 * Entry point, marked with ExportEntryPoint, that describes the spectrum export: its name, its
 * exporter and settings types, the feature it requires and its license check. It also acts as a
 * factory for the exporter, the culture-specific default settings, the settings view resources and
 * the view model over given settings.
 */
using System;
using System.Globalization;
using System.Windows;
using Lanrilio.Elemental.Cobra.Common.Licensing;
using Lanrilio.Licensing;
using Lanrilio.Extentions;
using CobraFeatures = Lanrilio.Elemental.Cobra.Common.Licensing.Features;

namespace Lanrilio.Elemental.Exporting.SpectrumExport
{
    [ExportEntryPoint()]
    public class SpectrumExport
        : IExport
    {
        protected const string name = "spectrumExport";
        #region /Properties
        #region IExport Properties
        public string Name => name;

        public Type ExporterType => typeof(SpectrumExporter);

        public Type ExportSettingsType => typeof(SpectrumExportSettings);

        public Feature[] Features => new Feature[] {
                                            CobraFeatures.SPECTRUM_EXPORT
                                          };

        public bool IsLicensed
        {
            get
            {
                // An enterprise license alone is enough; otherwise a professional license is
                // required, and the feature test inside the lambda queries SPECTRUM_EXPORT.
                return (    LicensingHelper.HasProfessionalLicense
                         && Features.None(f => !LicensingHelper.HasFeature(CobraFeatures.SPECTRUM_EXPORT)))
                       || LicensingHelper.HasEnterpriseLicense;
            }
        }
        #endregion /IExport Properties
        #endregion /Properties

        #region /Functions
        #region IExport Functions
        public IExporter CreateExporter()
        {
            return new SpectrumExporter();
        }

        public ExportSettingsBase GetDefaultExportSettings(CultureInfo cultureInfo)
        {
            return new SpectrumExportSettings(cultureInfo);
        }

        public ResourceDictionary GetSettingsView()
        {
            return new SettingsViewResources();
        }

        public object GetSettingsViewModel(ExportSettingsBase exportSettings)
        {
            // The settings must be SpectrumExportSettings, such as those from
            // GetDefaultExportSettings; any other ExportSettingsBase makes this cast throw
            // InvalidCastException.
            return new SpectrumExportSettingsViewModel((SpectrumExportSettings)exportSettings);
        }
        #endregion /IExport Functions
        #endregion /Functions
    }
}
