/*
 * Produces table reports either as a finished byte array or as a background preview. GetReport
 * generates and saves the document synchronously under a lock shared by all builders.
 * StartGetReportPreview instead runs generation on a new thread and returns at once with the
 * preview dictionary and progress object that the thread fills. TableReportCreation receives this
 * builder so it can raise PreviewComplete and NewPreviewPageAvailable through the two internal
 * Invoke helpers.
 */
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Materials;
using Lanrilio.Elemental.Report.TableReport.Properties;
using Lanrilio.Elemental.Reporting;
using NLog;
using System;
using System.IO;
using System.Threading;

namespace Lanrilio.Elemental.Report.TableReport
{
    public class TableReportBuilder : IReportBuilder
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        internal static object threadLock = new object();
        internal static object loadReportLock = new object();

        /// <summary>
        /// Holds the most recently started preview thread; each StartGetReportPreview call replaces
        /// it.
        /// </summary>
        internal static Thread lastThread;

        /// <summary>
        /// PDFsharp needs its fonts resolved before the first report; see ReportFontResolver.
        /// </summary>
        static TableReportBuilder()
        {
            ReportFontResolver.Register();
        }

        public event EventHandler PreviewComplete;

        public event PreviewPageAvailableHandler NewPreviewPageAvailable;

        public void CancelPreview()
        {
        }

        public byte[] GetReport(ReportSettingsBase settings, Reading[] readings)
        {
            // The lock is static, so only one report is generated at a time across every builder
            // instance; the stream is read back after Save while the lock is still held.
            lock(loadReportLock)
            using (var stream = new MemoryStream())
            {
                new TableReportCreation(this)
                    .GenerateReport(settings as TableReportSettings, readings, false, null)
                    .Save(stream);
                return stream.ToArray();
            }
        }

        public PreviewData StartGetReportPreview(ReportSettingsBase settings, Reading[] readings)
        {
            var progress = new Progress(0, readings.Length, 0);
            var creation = new TableReportCreation(this);
            // The lambda captures creation, so the returned PreviewDictionary is the same object
            // the thread writes into while the caller watches progress.
            lastThread = new System.Threading.Thread(() => creation.GenerateReportPreviews((TableReportSettings)settings, readings, progress));
            lastThread.Start();
            return new PreviewData(creation.PreviewDictionary, progress);
        }

        internal void InvokePreviewComplete(object sender, EventArgs e) =>
            PreviewComplete?.Invoke(sender, e);

        internal void InvokeNewPreviewPageAvailable(object sender, PreviewPageAvailableEventArgs e) =>
            NewPreviewPageAvailable?.Invoke(sender, e);

        public void SetFactoryMaterialLibraries(NotifyingList<MaterialLibrary> factoryMaterialLibraries)
        {
        }
    }
}
