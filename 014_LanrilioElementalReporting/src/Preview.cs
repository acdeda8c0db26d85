/*
 * Holds data shared between a report preview and its consumers. PreviewData pairs a concurrent
 * dictionary of rendered page bitmaps, keyed by page number, with a Progress object.
 * PreviewPageAvailableEventArgs carries a single page's number, bitmap and progress.
 */
using System;
using System.Collections.Concurrent;
using System.Windows.Media.Imaging;

namespace Lanrilio.Elemental.Reporting
{
    public class PreviewData
    {
        public PreviewData(ConcurrentDictionary<int, RenderTargetBitmap> data, Progress pogress)
        {
            this.Data = data;
            this.Pogress = pogress;
        }

        /// <summary>
        /// The concurrent dictionary lets pages be added and read from different threads.
        /// </summary>
        public ConcurrentDictionary<int, RenderTargetBitmap> Data { get; set; }
        public Progress Pogress { get; set; }
    }

    public delegate void PreviewPageAvailableHandler(object sender, PreviewPageAvailableEventArgs e);

    public class PreviewPageAvailableEventArgs : EventArgs
    {
        public PreviewPageAvailableEventArgs(int page, RenderTargetBitmap renderTarget, Progress progress)
        {
            this.Page = page;
            this.RenderTarget = renderTarget;
            this.Progress = progress;
        }

        public int Page { get; set; }
        public RenderTargetBitmap RenderTarget { get; set; }
        /// <summary>
        /// Set only through the constructor, unlike Page and RenderTarget.
        /// </summary>
        public Progress Progress { get; }
    }
}
