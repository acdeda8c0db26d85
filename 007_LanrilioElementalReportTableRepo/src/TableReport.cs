/*
 * Entry point that registers the table report with the reporting host. It names the report and
 * points to the builder and settings types. Each call hands out a new builder, new default
 * settings, a new settings view or a new view model, and its feature list is empty.
 */
using Lanrilio.Elemental.Materials;
using Lanrilio.Elemental.Reporting;
using Lanrilio.Licensing;
using System;
using System.Globalization;
using System.Windows;

namespace Lanrilio.Elemental.Report.TableReport
{
    [ReportEntryPoint]
    public class TableReport : IReport
    {
        protected const string name = "table";
        public string Name => name;

        public Type ReportBuilderType => typeof(TableReportBuilder);
        public Type ReportSettingsType => typeof(TableReportSettings);

        public Feature[] Features => new Feature[] { };

        public bool IsLicensed =>
            // This is the free reporting mode so no special features are required.
            true;

        public IReportBuilder CreateReportBuilder() =>
            new TableReportBuilder();

        public ReportSettingsBase GetDefaultReportSettings(CultureInfo cultureInfo) =>
            new TableReportSettings(cultureInfo);

        public ResourceDictionary GetSettingsView() =>
        new SettingsViewResources();

        /// <summary>
        /// An argument that is not TableReportSettings reaches the view model as null through the
        /// as cast.
        /// </summary>
        public object GetSettingsViewModel(ReportSettingsBase reportSettings) =>
            new TableReportSettingsViewModel(reportSettings as TableReportSettings);
    }
}
