using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Materials;
using Lanrilio.Elemental.Reporting;
using NLog;
using System.IO;
using System.Threading;


namespace Lanrilio.Elemental.Report.SingleReport
{
    /// <summary>
    /// Creates reports for evaluated readings.
    /// </summary>
    public class SingleReportBuilder : IReportBuilder
    {
        internal static object threadLock = new object();
        internal static object loadReportLock = new object();

        private static Logger logger = LogManager.GetCurrentClassLogger();

        internal static Thread lastThread;
        private NotifyingList<MaterialLibrary> factoryMaterialLibraries;

        /// <summary>
        /// PDFsharp needs its fonts resolved before the first report; see ReportFontResolver.
        /// </summary>
        static SingleReportBuilder()
        {
            ReportFontResolver.Register();
        }

        /// <summary>
        /// Creates an instance of this object.
        /// </summary>
        public SingleReportBuilder()
        {
            factoryMaterialLibraries = new NotifyingList<MaterialLibrary>();
        }

        /// <summary>
        /// Fires when the preview of the report has completed. 
        /// </summary>
        public event System.EventHandler PreviewComplete;
        /// <summary>
        /// Fires when a new preview page is available for download.
        /// </summary>
        public event PreviewPageAvailableHandler NewPreviewPageAvailable; 

        /// <summary>
        /// Starts to get a report preview of all readings.
        /// </summary>
        /// <param name="settings">Report settings appropriate for the report builder.</param>
        /// <param name="readings">Readings that a report will be created for.</param>
        /// <returns>A previewData object that contains the ongoing preview.</returns>
        public PreviewData StartGetReportPreview(ReportSettingsBase settings, Generalized.Reading[] readings)
        {
            // Progress runs from 0 up to the number of readings.
            Progress progress = new Progress(0, readings.Length, 0);

            SingleReportCreation creation = new SingleReportCreation(this, factoryMaterialLibraries);
            // Previews run on a separate thread, and this method returns at once. Callers read the
            // PreviewDictionary while the thread fills it. lastThread keeps only the latest
            // thread.
            lastThread = new Thread(() =>
            {
                creation.GenerateReportPreviews(
                    (SingleReportSettings)settings, readings, progress);
            });
            lastThread.Start();

            return new PreviewData(creation.PreviewDictionary, progress);
        }


        /// <summary>
        /// Creates a report for given <paramref name="readings"/>.
        /// </summary>
        /// <param name="settings">Report settings to format the report after.</param>
        /// <param name="readings">The readings that yof the report will present</param>
        /// <returns>A byte array containing the report as a pdf.</returns>
        public byte[] GetReport(ReportSettingsBase settings, Generalized.Reading[] readings)
        {
            // Reports are generated one at a time for every caller that shares this lock object.
            lock (loadReportLock)
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    var creation = new SingleReportCreation(this, factoryMaterialLibraries);
                    // settings must be a SingleReportSettings; any other type throws
                    // InvalidCastException.
                    creation.GenerateReport(
                        (SingleReportSettings)settings, readings, false, null).Save(stream);

                    return stream.ToArray();
                }
            }
        }

        /// <summary>
        /// Invoke preview complete event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void InvokePreviewComplete(object sender, System.EventArgs e)
        {
            // Handlers run on whichever thread calls this, which may be the preview thread.
            PreviewComplete?.Invoke(sender, e);
        }

        /// <summary>
        /// Invoke report preview result available events.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void InvokeNewPreviewPageAvailable(object sender, PreviewPageAvailableEventArgs e)
        {
            NewPreviewPageAvailable?.Invoke(sender, e);
        }

        /// <summary>
        /// Obsolete; previews are not cancelled.
        /// </summary>
        [System.Obsolete]
        public void CancelPreview()
        {
        }

        /// <summary>
        /// Reports started after this call use the new list.
        /// </summary>
        public void SetFactoryMaterialLibraries(NotifyingList<MaterialLibrary> factoryMaterialLibraries)
        {
            this.factoryMaterialLibraries = factoryMaterialLibraries;
        }
    }
}
