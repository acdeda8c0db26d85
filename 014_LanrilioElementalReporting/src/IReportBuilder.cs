/*
 * Declares how a report builder turns settings and readings into a finished report as bytes, or a
 * preview that raises an event per available page and one on completion.
 */
using Lanrilio.Elemental.Generalized;
using System;

namespace Lanrilio.Elemental.Reporting
{
    public interface IReportBuilder
    {
        byte[] GetReport(ReportSettingsBase settings, Reading[] readings);
        event EventHandler PreviewComplete;
        event PreviewPageAvailableHandler NewPreviewPageAvailable;
        PreviewData StartGetReportPreview(ReportSettingsBase settings, Reading[] readings);
        void CancelPreview();
        void SetFactoryMaterialLibraries(NotifyingList<Materials.MaterialLibrary> factoryMaterialLibraries);
    }
}
