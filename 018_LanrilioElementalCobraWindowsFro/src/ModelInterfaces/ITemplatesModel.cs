/*
 * Holds export and report templates side by side. Each kind has a default list, a user list and a
 * current template, plus the exporter or report builder that goes with it. Overloads of
 * SaveTemplate and DeleteTemplate choose the export or report branch by argument type, and the
 * Change methods switch the current template.
 */
using System;
using Lanrilio.Elemental.Exporting;
using Lanrilio.Elemental.Reporting;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces
{
    public interface ITemplatesModel
    {
        /// <summary>
        /// A settable delegate rather than an event, so callers assign a handler instead of
        /// subscribing with +=.
        /// </summary>
        PreviewPageAvailableHandler PreviewPageAvailableHandler { get; set; }
        event PreviewStringUpdatedHandler ExportPreviewUpdated;
        event EventHandler CurrentExportTemplateChanged;
        event EventHandler CurrentReportTemplateChanged;
        ExportSettingsBase CurrentExportTemplate { get; }
        IExporter CurrentExporter { get; }
        ReportSettingsBase CurrentReportTemplate { get; }
        IReportBuilder CurrentReportBuilder { get; }
        NotifyingList<ExportSettingsBase> DefaultExportTemplates { get; }
        NotifyingList<ReportSettingsBase> DefaultReportTemplates { get; }
        NotifyingList<ExportSettingsBase> ExportTemplates { get; }
        NotifyingList<ReportSettingsBase> ReportTemplates { get; }
        void DeleteTemplate(ExportSettingsBase templateToDelete);
        void DeleteTemplate(ReportSettingsBase templateToDelete);
        void SaveTemplate(ExportSettingsBase templateToSave, bool makeCurrent = false);
        void SaveTemplate(ReportSettingsBase templateToSave, bool makeCurrent = false);
        void ChangeCurrentExportTemplate(ExportSettingsBase template);
        void ChangeCurrentReportTemplate(ReportSettingsBase template);
    }
}
