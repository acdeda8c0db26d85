/*
 * Entry point that registers the delimited-text crosstab export with the host. It reports the
 * exporter and settings types, builds the exporter and the culture-based default settings, and
 * supplies the WPF settings view and its view model. No feature flags are needed, and it always
 * reports itself as licensed.
 */
using System;
using System.Globalization;
using Lanrilio.Licensing;
using System.Windows;

namespace Lanrilio.Elemental.Exporting.DelimitedTextCrossTabExport {
	[ExportEntryPoint]
	public class DelimitedTextCrossTabExport : IExport {
		protected const string name = "delimitedTextCrossTabExport";


		public string Name {
			get {
				return name;
			}
		}

		public Type ExporterType {
			get {
				return typeof(DelimitedTextCrossTabExporter);
			}
		}

		public Type ExportSettingsType {
			get {
				return typeof(DelimitedTextCrossTabExportSettings);
			}
		}



		public Feature[] Features {
			get {
				return new Feature[] { };
			}
		}



		/// <summary>
		/// Fixed true with an empty Features array, so no license check gates this export.
		/// </summary>
		public bool IsLicensed => true;

		public IExporter CreateExporter() {
			return new DelimitedTextCrossTabExporter();
		}

		public ExportSettingsBase GetDefaultExportSettings(CultureInfo cultureInfo) {
			return new DelimitedTextCrossTabExportSettings(cultureInfo);

		}

		public ResourceDictionary GetSettingsView() {
			return new SettingsViewResources();
		}

		/// <summary>
		/// The cast throws InvalidCastException if it is given settings of another type, so callers
		/// must pass settings created by GetDefaultExportSettings or an equivalent.
		/// </summary>
		public object GetSettingsViewModel(ExportSettingsBase exportSettings) {
			return new DelimitedTextCrossTabExportSettingsViewModel((DelimitedTextCrossTabExportSettings)exportSettings);
		}
	}
}
