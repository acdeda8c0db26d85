/*
 * Turns an export format into a resource key and looks up that key's localized display text in the
 * resources passed in.
 */
using Lanrilio.Localization;
using System;

namespace Lanrilio.Elemental.Exporting.DelimitedTextCrossTabExport {
	internal static class DefaultExportFormatsExtensions {
		public static string GetLocalizedName(this ExportFormat exportFormat, LocalizedResources resources) {
			string name = String.Empty;
			switch (exportFormat) {
				case ExportFormat.CSV_EXCEL:
					name = "csvExcel";
					break;
				case ExportFormat.CSV_RFC_4180:
					name = "csv";
					break;
				case ExportFormat.TSV_IANA:
					name = "tsv";
					break;
				// Any format value not listed above falls back to the custom key.
				default:
					name = "custom";
					break;
			}
			return resources.GetStringResource(name);
		}
	}
}
