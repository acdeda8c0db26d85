/*
 * Implements ITemplatesModel with no current exporter, report builder or templates, and with
 * template lists that are empty on every read. Save, delete and change calls do nothing, and no
 * events fire.
 */
using System;

using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Lanrilio.Elemental.Exporting;
using Lanrilio.Elemental.Reporting;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Design
{
    public class TemplatesModelDesign : ITemplatesModel
    {
        #region Properties

        /// <summary>
        /// The only member that keeps a value: an assigned handler is stored and returned, though
        /// nothing here invokes it.
        /// </summary>
        public PreviewPageAvailableHandler PreviewPageAvailableHandler { get; set; }

        /// <summary>
        /// All four current-item properties return null, so code reading them has to handle null.
        /// </summary>
        public IExporter CurrentExporter => null;

        public ExportSettingsBase CurrentExportTemplate => null;

        public IReportBuilder CurrentReportBuilder => null;

        public ReportSettingsBase CurrentReportTemplate => null;

        /// <summary>
        /// Each list getter builds a new empty list per read, so a caller's additions are dropped
        /// and SaveTemplate never fills them.
        /// </summary>
        public NotifyingList<ExportSettingsBase> DefaultExportTemplates => new NotifyingList<ExportSettingsBase>();

        public NotifyingList<ReportSettingsBase> DefaultReportTemplates => new NotifyingList<ReportSettingsBase>();

        public NotifyingList<ExportSettingsBase> ExportTemplates => new NotifyingList<ExportSettingsBase>();

        public NotifyingList<ReportSettingsBase> ReportTemplates => new NotifyingList<ReportSettingsBase>();

        #endregion Properties

        #region Events

        /// <summary>
        /// Never raised, so current-template changes and preview updates do not reach subscribers.
        /// </summary>
        public event EventHandler CurrentExportTemplateChanged;
        public event EventHandler CurrentReportTemplateChanged;
        public event PreviewStringUpdatedHandler ExportPreviewUpdated;

        #endregion Events

        #region Methods

        public void DeleteTemplate(ExportSettingsBase templateToDelete) { }

        public void DeleteTemplate(ReportSettingsBase templateToDelete) { }

        public void SaveTemplate(ExportSettingsBase templateToSave, bool makeCurrent = false) { }

        public void SaveTemplate(ReportSettingsBase templateToSave, bool makeCurrent = false) { }

        public void ChangeCurrentExportTemplate(ExportSettingsBase template) { }

        public void ChangeCurrentReportTemplate(ReportSettingsBase template) { }

        #endregion Methods
    }
}
