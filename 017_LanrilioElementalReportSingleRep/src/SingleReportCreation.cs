/*
 * Lays out reports of readings with PDFsharp, either into a PdfDocument or, for previews, page by
 * page into WPF bitmaps. GenerateReport calls initializeData for fonts, localized labels and table
 * columns. Then, for each reading, prepareReadingData collects texts and result rows, and
 * drawPages draws header, info table, images, results table and footer while the shared pageCursor
 * moves down and page breaks open new pages. PDF pages are kept in pageGraphicsList so that page
 * numbers can be stamped once the total is known, while preview pages are published by
 * returnPreviewPage. Preview runs stop drawing once another thread supersedes them or after
 * MAX_PREVIEW_PAGES pages.
 */
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.Common.Licensing;
using Lanrilio.Elemental.Cobra.Common.Localization;
using Lanrilio.Elemental.Extentions;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Elemental.Report.SingleReport.Properties;
using Lanrilio.Extentions;
using Lanrilio.Localization;
using NLog;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Pdf;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Image = Lanrilio.Elemental.Generalized.Data.Image;
using Margin = Lanrilio.Elemental.Cobra.Common.Margin;
using XImage = PdfSharp.Drawing.XImage;
using Point = PdfSharp.Drawing.XPoint;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;
using Colors = Lanrilio.Elemental.Cobra.Common.Colors;
using Result = Lanrilio.Elemental.Generalized.Reading.Result;

namespace Lanrilio.Elemental.Report.SingleReport {
    /// <summary>
    /// A class for single report creation.
    /// </summary>
    public class SingleReportCreation {
        /// <summary>
        /// The logging mechanism.
        /// </summary>
        protected static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Keys that name the columns of resultsTableLayout. The same string adds a column in
        /// initializeData, widens it with SetWidthIfLarger, stores its text in a
        /// TableRowStringCache and draws it, so every place must use the same key. The first five
        /// columns are always added; the specification minimum, hit indicator and maximum columns
        /// are added only when material and specification are shown.
        /// </summary>
        protected static string columnFullName = "columnFullName";
        protected static string columnName = "columnName";
        protected static string columnValue = "columnValue";
        protected static string columnErrorOrBelowLodSymbol = "columnErrorOrBelowLodSymbol";
        protected static string columnErrorOrLod = "columnErrorOrLod";
        protected static string columnSpecificationMinimum = "columnSpecificationMinimum";
        protected static string columnHitIndicator = "columnHitIndicator";
        protected static string columnSpecificationMaximum = "columnSpecificationMaximum";

        /// <summary>
        /// These properties read static members of SingleReportBuilder, so every instance shares
        /// the same two lock objects and the same recorded last thread. threadLock serializes the
        /// per-reading preview runs in GenerateReportPreviews.
        /// </summary>
        protected object threadLock {
            get { return SingleReportBuilder.threadLock; }
        }

        protected object loadReportLock {
            get { return SingleReportBuilder.loadReportLock; }
        }

        /// <summary>
        /// The thread most recently recorded by SingleReportBuilder. A preview run compares it with
        /// Thread.CurrentThread in isCanceled, returnPreviewPage and GenerateReportPreviews to
        /// notice that a newer request has taken over.
        /// </summary>
        protected Thread lastThread {
            get { return SingleReportBuilder.lastThread; }
        }

        /// <summary>
        /// A preview run counts as cancelled once another thread is recorded as
        /// SingleReportBuilder.lastThread, or once isStoppingReportGeneration is set after
        /// MAX_PREVIEW_PAGES in the current preview batch. PDF runs have isPreviewThread false and
        /// clear the stopping flag when they start, so they are not cancelled.
        /// </summary>
        protected bool isCanceled {
            get { return
                    (this.isPreviewThread &&
                    this.lastThread != Thread.CurrentThread) ||
                    this.isStoppingReportGeneration; }
        }

        /// <summary>
        /// Millimeters, converted with XUnit.FromMillimeter. It is the widest an image may be drawn
        /// in drawUserImages and beside the info table, after the image has first been scaled to
        /// the configured image height.
        /// </summary>
        private const double MAX_IMAGE_WIDTH = 60;
        /// <summary>
        /// Counted by currentPreviewPage, which only GenerateReportPreviews resets, so the limit of
        /// 20 covers all readings of one preview batch. returnPreviewPage sets
        /// isStoppingReportGeneration once the 20th page has been stored.
        /// </summary>
        private const int MAX_PREVIEW_PAGES = 20;
        /// <summary>
        /// Percent threshold for the error of the first result whose name starts with "Al". If that
        /// error, converted to percent, is for example 40, it exceeds 39, and
        /// prepareReadingData_SpecificationAndMaterial leaves the measured Al result out of the
        /// rows.
        /// </summary>
        private const float CONVERSION_OFFSET_BORDER = 39f;
        /// <summary>
        /// Replaced at the start of every GenerateReport call; all draw methods read their options
        /// from it.
        /// </summary>
        protected SingleReportSettings settings;
        /// <summary>
        /// cancelationLock used for stopping  of thread
        /// </summary>
        protected object cancelationLock;

        /// <summary>
        /// Resources of the Local class. Device pictures, the below-LOD symbol and the font error
        /// message are read from here and not through the multi-language formatter.
        /// </summary>
        protected LocalizedResources localizedResources;
        /// <summary>
        /// Created in initializeData, either from the configured languages (professional license)
        /// or from the current culture alone. GetStringResources returns an array whose entries
        /// become separate header rows in the results table; GetStringResource returns a single
        /// string.
        /// </summary>
        private LocalizationFormatter singleLineLocalizationFormatter;
        /// <summary>
        /// Creator for SingleReports like Preview- and PDF-documents.
        /// </summary>
        protected SingleReportBuilder singleReportBuilder;

        /// <summary>
        /// Searched by library name in getSelectedMaterial to resolve the material stored in a
        /// reading's additional data.
        /// </summary>
        protected NotifyingList<Lanrilio.Elemental.Materials.MaterialLibrary> factoryMaterialLibraries;

        /// <summary>
        /// The options provided to PDF creation library.
        /// </summary>
        protected XPdfFontOptions options;
        /// <summary>
        /// The font used for headers.
        /// </summary>
        protected XFont pageHeaders;
        /// <summary>
        /// The font used for the title.
        /// </summary>
        protected XFont pageTitle;
        /// <summary>
        /// The font used for device serials.
        /// </summary>
        protected XFont pageDeviceSerial;
        /// <summary>
        /// The font usded for subheaders. 
        /// </summary>
        protected XFont pageSubHeaders;
        /// <summary>
        /// The font used for the report foot.
        /// </summary>
        protected XFont pageFooter;
        /// <summary>
        /// The font used for general text.
        /// </summary>
        protected XFont pageText;
        /// <summary>
        /// The color used for general text.
        /// </summary>
        protected XBrush pageTextColor;
        /// <summary>
        /// The culture-info corresponding to the LCID provided by the report initiator.
        /// </summary>
        protected System.Globalization.CultureInfo mainCultureInfo;

        /*
         * Headers
         */
        protected string threedigitsdecimals;
        /// <summary>
        /// Info-table labels built in initializeData from localized resources, each ending in a
        /// colon.
        /// </summary>
        protected string headerMeasurementNumber;
        protected string headerInstrument;
        protected string headerSerial;
        protected string headerDuration;
        protected string headerReadingMode;
        protected string headerMeasurementProfile;
        protected string headerMatrix;
        protected string headerDate;
        protected string headerTime;
        /// <summary>
        /// Header arrays for the results table. cacheLines puts entry i of each array into header
        /// row i, so the header block is as tall as the longest array.
        /// </summary>
        protected string[] headersElement;
        protected string[] headersPlusMinus;
        protected string[] headersError;
        protected string[] headersMinMax;
        protected string separatorMinMax;
        /*
         * /Headers
         */

        /*
         * Customized Text
         */
        protected string customHeader;
        /// <summary>
        /// The footer text is wrapped to the printable width by drawDocumentFooter. The header text
        /// is split on newline characters by drawHeader only to measure its widest line.
        /// </summary>
        protected string customFooter;
        protected string title;
        /*
         * /Customized Text
         */

        protected string symbolBelowLOD;
        /// <summary>
        /// Widths in pixels of the columns of the elements table.
        /// </summary>
        protected int[] datacols;

        /// <summary>
        /// Column widths only grow while drawResultsTable measures texts; AdjustColumnsToFitWidth
        /// then fits them to MaxWidth. The layout is rebuilt by initializeData for each
        /// GenerateReport call.
        /// </summary>
        private TableLayout resultsTableLayout;
        protected string twodigitsdecimals;
        protected string onedigitsdecimals;
        /// <summary>
        /// Incremented only by newPage, so it counts PDF pages. drawPageFooter uses its final value
        /// as the total in the page-of text.
        /// </summary>
        protected int pageCounter;
        /// <summary>
        /// Graphics, one-based page number and page for every page added by newPage. The footer
        /// pass needs them because page numbers can only be drawn after the last page exists. The
        /// page created in initializeData for measuring is never added.
        /// </summary>
        protected List<(XGraphics, int, PdfPage)> pageGraphicsList;
        protected bool showPageNumbers;
        /// <summary>
        /// Default used until initializeData copies settings.PageMargin; pageMarginLeft adds the
        /// optional perforator margin on top of Left.
        /// </summary>
        protected Margin pageMargin = new Margin(30, 25);
        /// <summary>
        /// Set by drawInfoTable when both micro and macro camera images are present and shown. The
        /// micro image goes beside the info table, and drawUserImages then adds the macro image to
        /// the user image row.
        /// </summary>
        protected bool macroImageAsUserImage;
        /// <summary>
        /// Set when the first user image was drawn beside the info table, so drawUserImages skips
        /// that image instead of drawing it a second time.
        /// </summary>
        protected bool firstUserImageShownRight;
        /// <summary>
        /// True for runs started by GenerateReportPreviews; executeIfActive, isCanceled and
        /// createDrawGfxForPreview branch on it.
        /// </summary>
        protected bool isPreviewThread;
        /// <summary>
        /// Set by returnPreviewPage when MAX_PREVIEW_PAGES is reached. Cleared by
        /// GenerateReportPreviews at the start of a batch and by GenerateReport for PDF runs.
        /// </summary>
        protected bool isStoppingReportGeneration;
        /// <summary>
        /// Zero-based key of the next preview bitmap in previewDictionary; returnPreviewPage shows
        /// this value plus one as the page number.
        /// </summary>
        protected int currentPreviewPage;

        /// <summary>
        /// Incremented on every page start or page break in both modes, unlike pageCounter, which
        /// only newPage increments.
        /// </summary>
        protected int pages;
        /// <summary>
        /// Printable width, the page width minus both margins, set in prepareReadingData. The
        /// stacked logo and the additional image are scaled down to it, keeping their aspect ratio.
        /// </summary>
        protected int logoMaxWidth;
        /// <summary>
        /// Label column width for the user data, login, matrix, material and test result lines. It
        /// starts as the width of the info grid's first label column and grows to the widest user
        /// data label plus the general font size.
        /// </summary>
        protected int userDataWidth;
        /// <summary>
        /// Width of the image drawn beside the info table, or 0. User data values wrap before this
        /// strip so they do not run under the image. Reset to 0 in initializeData.
        /// </summary>
        private double infoImageWidth;

        /// <summary>
        /// The device image.
        /// </summary>
        protected System.Drawing.Image deviceImage;

        /// <summary>
        /// The device serial.
        /// </summary>
        private string serialNumberText;
        /// <summary>
        /// The instrument that produced the reading.
        /// </summary>
        private string instrumentText;
        /// <summary>
        /// Which info-table entries appear. prepareReadingData_HeaderAndImages copies them from the
        /// settings under a professional license and sets them all true otherwise.
        /// </summary>
        private bool showReadingNo;
        private bool showMode;
        private bool showMatrix;
        private bool showDuration;
        private bool showDate;
        private bool showTime;
        /// <summary>
        /// Pairs of label (entry id plus colon) and formatted value, filled by
        /// prepareReadingData_UserData in display order.
        /// </summary>
        protected List<(string, string)> userData;
        /// <summary>
        /// Single entry holding the unit shown under the value column header; it is empty when the
        /// reading has no results.
        /// </summary>
        protected string[] headersUnit;

        /*
         * Texts of the values of the page header.
         */
        protected string readingNumberText;
        /// <summary>
        /// Display texts for the info table, rebuilt for each reading. matrixText and durationText
        /// stay null when the reading lacks those entries.
        /// </summary>
        protected string readingModeText;
        protected string matrixText;
        protected string durationText;
        protected string timeStampDateText;
        protected string timeStampTimeText;
        /*
         * /Texts of the values of the page header.
         */

        protected List<ResultRow> resultRows;
        protected ConcurrentDictionary<int, RenderTargetBitmap> previewDictionary;
        /// <summary>
        /// Created on first read. returnPreviewPage and GenerateReportPreviews reach the field
        /// through ?., so rendered pages are stored, and cleared, only once something has read this
        /// property.
        /// </summary>
        internal ConcurrentDictionary<int, RenderTargetBitmap> PreviewDictionary {
            get {
                return
                    this.previewDictionary ??
                    (this.previewDictionary = new ConcurrentDictionary<int, RenderTargetBitmap>());
            }
        }

        /// <summary>
        /// A non-null value marks preview drawing. In that case the page-break code in
        /// drawDocumentFooter, drawResultsTable and drawMultilineText renders the current bitmap
        /// and starts a new preview surface instead of adding a PDF page. GenerateReport sets it to
        /// null at the start of PDF runs.
        /// </summary>
        protected XGraphics previewgfx;
        /// <summary>
        /// Per-page preview targets created by createDrawGfxForPreview. returnPreviewPage closes
        /// the context, renders the visual into the bitmap and then drops these references.
        /// </summary>
        protected RenderTargetBitmap previewRenderTarget;
        protected DrawingContext drawingContext;
        protected DrawingVisual drawingVisual;
        /// <summary>
        /// Bound to the current gfx. It is recreated whenever gfx changes so that text is laid out
        /// on the surface being drawn.
        /// </summary>
        protected XTextFormatter textFormatter;

        /// <summary>
        /// Created fresh in initializeData. GenerateReport calls Close on it in its finally block
        /// before the caller receives it.
        /// </summary>
        protected PdfDocument document;
        protected PdfPage page;
        protected XGraphics gfx;
        /// <summary>
        /// Shared write position in points: X is the left edge for the next drawing and Y moves
        /// down the page. Each draw method reads the position left by the previous one and advances
        /// it, so the order of calls in drawPages decides the layout.
        /// </summary>
        protected XPoint pageCursor;
        protected Lanrilio.Progress progress;

        /// <summary>
        /// True when the settings ask for optimized images or no professional license is present.
        /// Images are then drawn from downscaled bitmaps: six pixels per drawn point for user
        /// images, four for the device image.
        /// </summary>
        protected bool compressImages;

        /// <summary>
        /// Initiate the report creation.
        /// </summary>
        /// <param name="singleReportBuilder">The singlwReportBuilder creating this reportCreater object.</param>
        /// <param name="factoryMaterialLibraries">The notifying list of material libraries for use. Will be loaded inside of report.</param>
        internal SingleReportCreation(SingleReportBuilder singleReportBuilder, NotifyingList<Lanrilio.Elemental.Materials.MaterialLibrary> factoryMaterialLibraries) {
            // Only resources, the builder, the lock object and the material libraries are set
            // here; everything that depends on settings is set per run by initializeData.
            this.localizedResources = LocalizationHelper.GetLocalizedResources<Local>();
            this.singleReportBuilder = singleReportBuilder;
            this.cancelationLock = new object();
            this.factoryMaterialLibraries = factoryMaterialLibraries;
        }

        /// <summary>
        /// Prepares the given string to be drawn in predefined width.
        /// </summary>
        /// <param name="gfx">The Graphics-object used for drawing.</param>
        /// <param name="text">The text to be printed.</param>
        /// <param name="font">The font to be used for writing the text.</param>
        /// <param name="maxWidth">The maximum width text text must not exceed.</param>
        /// <returns></returns>
        private List<string> preparePrintableSingleLines(XGraphics gfx, string text, XFont font, double maxWidth) {
            // Splits the text on Environment.NewLine and keeps each line that fits maxWidth
            // unchanged. Longer lines are rebuilt word by word, a word ending at a space or tab.
            // When adding a word overflows, the line built so far is emitted and the word starts
            // the next line; a word wider than maxWidth on its own is kept whole. Example: with
            // room for six characters, "aa bb cc" gives "aa bb " and "cc".
            var printableSingleLines = new List<string>();

            // Empty text gives no lines, so callers draw nothing, and drawDocumentFooter then uses
            // the smaller gap before the additional image.
            if (text.Equals(string.Empty)) {
                return printableSingleLines;
            }

            foreach (var textLine in text.Split(new string[] { Environment.NewLine }, StringSplitOptions.None)) {
                if (gfx.MeasureString(textLine, font).Width <= maxWidth) {
                    printableSingleLines.Add(textLine);
                } else {
                    // wordSeperator collects the current word including its trailing separator,
                    // subLineText is the line being built, and anExcessWord holds that line as it
                    // was before the last word was added.
                    var validWordSeperators = new char[] { ' ', '\t' };
                    var anExcessWord = "";
                    var subLineText = "";
                    var wordSeperator = "";
                    foreach (var c in textLine) {
                        wordSeperator += c;
                        if (validWordSeperators.Contains(c)) {
                            anExcessWord = subLineText;

                            subLineText += wordSeperator;
                            if (gfx.MeasureString(subLineText, font).Width > maxWidth) {
                                printableSingleLines.Add(anExcessWord);
                                subLineText = wordSeperator;
                                anExcessWord = "";
                            }
                            wordSeperator = "";
                        }
                    }
                    // A last word without a trailing separator is still pending here. It joins the
                    // current line if it fits; otherwise the current line is emitted first.
                    if (wordSeperator.Length > 0) {
                        if (subLineText.Length > 0 && gfx.MeasureString(subLineText + wordSeperator, font).Width > maxWidth) {
                            printableSingleLines.Add(subLineText);
                            subLineText = wordSeperator;
                        } else {
                            subLineText += wordSeperator;
                        }
                    }
                    printableSingleLines.Add(subLineText);
                }
            }
            return printableSingleLines;
        }

        /// <summary>
        /// PDF runs execute the action directly and let exceptions reach the caller. Preview runs
        /// skip the action once isCanceled is true and only log exceptions, so a failing draw does
        /// not end the preview. The lambdas read fields such as pageCursor when they run, which
        /// happens immediately.
        /// </summary>
        private void executeIfActive(Action action) {
            if (!this.isPreviewThread) {
                action();
            } else if (!this.isCanceled) {
                try {
                    action();
                } catch (Exception ex) {
                    logger.Error(ex, "Error while creating preview");
                }
            }
        }

        /// <summary>
        /// Generates a PDF document with the preview page of a single report.
        /// The document has default values in all other pages.
        /// </summary>
        /// <param name="settings">The settings for the report.</param>
        /// <param name="readings">The readings whose results will be drawn in the future document.</param>
        /// <param name="progress">The progress to handle progress-information and is expected to be visible in the user interface.</param>
        internal void GenerateReportPreviews(SingleReportSettings settings, Reading[] readings, Lanrilio.Progress progress = null) {

            // Reset once per batch, not per reading, so the page count and the 20-page limit span
            // all readings given here.
            this.currentPreviewPage = 0;
            this.isStoppingReportGeneration = false;
            foreach (var reading in readings) {
                this.progress = progress;
                // The lock is taken for each reading and released in between, so another run
                // waiting on it can proceed between two readings of this batch.
                lock (this.threadLock) {
                    this.GenerateReport(settings, new Reading[] { reading }, true, progress);

                    // Another thread is now the last one. The pages stored so far belong to a
                    // superseded preview, so they are discarded and PreviewComplete is not raised.
                    if (this.lastThread != Thread.CurrentThread) {
                        this.previewDictionary?.Clear();
                        return;
                    }
                }
            }
            // Also reached when the page limit was hit, because GenerateReport then returns right
            // after initializeData for every remaining reading.
            this.singleReportBuilder.InvokePreviewComplete(this, new EventArgs());
        }

        /// <summary>
        /// Closes the current page before adding an A4 page, increments pageCounter and resets the
        /// cursor to the top-left margin. It then binds new graphics and a text formatter to the
        /// page and records it for drawPageFooter.
        /// </summary>
        private void newPage() {
            this.page.Close();
            GC.Collect();
            this.page = this.document.AddPage();
            this.pageCounter++;
            this.page.Size = PdfSharp.PageSize.A4;
            this.gfx = XGraphics.FromPdfPage(this.page);
            this.pageCursor.X = this.pageMarginLeft;
            this.pageCursor.Y = this.pageMargin.Top;
            this.textFormatter = new XTextFormatter(this.gfx);
            this.pageGraphicsList.Add((this.gfx, this.pageCounter, this.page));
        }

        /// <summary>
        /// Runs one report: per-run state, drawing surfaces, fonts and layout, then the pages of
        /// each reading. A cancelled run returns the document as far as it was drawn. Every path
        /// goes through the finally block, so Close has been called on the document that is
        /// returned.
        /// </summary>
        internal PdfDocument GenerateReport(SingleReportSettings settings, Reading[] readings, bool isPreview = false, Lanrilio.Progress progress = null) {
            try {
                int index = 1;
                logger.Trace("Generating Report.");
                this.settings = settings;
                this.isPreviewThread = isPreview;
                // The page limit and preview surface of an earlier preview batch do not carry
                // into a PDF run.
                if (!isPreview) {
                    this.isStoppingReportGeneration = false;
                    this.previewgfx = null;
                }
                logger.Trace($"{index++}. Prepare Graphics.");
                // Must come before prepareReadingData. In preview runs it creates previewgfx,
                // whose presence makes prepareReadingData move drawing onto the preview surface
                // after initializeData has bound gfx to its measuring page. In PDF runs this call
                // does nothing.
                this.createDrawGfxForPreview();
                logger.Trace($"{index++}. Initialize Data.");
                this.initializeData();
                // Cancellation is checked after set-up, before each reading and once at the end; a
                // cancelled run returns the partly drawn document.
                lock (this.cancelationLock) {
                    if (this.isCanceled) {
                        logger.Trace($"{index++}. Document creation was cancelled.");
                        return this.document;
                    }
                }
                logger.Trace($"{index++}. Create document pages.");
                foreach (var reading in readings) {
                    lock (this.cancelationLock) {
                        if (this.isCanceled) {
                            logger.Trace($"{index++}. Document creation was cancelled.");
                            return this.document;
                        }
                    }
                    logger.Trace($"-> Create document pages for {reading.Number}.");
                    this.drawPages(reading);
                }
                // Page numbers need the final pageCounter, so footers are stamped on all PDF pages
                // after the last reading. Preview pages get their own footer in returnPreviewPage.
                if (!isPreview) {
                    logger.Trace($"{index++}. Create document foot.");
                    this.drawPageFooter();
                }
                this.pageCursor.Y = this.page.Height;

                // Preview bitmaps are only published at page breaks, so the page in progress is
                // rendered and published here.
                if (isPreview) {
                    logger.Trace($"{index++}. Return finished page.");
                    this.returnPreviewPage();
                }

                lock (this.cancelationLock) {
                    if (this.isCanceled) {
                        logger.Trace($"{index++}. Document creation was cancelled.");
                        return this.document;
                    }
                }
                logger.Trace("Created Report.");
                return this.document;
            } finally {
                try {
                    // Errors from closing are logged rather than thrown. This keeps them from
                    // replacing an exception already leaving the try block, or from turning a
                    // finished report into a failure.
                    this.document.Close();
                } catch (Exception ex) {
                    logger.Error(ex, "Could not close document.");
                }
            }
        }

        /// <summary>
        /// Adds rows to rowsCache until it has at least as many rows as lines, writes line i into
        /// the given column of row i and measures every line with pageText. The out size is the
        /// widest line and the sum of the line heights. Example: a two-entry element header and a
        /// one-entry unit header share row 0, and row 1 holds only the second element text.
        /// </summary>
        private void cacheLines(List<TableRowStringCache> rowsCache, TableLayout tableLayout, string[] lines, string columnName, XFont text, out XSize textSize) {
            double totalHeight = 0;
            double maxWidth = 0;
            int missingRows = lines.Length - rowsCache.Count;
            for (int i = 0; i < missingRows; i++) {
                rowsCache.Add(new TableRowStringCache(tableLayout));
            }
            for (int i = 0; i < lines.Length; i++) {
                rowsCache[i][columnName] = lines[i];
                var lineSize = this.gfx.MeasureString(lines[i], this.pageText);
                totalHeight += lineSize.Height;
                maxWidth = Math.Max(maxWidth, lineSize.Width);
            }
            textSize = new XSize(maxWidth, totalHeight);
        }

        /// <summary>
        /// Turns a step index into letters for the trace log: base 26, with the leading letter
        /// shifted down by one. Example: for 27, floor(ln 27 / ln 26) = 1 extra digit; 27 / 26 % 26
        /// = 1, minus 1, gives "a", and 27 % 26 = 1 gives "b", so the result is "ab". For 2 the
        /// result is "b".
        /// </summary>
        private string toAlpha(int number) {
            string alpha = string.Empty;
            if (number > 0) {
                int digits = (int)Math.Floor(Math.Log(number) / Math.Log(26));
                for (int exponent = digits; exponent >= 0; exponent--) {
                    int power = (int)Math.Pow(26, exponent);
                    alpha += ((char)('a' + number / power % 26 - (exponent == digits ? 1 : 0))).ToString();
                }
            } else {
                return "a";
            }
            return alpha;
        }

        /// <summary>
        /// Draws one reading in a fixed order that advances pageCursor down the page. Any exception
        /// is logged here, so GenerateReport continues with the next reading and still returns a
        /// document.
        /// </summary>
        private void drawPages(Reading reading) {
            try {
                int index = 0;
                logger.Trace($"{this.toAlpha(index++)}) Prepare document data.");
                this.prepareReadingData(reading);
                logger.Trace($"{this.toAlpha(index++)}) Draw the Header.");
                this.drawHeader(reading);
                logger.Trace($"{this.toAlpha(index++)}) Draw the information table.");
                this.drawInfoTable(reading);
                // Exactly one of the two drawUserImages calls runs, before or after the results
                // table, depending on this setting.
                if (this.settings.ShowUserImagesAboveResults) {
                    logger.Trace($"{this.toAlpha(index++)}) Draw user images.");
                    this.drawUserImages(reading);
                }
                logger.Trace($"{this.toAlpha(index++)}) Draw the results table.");
                // The table is skipped when the reading has no results or when filtering in
                // prepareReadingData left no rows.
                if (reading.Results.Any() && this.resultRows.Any()) {
                    this.drawResultsTable(reading);
                }
                if (!this.settings.ShowUserImagesAboveResults) {
                    logger.Trace($"{this.toAlpha(index++)}) Draw user images.");
                    this.drawUserImages(reading);
                }
                logger.Trace($"{this.toAlpha(index++)}) Draw the document foot.");
                this.drawDocumentFooter();
            } catch (Exception ex) {
                logger.Error(ex, "Could not create a Report.");
            }
        }

        private void drawUserImages(Reading reading) {
            // Nothing to do unless user images are enabled or drawInfoTable moved the macro image
            // into this row.
            if (!this.settings.ShowUserImages && !this.macroImageAsUserImage) {
                logger.Trace("No images Drawn.");
                return;
            }

            double userImagesMargin =
                XUnit.FromMillimeter(this.settings.UserImagesMargin);
            double userImagesHeight =
                XUnit.FromMillimeter(this.settings.UserImagesHeight);
            double userImagesMaxWidth =
                XUnit.FromMillimeter(SingleReportCreation.MAX_IMAGE_WIDTH);

            logger.Trace("Retrieving images.");
            // User image entries in ascending Index order. The query is deferred and runs when it
            // is used below.
            var additionalDataEntries =
                reading.AdditionalData.
                    Where(ad => ad.Id == AdditionalDataEntryId.USER_IMAGE).
                    OrderBy(ad => ad.Index);
            var imagesToBeDrawn =
                new List<Image>();
            // The image entry picked from reading.Data here is placed first in the row when macro
            // images are shown and drawInfoTable has set macroImageAsUserImage.
            if (this.settings.ShowDeviceMacroImages && this.macroImageAsUserImage) {
                var deviceMacroImage =
                    reading.Data.
                        FirstOrDefault(dataEntry => (int)dataEntry.Id == 382);
                if (deviceMacroImage?.Value is Image image) {
                    logger.Trace("Adding macro images.");
                    imagesToBeDrawn.Add(image);
                }
            }
            // With a limit, Take runs before Skip, so both the image added above and a first user
            // image already shown beside the info table count toward UserImagesMaxNumber. Example:
            // a limit of 3 with that image added gives Take(2); skipping the first image leaves
            // one more user image. Without a professional license no user images are added here.
            if (LicensingHelper.HasProfessionalLicense && this.settings.ShowUserImages && this.settings.LimitUserImages) {
                logger.Trace($"Adding {this.settings.UserImagesMaxNumber} user images.");
                imagesToBeDrawn.AddRange(
                    additionalDataEntries.
                        Take(this.settings.UserImagesMaxNumber - imagesToBeDrawn.Count).
                        Skip(this.firstUserImageShownRight ? 1 : 0).
                        Select(dataEntry => new Image(dataEntry.Value as byte[])).
                        ToList());
            } else if (LicensingHelper.HasProfessionalLicense && this.settings.ShowUserImages) {
                logger.Trace("Adding user images.");
                imagesToBeDrawn.AddRange(
                    additionalDataEntries.
                        Skip(this.firstUserImageShownRight ? 1 : 0).
                        Select(dataEntry => new Image(dataEntry.Value as byte[])).
                        ToList());
            }
            // Returns without moving the cursor when no image is left, so no empty gap is added.
            if (imagesToBeDrawn.None()) {
                logger.Trace("Nothing to be drawn.");
                return;
            }

            // The row starts at the left margin, one image margin below the current cursor.
            this.pageCursor.X = this.pageMarginLeft;
            this.pageCursor.Y += userImagesMargin;

            logger.Trace("Drawing images.");
            foreach (var userImageToBeDrawn in imagesToBeDrawn) {
                try {
                    var xImage = userImageToBeDrawn.ToXImage();

                    // Each image is scaled to the configured height keeping its aspect ratio, then
                    // shrunk to the 60 mm width limit (sizes are in points; shown here in mm).
                    // Example: at a 30 mm height, an 800 x 600 pixel image becomes 40 x 30 mm. A
                    // 3000 x 600 image would be 150 mm wide, so it becomes 60 x 12 mm.
                    double imageWidth = xImage.PixelWidth;
                    double imageHeight = xImage.PixelHeight;

                    // So then: width = (width / height) * userImageHeight;
                    // == width = (width * userImageHeight) / height;
                    double imageFactor = imageWidth / imageHeight;
                    imageWidth = imageFactor * userImagesHeight;
                    imageHeight = userImagesHeight;

                    // So then: userImageHeight = (userImageHeigth / width) * height;
                    // == userImageHeight = (userImageHeight * height) / width;
                    if (imageWidth > userImagesMaxWidth) {
                        imageFactor = imageHeight / imageWidth;
                        imageWidth = userImagesMaxWidth;
                        imageHeight = imageFactor * userImagesMaxWidth;
                    }

                    // Wraps to a new row when the image would cross the right margin; the row
                    // advance uses the height of the image being placed.
                    if (imageWidth + this.pageCursor.X > this.page.Width - this.pageMargin.Right) {
                        this.pageCursor.Y += imageHeight + userImagesMargin;
                        this.pageCursor.X = this.pageMarginLeft;
                    }

                    // Page break. In preview runs, returnPreviewPage first publishes the current
                    // bitmap, newPage then adds a PDF page, and createDrawGfxForPreview replaces
                    // gfx with a fresh preview surface. The publish must come before the
                    // replacement, which overwrites the drawing context.
                    if (imageHeight + this.pageCursor.Y > this.page.Height - this.pageMargin.Bottom) {
                        this.returnPreviewPage();

                        this.newPage();

                        this.createDrawGfxForPreview();

                        this.pages++;
                    }

                    // Redraws the image from a bitmap downscaled to six pixels per drawn point.
                    // The cast happens before the multiplication, so an image 85.3 points wide is
                    // requested at 510 pixels.
                    if (this.compressImages) {
                        xImage = Extentions.DownscaleImage(
                                Lanrilio.Elemental.Cobra.Common.Extentions.ImageExtensions.ToDrawingImage(userImageToBeDrawn),
                                (int)imageWidth * 6,
                                (int)imageHeight * 6).
                            ToXImage();
                    }

                    this.executeIfActive(() => {
                        this.gfx.DrawImage(
                            xImage,
                            this.pageCursor.X,
                            this.pageCursor.Y,
                            imageWidth,
                            imageHeight);
                    });

                    // The next image starts one margin to the right of this one.
                    this.pageCursor.X += imageWidth + userImagesMargin;
                } catch (Exception ex) {
                    logger.Error(ex, "Image not drawn to report.");
                }
            }
            // The height of the last row is added here, because the loop only moves down when it
            // wraps.
            if (imagesToBeDrawn.Any()) {
                this.pageCursor.Y += userImagesHeight + userImagesMargin;
            }
        }

        private void drawPageFooter() {
            // Revisits every PDF page recorded by newPage, one text line above the bottom edge. It
            // draws the page-of text near the right edge and the print date centered. This runs
            // after all readings so that the total, pageCounter, is known.
            foreach ((var gfx, var pageNo, var page) in this.pageGraphicsList) {
                // The baseline is the page height minus the height of one pageText line, measured
                // with the sample "A".
                var differenceY =
                    page.Height - gfx.MeasureString("A", this.pageText).Height;
                if (this.showPageNumbers) {
                    var pageNumberDescription =
                        this.singleLineLocalizationFormatter.GetStringResource("pageOf", pageNo.ToString(), this.pageCounter.ToString());
                    // Right-aligned, with the width of an extra " A" left as a gap to the page
                    // edge.
                    var differenceX =
                        page.Width -
                        gfx.MeasureString(pageNumberDescription + " A", this.pageText).Width;
                    this.executeIfActive(() => {
                        gfx.DrawString(
                            pageNumberDescription,
                            this.pageText,
                            this.pageTextColor,
                            differenceX,
                            differenceY);
                    });
                }
                // Uses DateTime.Now formatted with the current thread culture; preview pages
                // format it with mainCultureInfo.FormatTimestamp instead.
                if (this.settings.ShowPrintDate) {
                    var differenceX =
                        (page.Width -
                        gfx.MeasureString(
                            DateTime.Now.ToString(),
                            this.pageText).Width) / 2;
                    this.executeIfActive(() => {
                        gfx.DrawString(
                            DateTime.Now.ToString(),
                            this.pageText,
                            this.pageTextColor,
                            differenceX,
                            differenceY);
                    });
                }
            }
        }

        private void drawDocumentFooter() {
            //Drawing the long print statement
            logger.Trace("Splitting up the text.");
            // Wraps the custom footer to the printable width and draws it line by line below the
            // content, followed by the optional additional image. Each line first advances the
            // cursor by the footer font height. A line that would end below the bottom margin
            // moves to a new page first.
            var printableSingleLines = this.preparePrintableSingleLines(
                this.gfx,
                this.customFooter,
                this.pageFooter,
                this.page.Width.Value - this.pageMargin.Right - this.pageMarginLeft);
            
            logger.Trace("Drawing the text.");
            foreach (var printableSingleLine in printableSingleLines) {
                this.pageCursor.X = this.pageMarginLeft;
                this.pageCursor.Y += this.pageFooter.GetHeight();
                if ((this.page.Height - this.pageCursor.Y - this.pageMargin.Bottom - this.pageFooter.GetHeight()) < 0) {
                    // PDF runs add a page. Preview runs publish the current bitmap and continue on
                    // a new preview surface at the top margin without adding a PDF page.
                    if (this.previewgfx == null) {
                        logger.Trace("Creating new page for text.");
                        this.newPage();
                    } else {
                        logger.Trace("Creating new page for text.");
                        this.returnPreviewPage();
                        this.createDrawGfxForPreview();
                        this.gfx = this.previewgfx;
                        this.pageCursor.X = this.pageMarginLeft;
                        this.pageCursor.Y = this.pageMargin.Top;
                    }
                    this.pages++;
                }
                logger.Trace("Drawing a line.");
                this.executeIfActive(() => {
                    this.textFormatter.DrawString(
                        printableSingleLine,
                        this.pageFooter,
                        this.pageTextColor,
                        new XRect(
                            this.pageCursor.X,
                            this.pageCursor.Y,
                            this.page.Width.Value - this.pageMargin.Right - this.pageMarginLeft,
                            this.page.Height - this.pageCursor.Y - this.pageMargin.Bottom));
                });
            }

            //Drawing an additional image:
            if (this.settings.ShowAdditionalImage) {
                logger.Trace("Positioning additional image.");
                // The gap before the image is one and a half text lines after footer text, or half
                // a line when the footer is empty.
                if (printableSingleLines.Any()) {
                    this.pageCursor.Y += this.pageText.GetHeight() * 1.5;
                } else {
                    this.pageCursor.Y += this.pageText.GetHeight() * 0.5;
                }

                logger.Trace("Opening image stream image.");
                using (var imageMemoryStream = new MemoryStream(this.settings.AdditionalImageData)) {
                    using (var image = new Bitmap(imageMemoryStream)) {
                        using (var xImage = image.ToXImage()) {
                            // The size is the bitmap size times the zoom, then capped at the
                            // printable width keeping the aspect ratio. Example: 400 x 100 pixels
                            // at zoom 2 gives 800 x 200; with logoMaxWidth 540, the factor 0.25
                            // gives 540 x 135.
                            int imageWidth = (int)(image.Width * this.settings.AdditionalImageZoom);
                            int imageHeight = (int)(image.Height * this.settings.AdditionalImageZoom);

                            if (imageWidth > this.logoMaxWidth) {
                                double factor = (double)imageHeight / (double)imageWidth;

                                imageHeight = (int)(factor * this.logoMaxWidth);
                                imageWidth = this.logoMaxWidth;
                            }

                            try {
                                // Moves to a new page when the image would pass the bottom margin,
                                // in the same two ways as for footer lines.
                                if (imageHeight + this.pageCursor.Y > this.page.Height - this.pageMargin.Bottom) {
                                    if (this.previewgfx == null) {
                                        logger.Trace("Creating new page for additional image.");
                                        this.newPage();
                                    } else {
                                        logger.Trace("Creating new page for additional image.");
                                        this.returnPreviewPage();
                                        this.createDrawGfxForPreview();
                                        this.gfx = this.previewgfx;
                                        this.pageCursor.X = this.pageMarginLeft;
                                        this.pageCursor.Y = this.pageMargin.Top;

                                    }
                                    this.pages++;
                                }

                                logger.Trace("Alligning additional image.");
                                // Center places the image midway between the margins: (right edge
                                // + left margin − width) / 2. Values not listed leave X where the
                                // footer text left it.
                                switch (this.settings.AdditionalImagePosition) {
                                    case Alignment.Left:
                                        this.pageCursor.X = this.pageMarginLeft;
                                        break;
                                    case Alignment.Center:
                                        this.pageCursor.X = ((this.page.Width - this.pageMargin.Right) + this.pageMarginLeft - imageWidth) / 2;
                                        break;
                                    case Alignment.Right:
                                        this.pageCursor.X = this.page.Width - this.pageMargin.Right - imageWidth;
                                        break;
                                }

                                logger.Trace("Drawing the image");
                                this.executeIfActive(() => {
                                    this.gfx.DrawImage(xImage, this.pageCursor.X, this.pageCursor.Y, imageWidth, imageHeight);
                                });
                            } catch (Exception ex) {
                                logger.Error(ex, "Image not drawn to report.");
                            }
                        }
                    }

                }


            }
        }

        /// <summary>
        /// Works in two passes. The first pass fills the header and row caches and widens columns
        /// to their widest text, and AdjustColumnsToFitWidth then fits the columns into the
        /// printable width. The second pass draws a rule, the header rows, another rule, the data
        /// rows with page breaks, and a closing rule. Which columns are drawn depends on the error
        /// kinds present and on the specification settings.
        /// </summary>
        private void drawResultsTable(Reading reading) {
            logger.Trace("Caching headers and header-widths.");
            /*
             * Caching for finding out column-sizes and table row size.
             */
            var headerRowCaches = new List<TableRowStringCache>();

            // Header rows are shared by all columns: line i of every header array lands in header
            // row i.
            cacheLines(headerRowCaches, resultsTableLayout, headersElement, SingleReportCreation.columnFullName, this.pageText, out var size);
            double rowMaxHeight = size.Height;
            this.resultsTableLayout.SetWidthIfLarger(SingleReportCreation.columnFullName, size.Width);

            cacheLines(headerRowCaches, resultsTableLayout, this.headersUnit, SingleReportCreation.columnValue, this.pageText, out size);
            rowMaxHeight = Math.Max(rowMaxHeight, size.Height);
            this.resultsTableLayout.SetWidthIfLarger(SingleReportCreation.columnValue, size.Width);

            // The error header depends on the mix of rows. hasStdSigmaError means some rows have a
            // standard deviation error and none a min/max error; hasMinMaxError means the reverse.
            // With both kinds present, neither flag is set, and neither the error header nor the
            // row error values are drawn.
            bool hasStdSigmaError =
                this.resultRows.Any(resultRow => resultRow.IsStdDevError) &&
                this.resultRows.None(resultRow => resultRow.IsMinMaxError);
            bool hasMinMaxError =
                this.resultRows.None(resultRow => resultRow.IsStdDevError) &&
                this.resultRows.Any(resultRow => resultRow.IsMinMaxError);

            // The ± symbol column gets a header whenever any row has a standard deviation error,
            // regardless of the mix above.
            if (this.resultRows.Any(resultRow => resultRow.IsStdDevError)) {
                cacheLines(headerRowCaches, resultsTableLayout, this.headersPlusMinus, SingleReportCreation.columnErrorOrBelowLodSymbol, this.pageText, out size);
                rowMaxHeight = Math.Max(rowMaxHeight, size.Height);
                this.resultsTableLayout.SetWidthIfLarger(SingleReportCreation.columnErrorOrBelowLodSymbol, size.Width);
            }

            if (hasStdSigmaError) {
                // The sigma in the header comes from the first result of the reading; it is 0 when
                // that result is not a standard deviation result.
                int sigma = ((reading?.Results?.FirstOrDefault() as Result.StdDev)?.Sigma) ?? 0;
                this.headersError = this.singleLineLocalizationFormatter.GetStringResources("headerError", sigma.ToString());
                cacheLines(headerRowCaches, resultsTableLayout, this.headersError, SingleReportCreation.columnErrorOrLod, this.pageText, out size);
                rowMaxHeight = Math.Max(rowMaxHeight, size.Height);
                this.resultsTableLayout.SetWidthIfLarger(SingleReportCreation.columnErrorOrLod, size.Width);
            } else if (hasMinMaxError) {
                cacheLines(headerRowCaches, resultsTableLayout, this.headersMinMax, SingleReportCreation.columnErrorOrLod, this.pageText, out size);
                rowMaxHeight = Math.Max(rowMaxHeight, size.Height);
                this.resultsTableLayout.SetWidthIfLarger(SingleReportCreation.columnErrorOrLod, size.Width);
            }

            // With hit indicators, the specification header sits over the hit indicator column.
            // Without them, it spans the minimum and maximum columns: every header row gets span
            // 2, and the width is checked against both columns together.
            if (this.resultRows.Any(resultRow => resultRow.HasSpecification) && this.settings.ShowMaterial && this.settings.ShowSpecification && this.settings.ShowHitIndicator) {
                cacheLines(headerRowCaches, resultsTableLayout, this.singleLineLocalizationFormatter.GetStringResources("specification"), SingleReportCreation.columnHitIndicator, this.pageText, out size);
                rowMaxHeight = Math.Max(rowMaxHeight, size.Height);
                this.resultsTableLayout.SetWidthIfLarger(SingleReportCreation.columnHitIndicator, size.Width);
            } else if (this.resultRows.Any(resultRow => resultRow.HasSpecification) && this.settings.ShowMaterial && this.settings.ShowSpecification) {
                cacheLines(headerRowCaches, resultsTableLayout, this.singleLineLocalizationFormatter.GetStringResources("specification"), SingleReportCreation.columnSpecificationMinimum, this.pageText, out size);
                foreach (var row in headerRowCaches) {
                    row.SetSpan(SingleReportCreation.columnSpecificationMinimum, 2);
                }
                rowMaxHeight = Math.Max(rowMaxHeight, size.Height);
                this.resultsTableLayout.SetWidthIfLarger(SingleReportCreation.columnSpecificationMinimum, 2, size.Width);
            }

            var resultRowCaches = new List<TableRowStringCache>();

            logger.Trace("Measuring table.");
            // Measuring pass: every cell text is cached and its column widened to the width of
            // that text.
            foreach (var resultRow in this.resultRows) {
                logger.Trace("  Adding a row to the measurement.");
                var resultRowCache = new TableRowStringCache(this.resultsTableLayout);
                var fullElementName = resultRow.GetFullName(this.singleLineLocalizationFormatter);
                resultRowCache[SingleReportCreation.columnFullName] = fullElementName;
                this.resultsTableLayout.SetWidthIfLarger(
                    SingleReportCreation.columnFullName,
                    this.gfx.MeasureString(fullElementName, this.pageText).Width);

                var elementSymbolText = resultRow.Name;
                resultRowCache[SingleReportCreation.columnName] = elementSymbolText;
                this.resultsTableLayout.SetWidthIfLarger(
                    SingleReportCreation.columnName,
                    this.gfx.MeasureString(elementSymbolText, this.pageText).Width);

                // Values and errors use mainCultureInfo's number format, so decimal separators
                // follow the first report language.
                string valueText = resultRow.GetFormattedValue(this.singleLineLocalizationFormatter, this.mainCultureInfo.NumberFormat);
                resultRowCache[SingleReportCreation.columnValue] = valueText;
                this.resultsTableLayout.SetWidthIfLarger(
                    SingleReportCreation.columnValue,
                    this.gfx.MeasureString(valueText, this.pageText).Width);

                // Symbol column: the below-LOD symbol for non-detects that show a separator, the
                // first ± header entry for other standard deviation rows, and empty otherwise.
                string plusMinusOrLodText = string.Empty;
                if (resultRow.ShowValueErrorSeperator && resultRow.IsStdDevError) {
                    plusMinusOrLodText = resultRow.IsNonDetect ? this.symbolBelowLOD : this.headersPlusMinus[0];
                } else if (resultRow.ShowValueErrorSeperator && resultRow.IsMinMaxError) {
                    plusMinusOrLodText = resultRow.IsNonDetect ? this.symbolBelowLOD : string.Empty;
                }
                resultRowCache[SingleReportCreation.columnErrorOrBelowLodSymbol] = plusMinusOrLodText;
                this.resultsTableLayout.SetWidthIfLarger(
                    SingleReportCreation.columnErrorOrBelowLodSymbol,
                    this.gfx.MeasureString(plusMinusOrLodText, this.pageText).Width);

                // Non-detects show their LOD in the error column; other rows show their error.
                string errorOrLodText = resultRow.IsNonDetect ?
                    resultRow.GetFormattedLOD(this.mainCultureInfo.NumberFormat) :
                    resultRow.GetFormattedError(this.mainCultureInfo.NumberFormat);
                resultRowCache[SingleReportCreation.columnErrorOrLod] = errorOrLodText;
                this.resultsTableLayout.SetWidthIfLarger(
                    SingleReportCreation.columnErrorOrLod,
                    this.gfx.MeasureString(errorOrLodText, this.pageText).Width);

                // Remainder rows also fill the minimum and maximum cells. They then put the
                // localized remainder label in the hit indicator column or, without hit
                // indicators, into the minimum cell spanning both specification columns.
                if (this.settings.ShowSpecification && this.settings.ShowMaterial) {
                    if (resultRow.HasSpecification || resultRow.IsRemainder) {
                        string specificationMinimumText = resultRow.GetFormattedSpecifiedMinimum(this.mainCultureInfo.NumberFormat);
                        resultRowCache[SingleReportCreation.columnSpecificationMinimum] = specificationMinimumText;
                        this.resultsTableLayout.SetWidthIfLarger(
                            SingleReportCreation.columnSpecificationMinimum,
                            this.gfx.MeasureString(specificationMinimumText, this.pageText).Width);

                        if (this.settings.ShowMaterial && resultRow.IsRemainder) {
                            var remainderText =
                                this.singleLineLocalizationFormatter.GetStringResource("remainder");
                            if (this.settings.ShowHitIndicator) {
                                resultRowCache[SingleReportCreation.columnHitIndicator] = remainderText;
                                this.resultsTableLayout.SetWidthIfLarger(
                                    SingleReportCreation.columnHitIndicator,
                                    this.gfx.MeasureString(remainderText, this.pageText).Width);
                            } else {
                                resultRowCache[SingleReportCreation.columnSpecificationMinimum] = remainderText;
                                resultRowCache.SetSpan(SingleReportCreation.columnSpecificationMinimum, 2);
                                this.resultsTableLayout.SetWidthIfLarger(
                                    SingleReportCreation.columnSpecificationMinimum,
                                    2,
                                    this.gfx.MeasureString(remainderText, this.pageText).Width);
                            }
                        }

                        string specificationMaximumText = resultRow.GetFormattedSpecifiedMaximum(this.mainCultureInfo.NumberFormat);
                        resultRowCache[SingleReportCreation.columnSpecificationMaximum] = specificationMaximumText;
                        this.resultsTableLayout.SetWidthIfLarger(
                            SingleReportCreation.columnSpecificationMaximum,
                            this.gfx.MeasureString(specificationMaximumText, this.pageText).Width);
                    }
                }
                resultRowCaches.Add(resultRowCache);
            }
            logger.Trace("Adjusting columns to fit width.");
            // Runs after every width is known; the widths stay fixed for the draw pass below.
            this.resultsTableLayout.AdjustColumnsToFitWidth();
            logger.Trace("Drawing table.");
            this.pageCursor.X = this.pageMarginLeft;
            // A gap of one header line plus one text line, truncated to whole points, comes before
            // the top rule.
            this.pageCursor.Y += (int)(this.pageHeaders.GetHeight() + this.pageText.GetHeight());
            this.executeIfActive(() => {
                this.gfx.DrawLine(
                   XPens.Black,
                   new Point((int)this.pageCursor.X, (int)this.pageCursor.Y),
                   new Point((int)this.page.Width.Value - this.pageMargin.Right, (int)this.pageCursor.Y));
            });
            logger.Trace("Drawing table header.");
            foreach (var headerRowCache in headerRowCaches) {
                // Each header row advances by the font's CellSpace converted from font units:
                // CellSpace * Size / UnitsPerEm, for example 2355 * 10 / 2048 ≈ 11.5 points.
                this.pageCursor.Y += (this.pageText.CellSpace * this.pageText.Size) / this.pageText.Metrics.UnitsPerEm;

                this.executeIfActive(() => {
                    this.resultsTableLayout.DrawStringLeft(
                        headerRowCache[SingleReportCreation.columnFullName],
                        SingleReportCreation.columnFullName,
                        this.pageCursor.Y,
                        this.gfx,
                        this.pageText,
                        XBrushes.Black);
                });
                this.executeIfActive(() => {
                    this.resultsTableLayout.DrawStringLeft(
                        headerRowCache[SingleReportCreation.columnName],
                        SingleReportCreation.columnName,
                        this.pageCursor.Y,
                        this.gfx,
                        this.pageText,
                        XBrushes.Black);
                });
                // Under min/max errors the unit header is centered over the value column;
                // otherwise it is right-aligned like the values.
                if (hasMinMaxError) {
                    this.executeIfActive(() => {
                        this.resultsTableLayout.DrawStringCenter(
                            headerRowCache[SingleReportCreation.columnValue],
                            SingleReportCreation.columnValue,
                            this.pageCursor.Y,
                            this.gfx,
                            this.pageText,
                            XBrushes.Black);
                    });
                } else {
                    this.executeIfActive(() => {
                        this.resultsTableLayout.DrawStringRight(
                            headerRowCache[SingleReportCreation.columnValue],
                            SingleReportCreation.columnValue,
                            this.pageCursor.Y,
                            this.gfx,
                            this.pageText,
                            XBrushes.Black);
                    });
                }
                if (this.resultRows.Any(resultRow => resultRow.IsStdDevError)) {
                    this.executeIfActive(() => {
                        this.resultsTableLayout.DrawStringCenter(
                            headerRowCache[SingleReportCreation.columnErrorOrBelowLodSymbol],
                            SingleReportCreation.columnErrorOrBelowLodSymbol, 
                            this.pageCursor.Y,
                            this.gfx,
                            this.pageText,
                            XBrushes.Black);
                    });
                }
                if (hasStdSigmaError) {
                    this.executeIfActive(() => {
                        this.resultsTableLayout.DrawStringLeft(
                            headerRowCache[SingleReportCreation.columnErrorOrLod],
                            SingleReportCreation.columnErrorOrLod,
                            this.pageCursor.Y,
                            this.gfx,
                            this.pageText,
                            XBrushes.Black);
                    });
                } else if (hasMinMaxError) {
                    this.executeIfActive(() => {
                        this.resultsTableLayout.DrawStringCenter(
                            headerRowCache[SingleReportCreation.columnErrorOrLod],
                            SingleReportCreation.columnErrorOrLod,
                            this.pageCursor.Y,
                            this.gfx,
                            this.pageText,
                            XBrushes.Black);
                    });
                }
                if (this.settings.ShowSpecification && this.settings.ShowMaterial) {
                    if (this.resultRows.Any(resultRow => resultRow.HasSpecification)) {
                        if (this.settings.ShowHitIndicator) {
                            this.executeIfActive(() => {
                                this.resultsTableLayout.DrawStringCenter(
                                    headerRowCache[SingleReportCreation.columnHitIndicator],
                                    SingleReportCreation.columnHitIndicator,
                                    this.pageCursor.Y,
                                    this.gfx,
                                    this.pageText,
                                    XBrushes.Black);
                            });
                        } else {
                            this.executeIfActive(() => {
                                this.resultsTableLayout.DrawStringCenter(
                                    headerRowCache[SingleReportCreation.columnSpecificationMinimum],
                                    SingleReportCreation.columnSpecificationMinimum,
                                    this.pageCursor.Y,
                                    this.gfx,
                                    this.pageText,
                                    XBrushes.Black,
                                    2);
                            });
                        }
                    }
                }
            }
            this.pageCursor.X = this.pageMarginLeft;
            // Moves below the header text by CellSpace plus Descent minus Ascent, converted from
            // font units in the same way, before the rule under the header.
            this.pageCursor.Y += (this.pageText.CellSpace + this.pageText.Metrics.Descent - this.pageText.Metrics.Ascent) * this.pageText.Size / this.pageText.Metrics.UnitsPerEm;
            this.executeIfActive(() => {
                this.gfx.DrawLine(
                   XPens.Black,
                   new Point((int)this.pageCursor.X, (int)this.pageCursor.Y),
                   new Point((int)this.page.Width.Value - this.pageMargin.Right, (int)this.pageCursor.Y));
            });
            logger.Trace("Drawing rows.");
            // Draw pass: rows and caches share an index because both lists were filled in the same
            // loop.
            for (int i = 0; i < this.resultRows.Count; i++) {
                var resultRow = this.resultRows[i];
                var resultRowCache = resultRowCaches[i];
                // Each row advances one text line plus 2 points, truncated to whole points. The
                // row breaks to a new page when that advance passes the bottom margin.
                this.pageCursor.Y += (int)this.pageText.GetHeight() + 2;

                // After a break, the new page starts with a rule and one more line advance; the
                // header rows are not repeated.
                if (this.pageCursor.Y > (int)this.page.Height.Value - this.pageMargin.Bottom) {
                    if (this.previewgfx == null) {
                        this.newPage();
                    } else {
                        this.returnPreviewPage();
                        this.createDrawGfxForPreview();
                        this.gfx = this.previewgfx;
                        this.pageCursor.X = this.pageMarginLeft;
                        this.pageCursor.Y = 0;
                        this.pageCursor.Y += this.pageMargin.Top;
                    }
                    this.pages++;
                    this.executeIfActive(() => {
                        this.gfx.DrawLine(
                            XPens.Black,
                            new Point((int)this.pageCursor.X, (int)this.pageCursor.Y),
                            new Point((int)this.page.Width.Value - this.pageMargin.Right, (int)this.pageCursor.Y));
                    });
                    this.pageCursor.Y += (int)this.pageText.GetHeight() + 2;
                }
                XBrush xBrushTestResult;
                XFont xFontTestResult;
                // With colored test results, rows with a negative, inconclusive or positive result
                // are drawn bold in red, yellow or green. All other rows, and all specification
                // cells, stay black in the regular text font.
                if (this.settings.TestedElementsColored) {
                    switch (resultRow.TestResult) {
                        case Generalized.Reading.TestResult.NEGATIVE: {
                            xBrushTestResult = new XSolidBrush(XColor.FromArgb(Colors.LanrilioTrafficLightMediumRed));
                            xFontTestResult = new XFont(this.pageText.FontFamily.Name, this.pageText.Size, XFontStyle.Bold, this.options);
                            break;
                        }
                        case Generalized.Reading.TestResult.INCONCLUSIVE: {
                            xBrushTestResult = new XSolidBrush(XColor.FromArgb(Colors.LanrilioTrafficLightMediumYellow));
                            xFontTestResult = new XFont(this.pageText.FontFamily.Name, this.pageText.Size, XFontStyle.Bold, this.options);
                            break;
                        }
                        case Generalized.Reading.TestResult.POSITIVE: {
                            xBrushTestResult = new XSolidBrush(XColor.FromArgb(Colors.LanrilioTrafficLightMediumGreen));
                            xFontTestResult = new XFont(this.pageText.FontFamily.Name, this.pageText.Size, XFontStyle.Bold, this.options);
                            break;
                        }
                        default: {
                            xBrushTestResult = XBrushes.Black;
                            xFontTestResult = this.pageText;
                            break;
                        }
                    }
                } else {
                    xBrushTestResult = XBrushes.Black;
                    xFontTestResult = this.pageText;
                }

                this.executeIfActive(() => {
                    this.resultsTableLayout.DrawStringLeft(
                        resultRowCache[SingleReportCreation.columnFullName],
                        SingleReportCreation.columnFullName,
                        this.pageCursor.Y,
                        this.gfx,
                        xFontTestResult,
                        xBrushTestResult);
                });
                this.executeIfActive(() => {
                    this.resultsTableLayout.DrawStringLeft(
                        resultRowCache[SingleReportCreation.columnName],
                        SingleReportCreation.columnName,
                        this.pageCursor.Y,
                        this.gfx,
                        xFontTestResult,
                        xBrushTestResult);
                });
                // Non-detect rows show the localized not-detected text instead of the cached
                // value.
                if (resultRow.IsNonDetect) {
                    this.executeIfActive(() => {
                        this.resultsTableLayout.DrawStringRight(
                            this.singleLineLocalizationFormatter.GetStringResource("notDetected"),
                            SingleReportCreation.columnValue,
                            this.pageCursor.Y,
                            this.gfx,
                            xFontTestResult,
                            xBrushTestResult);
                    });
                } else {
                    this.executeIfActive(() => {
                        this.resultsTableLayout.DrawStringRight(
                            resultRowCache[SingleReportCreation.columnValue],
                            SingleReportCreation.columnValue,
                            this.pageCursor.Y,
                            this.gfx,
                            xFontTestResult,
                            xBrushTestResult);
                    });
                }
                this.executeIfActive(() => {
                    this.resultsTableLayout.DrawStringCenter(
                        resultRowCache[SingleReportCreation.columnErrorOrBelowLodSymbol],
                        SingleReportCreation.columnErrorOrBelowLodSymbol,
                        this.pageCursor.Y,
                        this.gfx,
                        xFontTestResult,
                        xBrushTestResult);
                });
                // Error column: left-aligned for standard deviations. For min/max errors it is
                // centered, except for non-detects, whose LOD is left-aligned.
                if (hasStdSigmaError) {
                    this.executeIfActive(() => {
                        this.resultsTableLayout.DrawStringLeft(
                            resultRowCache[SingleReportCreation.columnErrorOrLod],
                            SingleReportCreation.columnErrorOrLod,
                            this.pageCursor.Y,
                            this.gfx,
                            xFontTestResult,
                            xBrushTestResult);
                    });
                } else if (hasMinMaxError) {
                    if (resultRow.IsNonDetect) {
                        this.executeIfActive(() => {
                            this.resultsTableLayout.DrawStringLeft(
                                resultRowCache[SingleReportCreation.columnErrorOrLod],
                                SingleReportCreation.columnErrorOrLod,
                                this.pageCursor.Y,
                                this.gfx,
                                xFontTestResult,
                                xBrushTestResult);
                        });
                    } else {
                        this.executeIfActive(() => {
                            this.resultsTableLayout.DrawStringCenter(
                                resultRowCache[SingleReportCreation.columnErrorOrLod],
                                SingleReportCreation.columnErrorOrLod,
                                this.pageCursor.Y,
                                this.gfx,
                                xFontTestResult,
                                xBrushTestResult);
                        });
                    }
                }
                // Only rows with a specification draw minimum and maximum. A remainder row draws
                // its label spanning both columns when there is no hit indicator column.
                if (this.settings.ShowSpecification && this.settings.ShowMaterial) {
                    if (resultRow.HasSpecification || resultRow.IsRemainder) {
                        if (resultRow.HasSpecification) {
                            this.executeIfActive(() => {
                                this.resultsTableLayout.DrawStringRight(
                                    resultRowCache[SingleReportCreation.columnSpecificationMinimum],
                                    SingleReportCreation.columnSpecificationMinimum,
                                    this.pageCursor.Y,
                                    this.gfx,
                                    this.pageText,
                                    XBrushes.Black);
                            });
                        } else if (resultRow.IsRemainder && !this.settings.ShowHitIndicator) {
                            this.executeIfActive(() => {
                                this.resultsTableLayout.DrawStringCenter(
                                    resultRowCache[SingleReportCreation.columnSpecificationMinimum],
                                    SingleReportCreation.columnSpecificationMinimum,
                                    this.pageCursor.Y,
                                    this.gfx,
                                    this.pageText,
                                    XBrushes.Black,
                                    2);
                            });
                        }

                        // With hit indicators, remainder rows show their label in that column.
                        // Other rows draw the indicator graphic from the column's start, using 2
                        // points less than the column width.
                        if (this.settings.ShowHitIndicator && this.settings.ShowMaterial && resultRow.IsRemainder) {
                            this.executeIfActive(() => {
                                this.resultsTableLayout.DrawStringCenter(
                                    resultRowCache[SingleReportCreation.columnHitIndicator],
                                    SingleReportCreation.columnHitIndicator,
                                    this.pageCursor.Y,
                                    this.gfx,
                                    this.pageText,
                                    XBrushes.Black,
                                    1);
                            });
                        } else if (this.settings.ShowHitIndicator && this.settings.ShowMaterial && !resultRow.IsRemainder) {
                            // DrawHitIndicator takes the cursor as its position, so X is moved to
                            // the column start first; X is reset to the left margin after the
                            // table.
                            this.pageCursor.X = this.resultsTableLayout.GetColumnStartPosition(SingleReportCreation.columnHitIndicator);
                            this.executeIfActive(() => {
                                resultRow.DrawHitIndicator(
                                    this.gfx,
                                    this.pageCursor,
                                    this.pageText,
                                    this.resultsTableLayout[SingleReportCreation.columnHitIndicator] - 2);
                            });
                        }

                        if (resultRow.HasSpecification) {
                            this.executeIfActive(() => {
                                this.resultsTableLayout.DrawStringLeft(
                                    resultRowCache[SingleReportCreation.columnSpecificationMaximum],
                                    SingleReportCreation.columnSpecificationMaximum,
                                    this.pageCursor.Y,
                                    this.gfx,
                                    this.pageText,
                                    XBrushes.Black);
                            });
                        }
                    }
                }
            }
            this.pageCursor.X = this.pageMarginLeft;
            // The closing rule sits one text line below the last row, plus Descent minus Ascent
            // converted from font units.
            this.pageCursor.Y += this.pageText.GetHeight() + ((this.pageText.Metrics.Descent - this.pageText.Metrics.Ascent) * this.pageText.Size / this.pageText.Metrics.UnitsPerEm);
            this.executeIfActive(() => {
                this.gfx.DrawLine(
                   XPens.Black,
                   new Point((int)this.pageCursor.X, (int)this.pageCursor.Y),
                   new Point((int)this.page.Width.Value - this.pageMargin.Right, (int)this.pageCursor.Y));
            });
        }

        /// <summary>
        /// Draws the info block: a grid of label/value pairs, an image aligned to the grid's top
        /// right, then lines for user login, user data, matrix, material and test result. Grid
        /// cells are placed four per row, which is two label/value pairs, at offsets from datacols.
        /// The method ends with the cursor below both the text and the image.
        /// </summary>
        private void drawInfoTable(Reading reading) {
            // Default label width, replaced once the grid has been measured. It stays 55 in a
            // cancelled preview, where the grid block is skipped.
            this.userDataWidth = 55;
            double pictY = 0;
            // The grid and the image are drawn inside executeIfActive, so in a cancelled preview
            // the cursor does not move for them.
            this.executeIfActive(() => {
                var items = new List<string>();
                if (this.settings.ShowDeviceSerial) {
                    items.Add(this.headerInstrument, this.instrumentText);
                    items.Add(this.headerSerial, this.serialNumberText);
                }

                // Items come in label/value pairs, so a count of 2 modulo 4 means a half-filled
                // row, which is padded with two empty cells.
                if ((items.Count % 4) == 2) {
                    items.Add(string.Empty, string.Empty);
                }

                if (this.showReadingNo) {
                    items.Add(this.headerMeasurementNumber, this.readingNumberText);
                }
                if (reading.DeviceType.GetDeviceGroup() == DeviceGroup.XL23D) {
                    if (this.showMode) {
                        items.Add(this.headerReadingMode, this.readingModeText);
                    }
                    if (this.showDuration) {
                        items.Add(this.headerDuration, this.durationText);
                    }
                }
                if (reading.DeviceType == DeviceType.FenXT && this.showMode) {
                    items.Add(this.headerMeasurementProfile, this.readingModeText);
                }

                // Example: serial shown plus only the reading number gives 6 items, padded to 8,
                // so date and time start the third row.
                if ((items.Count % 4) == 2) {
                    items.Add(string.Empty, string.Empty);
                }

                if (this.showDate) {
                    items.Add(this.headerDate, this.timeStampDateText);
                }
                if (this.showTime) {
                    items.Add(this.headerTime, this.timeStampTimeText);
                }
                logger.Trace("Calculating table positions.");
                // Widens the offset after each cell so the next cell starts past the widest text
                // in that column plus the general font size. Example: a label 100 points wide at
                // font size 10 makes datacols[col + 1] at least 110. datacols[0] stays the indent
                // before the first column.
                for (int i = 0; i < items.Count; i++) {
                    int col = (i % 4);
                    if (this.datacols[col + 1] < (int)this.gfx.MeasureString(items[i], this.pageText).Width + this.settings.FontSizeGeneral) {
                        this.datacols[col + 1] = (int)this.gfx.MeasureString(items[i], this.pageText).Width + this.settings.FontSizeGeneral;
                    }
                }
                // User data, login, matrix, material and test result values later start at the
                // same x as the grid's first value column.
                this.userDataWidth = this.datacols[1];
                logger.Trace("Drawing the table.");
                this.pageCursor.Y += this.pageText.GetHeight() + (double)XUnit.FromMillimeter(1);
                // One more than the number of full rows; used to step back up to the grid's top
                // for the image. Example: 8 items give 3.
                int rowsCount = (items.Count / 4) + 1;

                // X adds up datacols[0] through datacols[col], so each cell starts after the
                // offsets of the cells to its left.
                for (int i = 0; i < items.Count; i++) {
                    int col = (i % 4);

                    if (col == 0) {
                        this.pageCursor.X = this.pageMarginLeft;
                        this.pageCursor.Y += this.pageText.GetHeight();
                    }
                    this.pageCursor.X += this.datacols[col];
                    this.gfx.DrawString(items[i], this.pageText, this.pageTextColor, this.pageCursor.X, this.pageCursor.Y);
                }

                logger.Trace("Selecting images.");
                this.executeIfActive(() => {
                    Image
                        microscopeImage = null,
                        macroImage = null,
                        userImage = null;
                    if (reading.Data.TryGetEntry(DataEntryId.CAMERA_MICRO_IMAGE, out var microImageEntry)) {
                        microscopeImage = microImageEntry.Value as Image;
                    }
                    if (reading.Data.TryGetEntry(DataEntryId.CAMPERA_MACRO_IMAGE, out var macroImageEntry)) {
                        macroImage = macroImageEntry.Value as Image;
                    }
                    // With a professional license the choice follows the image settings. The micro
                    // image is used alone when the macro image is absent or not shown, and the
                    // macro image likewise. When both are present and shown, micro goes here and
                    // macro goes to the user image row. Otherwise the first user image is used, if
                    // it may be shown here and the limit allows at least one image.
                    if (LicensingHelper.HasProfessionalLicense) {
                        this.macroImageAsUserImage = false;
                        this.firstUserImageShownRight = false;
                        if (this.settings.ShowDeviceMicroImages && microscopeImage != null && (macroImage == null || !this.settings.ShowDeviceMacroImages)) {
                            logger.Trace("Micro image selected.");
                            userImage = microscopeImage;
                        } else if (this.settings.ShowDeviceMacroImages && macroImage != null && (microscopeImage == null || !this.settings.ShowDeviceMicroImages)) {
                            logger.Trace("Macro image selected.");
                            userImage = macroImage;
                        } else if (this.settings.ShowDeviceMicroImages && this.settings.ShowDeviceMacroImages && microscopeImage != null && macroImage != null) {
                            logger.Trace("Micro image selected by default.");
                            this.macroImageAsUserImage = true;
                            userImage = microscopeImage;
                        } else if (this.settings.ShowFirstUserImageRight &&
                            reading.AdditionalData.TryGetEntry(AdditionalDataEntryId.USER_IMAGE, 0, out var userImageEntry) &&
                            ((!this.settings.LimitUserImages) | (this.settings.UserImagesMaxNumber > 0))) {
                            logger.Trace("First user image selected.");
                            userImage = new Image(userImageEntry.Value as byte[]);
                            this.firstUserImageShownRight = true;
                        }
                    } else if (reading.AdditionalData.TryGetEntry(AdditionalDataEntryId.USER_IMAGE, 0, out var userImageEntry2)) {
                        // Without a professional license, the first user image is preferred, then
                        // the macro image, then the micro image; the settings are not consulted.
                        logger.Trace("First user image selected by BASIC order.");
                        userImage = new Image(userImageEntry2.Value as byte[]);
                        this.firstUserImageShownRight = true;
                    } else if (macroImage != null) {
                        logger.Trace("macro image selected by BASIC order.");
                        userImage = macroImage;
                    } else if (microscopeImage != null) {
                        logger.Trace("micro image selected by BASIC order.");
                        userImage = microscopeImage;
                    }
                    if (userImage != null) {
                        logger.Trace("Drawing selected image.");
                        XImage drawnXImage = userImage.ToXImage();
                        // Steps back up by rowsCount text lines to the grid's top so the image is
                        // top-aligned with it and right-aligned at the margin. The cursor is
                        // restored afterwards, and pictY keeps the bottom of the image.
                        this.pageCursor.Y -= this.gfx.MeasureString("A", this.pageText).Height * rowsCount;
                        double imageWidth = drawnXImage.PixelWidth;
                        double imageHeight = drawnXImage.PixelHeight;

                        //So then: width = (width / height) * userImageHeigth;
                        //==	width = (width * userImageHeigth) / height;
                        double userImageHeight = XUnit.FromMillimeter(this.settings.UserImagesHeight);
                        double maxWidth = XUnit.FromMillimeter(SingleReportCreation.MAX_IMAGE_WIDTH);

                        // Same scaling as in drawUserImages: first the configured height, then a
                        // cap at the 60 mm width with the height scaled to match.
                        double factor = imageWidth / imageHeight;

                        imageWidth = factor * userImageHeight;
                        imageHeight = userImageHeight;

                        if (imageWidth > maxWidth) {
                            factor = imageHeight / imageWidth;

                            imageWidth = maxWidth;
                            imageHeight = factor * maxWidth;
                        }

                        this.pageCursor.X = this.page.Width - this.pageMargin.Right - imageWidth;

                        try {
                            this.executeIfActive(() => {
                                this.gfx.DrawImage(drawnXImage, this.pageCursor.X, this.pageCursor.Y, imageWidth, imageHeight);
                            });
                            // infoImageWidth is set only when drawing did not throw, so user data
                            // wraps against the image that was actually drawn.
                            this.infoImageWidth = imageWidth;
                        } catch (Exception ex) {
                            logger.Error(ex, "Image not drawn to report.");
                        }

                        pictY = this.pageCursor.Y + imageHeight;

                        this.pageCursor.Y += this.gfx.MeasureString("A", this.pageText).Height * rowsCount;
                    }
                });
            });

            this.pageCursor.Y += (int)this.pageText.GetHeight();
            logger.Trace("Calculating user data width.");
            // userDataWidth grows to the widest user data label plus the general font size, so
            // values stay clear of their labels.
            foreach ((string userDataLabel, _) in this.userData) {
                var headerMeasurement = this.gfx.MeasureString(userDataLabel, this.pageText);
                if (headerMeasurement.Width + this.settings.FontSizeGeneral > this.userDataWidth) {
                    this.userDataWidth = (int)this.gfx.MeasureString(userDataLabel, this.pageText).Width + this.settings.FontSizeGeneral;
                }
            }
            // Without a professional license, the login is always shown when present; with one, it
            // is shown only if ShowUser is set.
            if ((LicensingHelper.HasProfessionalLicense ? this.settings.ShowUser : true) && reading.Data.TryGetEntry(DataEntryId.USER_LOGIN, out var userLoginEntry)) {
                if (userLoginEntry.Value is string userLogin) {
                    logger.Trace("Drawing user login.");
                    this.pageCursor.X = this.pageMarginLeft + this.datacols[0];
                    this.pageCursor.Y += this.pageText.GetHeight() * 0.5;
                    this.executeIfActive(() => {
                        this.gfx.DrawString($"{this.singleLineLocalizationFormatter.GetStringResource("user")}:", this.pageText, this.pageTextColor, this.pageCursor.X, this.pageCursor.Y);
                    });
                    this.pageCursor.X += this.userDataWidth;
                    this.executeIfActive(() => {
                        this.gfx.DrawString(userLogin, this.pageText, this.pageTextColor, this.pageCursor.X, this.pageCursor.Y);
                    });
                    this.pageCursor.Y += this.pageText.GetHeight() * 0.5;
                }
            }
            logger.Trace("Drawing user data.");
            this.pageCursor.Y += (int)this.pageText.GetHeight();
            // Labels go at the grid's indent and values at userDataWidth. drawMultilineText wraps
            // each value before the image strip on the right and moves Y down one line per wrapped
            // line.
            foreach ((string userDataLabel, string userDataValue) in this.userData) {
                this.pageCursor.X = this.pageMarginLeft;
                this.pageCursor.X += this.datacols[0];
                this.executeIfActive(() => {
                    this.gfx.DrawString(userDataLabel, this.pageText, this.pageTextColor, this.pageCursor.X, this.pageCursor.Y);
                });
                this.pageCursor.X += this.userDataWidth;
                this.drawMultilineText(userDataValue, this.pageText, this.page.Width - this.pageMargin.Right - this.infoImageWidth);
            }

            // The matrix line needs the setting, the license flag and a non-empty matrix. When it
            // is skipped, the half-line gap is still added so the following lines keep their
            // spacing.
            if (this.settings.ShowMatrix && this.showMatrix && !String.IsNullOrEmpty(this.matrixText)) {
                logger.Trace("Drawing matrix.");
                this.pageCursor.X = this.pageMarginLeft + this.datacols[0];
                this.pageCursor.Y += this.pageText.GetHeight() * 0.5;
                this.executeIfActive(() => {
                    this.gfx.DrawString(this.headerMatrix + ":", this.pageText, this.pageTextColor, this.pageCursor.X, this.pageCursor.Y);
                });
                this.pageCursor.X += this.userDataWidth;
                this.executeIfActive(() => {
                    this.gfx.DrawString(this.matrixText, this.pageText, this.pageTextColor, this.pageCursor.X, this.pageCursor.Y);
                });
            } else {
                this.pageCursor.Y += this.pageText.GetHeight() * 0.5;
            }
            if (this.settings.ShowMaterial && reading.AdditionalData.TryGetEntry(AdditionalDataEntryId.SELECTED_MATERIAL_NAME, out var materialEntry)) {
                if (materialEntry.Value is string materialName && !String.IsNullOrWhiteSpace(materialName)) {
                    logger.Trace("Drawing material.");

                    this.pageCursor.X = this.pageMarginLeft + this.datacols[0];
                    this.pageCursor.Y += this.pageText.GetHeight() * 1.0;
                    this.executeIfActive(() => {
                        this.gfx.DrawString($"{this.singleLineLocalizationFormatter.GetStringResource("material")}:", this.pageText, this.pageTextColor, this.pageCursor.X, this.pageCursor.Y);
                    });
                    this.pageCursor.X += this.userDataWidth;
                    this.executeIfActive(() => {
                        this.gfx.DrawString(materialName, this.pageText, this.pageTextColor, this.pageCursor.X, this.pageCursor.Y);
                    });
                }
            }

            // The entry value is cast to TestResult. Readings flagged PASS_FAIL get the pass/fail
            // wording; others get the test result wording.
            if (this.settings.ShowTestResult && reading.Data.TryGetEntry(DataEntryId.TEST_RESULT, out var testResultEntry)) {
                string testResultCaption;
                string testResultResult;
                logger.Trace("Drawing test result.");
                var testResult = (Generalized.Reading.TestResult)testResultEntry.Value;
                this.pageCursor.X = this.pageMarginLeft + this.datacols[0];
                this.pageCursor.Y += this.pageText.GetHeight() * 1.5;
                if (reading.Flags.HasFlag(Generalized.Reading.ReadingFlags.PASS_FAIL)) {
                    testResultCaption = $"{this.singleLineLocalizationFormatter.GetStringResource("passFail")}:";
                    testResultResult = TestResultLocalization.GetLocalizedPassFailResult(testResult, this.singleLineLocalizationFormatter.Cultures);
                } else {
                    testResultCaption = $"{this.singleLineLocalizationFormatter.GetStringResource("testResult")}:";
                    testResultResult = TestResultLocalization.GetLocalizedTestResult(testResult, this.singleLineLocalizationFormatter.Cultures);
                }
                this.executeIfActive(() => {
                    this.gfx.DrawString(testResultCaption, this.pageText, this.pageTextColor, this.pageCursor.X, this.pageCursor.Y);
                });
                this.pageCursor.X += this.userDataWidth;
                this.executeIfActive(() => {
                    this.gfx.DrawString(testResultResult, this.pageText, this.pageTextColor, this.pageCursor.X, this.pageCursor.Y);
                });
            }
            // Leaves the cursor below the image when the image is taller than the text lines.
            if (pictY > pageCursor.Y) {
                pageCursor.Y = pictY;
            }
        }

        /// <summary>
        /// Resolves the material only when the reading stores its name, name type, library name and
        /// a library type of USER_LIBRARY. The library is looked up by name in
        /// factoryMaterialLibraries, and the material by id and name type. Any other case returns
        /// FACTORY_LIBRARY with a null material, which leaves the report without specification
        /// rows.
        /// </summary>
        private (MaterialLibraryTypes, IMaterial) getSelectedMaterial(Reading reading) {
            var additionalData = reading.AdditionalData;
            AdditionalDataEntry materialIdEntry;
            if (additionalData.TryGetEntry(AdditionalDataEntryId.SELECTED_MATERIAL_NAME, out materialIdEntry)) {
                AdditionalDataEntry materialLibraryEntry;
                string selectedMaterialID = (string)materialIdEntry.Value;
                AdditionalDataEntry materialNameEntry, materialLibraryTypeEntry;
                if (additionalData.TryGetEntry(AdditionalDataEntryId.SELECTED_MATERIAL_NAME_TYPE, out materialNameEntry) && additionalData.TryGetEntry(AdditionalDataEntryId.SELECTED_MATERIAL_LIBRARY, out materialLibraryEntry) && additionalData.TryGetEntry(AdditionalDataEntryId.SELECTED_MATERIAL_LIBRARY_TYPE, out materialLibraryTypeEntry) && (MaterialLibraryTypes)materialLibraryTypeEntry.Value == MaterialLibraryTypes.USER_LIBRARY) {
                    Materials.MaterialName.NameType selectedMaterial = (Materials.MaterialName.NameType)materialNameEntry.Value;
                    Lanrilio.Elemental.Materials.MaterialLibrary selectedMaterialLibrary = this.factoryMaterialLibraries.FirstOrDefault((Lanrilio.Elemental.Materials.MaterialLibrary library) => {
                        return library.Name.Equals(((string)materialLibraryEntry.Value));
                    });
                    if (selectedMaterialLibrary != null) {
                        return ((MaterialLibraryTypes)materialLibraryTypeEntry.Value, selectedMaterialLibrary[selectedMaterialID, selectedMaterial]);
                    }
                }
            }
            return (MaterialLibraryTypes.FACTORY_LIBRARY, null);
        }

        /// <summary>
        /// Maps the device type to a display name. For two device families, the model is read from
        /// DeviceTypeWithSerialNumber up to the first '-': "AB1-2345" gives "AB1", and without a
        /// '-' the enum name is used. Unknown values are logged and give an empty string.
        /// </summary>
        private string getInstrument(Generalized.Reading reading) {
            switch (reading.DeviceType) {
                case DeviceType.UNKNOWN:
                case DeviceType.NDC: {
                    return string.Empty;
                }
                case DeviceType.FenXT: {
                    return "Lanrilio FEnXT";
                }
                case DeviceType.XL2: 
                case DeviceType.XL3: {
                    if (reading == null || reading.DeviceTypeWithSerialNumber.None((char c) => c == '-')) {
                        return $"Niton {reading.DeviceType}";
                    }
                    var deviceName = reading.DeviceTypeWithSerialNumber.Substring(0, reading.DeviceTypeWithSerialNumber.IndexOf('-'));
                    return $"Niton {deviceName}";
                }
                case DeviceType.XL2PLUS: {
                    return "Niton XL2 plus";
                } 
                case DeviceType.XLt: {
                    return "Niton XLt";
                }
                case DeviceType.XL5: {
                    return "Niton XL5";
                }
                case DeviceType.KT100: {
                    return "Rigaku KT-100";
                } 
                case DeviceType.KT100S: {
                    return "Rigaku KT-100S";
                }
                default: {
                    logger.Warn($"There is no such instrument: '{(int)reading.DeviceType}'");
                    break;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Serial number text. One device type uses SerialNumber directly. The families listed
        /// below use the part of DeviceTypeWithSerialNumber after the first '-': "AB1-2345" gives
        /// "2345", and without a '-' the whole string is used.
        /// </summary>
        private string getSerial(Generalized.Reading reading) {
            switch (reading.DeviceType) {
                case DeviceType.UNKNOWN:
                case DeviceType.NDC: {
                    return string.Empty;
                }
                case DeviceType.FenXT: {
                    return reading.SerialNumber;
                }
                case DeviceType.XL2:
                case DeviceType.XL2PLUS:
                case DeviceType.XL3:
                case DeviceType.XLt:
                case DeviceType.XL5:
                case DeviceType.KT100:
                case DeviceType.KT100S: {
                    if (reading == null || reading.DeviceTypeWithSerialNumber.None((char c) => c == '-')) {
                        return reading?.DeviceTypeWithSerialNumber ?? string.Empty;
                    }
                    return reading.DeviceTypeWithSerialNumber.Substring(reading.DeviceTypeWithSerialNumber.IndexOf('-') + 1) ?? "";
                }
                default: {
                    break;
                }
            }
            logger.Warn($"There is no such instrument: '{(int)reading.DeviceType}'");
            return string.Empty;
        }

        /// <summary>
        /// Prepares one reading and opens its first page. The four steps chained with Trial must
        /// keep this order: user data, header texts and images, result rows built from results and
        /// material, then filtering and sorting of those rows. Each step's failure is logged in its
        /// Catch. When the chain's result converts to false, an exception is thrown, which
        /// drawPages logs.
        /// </summary>
        private void prepareReadingData(Reading reading) {
            this.pageCursor.X = 0;
            this.pageCursor.Y = 0;

            if (!(bool)Trial.TryNext(Trial.TryNext(Trial.TryNext(Trial.Try(() => {
                this.prepareReadingData_UserData(reading);
            }, 1).Catch((ex) => {
                logger.Error("Could not prepare report data for UserData", ex);
            }), () => {
                this.prepareReadingData_HeaderAndImages(reading);
            }, 1).Catch((ex) => {
                logger.Error("Could not prepare report data for the Header", ex);
            }), () => {
                this.prepareReadingData_SpecificationAndMaterial(reading);
            }, 1).Catch((ex) => {
                logger.Error("Could not prepare report data for the material Specification", ex);
            }), () => {
                this.prepareReadingData_Elements();
            }, 1).Catch((ex) => {
                logger.Error("Could not prepare report data for Elements", ex);
            })) {
                throw new Exception("Loading the report data failed. Maybe the reading data has been corrupted?");
            }

            // PDF runs start every reading on a new page. Preview runs add one PDF page for the
            // first reading, so page sizes exist, but draw on previewgfx; later readings of the
            // same run only reset the cursor to the margins.
            if (this.previewgfx == null) {
                this.newPage();
            } else {
                if (this.pageCounter == 0) {
                    this.newPage();
                    this.gfx = this.previewgfx;
                    this.textFormatter = new XTextFormatter(this.gfx);
                } else {
                    this.pageCursor.X = this.pageMarginLeft;
                    this.pageCursor.Y += this.pageMargin.Top;
                }
            }
            this.pages++;
            this.logoMaxWidth = (int)(this.page.Width - this.pageMargin.Right - this.pageMarginLeft);
        }

        /// <summary>
        /// Narrows and orders resultRows, which prepareReadingData_SpecificationAndMaterial has
        /// just built.
        /// </summary>
        private void prepareReadingData_Elements() {
            // Custom selection keeps only rows whose trimmed name equals a selected symbol, in the
            // order of the selection; selected symbols without a row are skipped.
            if (this.settings.UseCustomElementSelection) {
                var newResultRows = new List<ResultRow>();
                logger.Trace("Loading custom element selection.");
                foreach (var element in this.settings.CustomElementSelection) {
                    if (this.resultRows.Where((ResultRow el) => (el.Name.Trim().Equals(element.Symbol))).FirstOrDefault() is ResultRow existingResultRow) {
                        newResultRows.Add(existingResultRow);
                    }
                }
                this.resultRows = newResultRows;
            }
            // ElementOrder.CUSTOM has no case, so the order of the custom selection is kept.
            switch (this.settings.ElementOrder) {
                case ElementOrder.ALPHABET: {
                    logger.Trace("Organizing element selection by alphabet.");
                    this.resultRows = this.resultRows.OrderBy(resultRow => resultRow.Name).ToList();
                    break;
                }
                case ElementOrder.ELEMENT_NUMBER: {
                    logger.Trace("Organizing element selection by PSE.");
                    // Rows are sorted by their position in Element.ElementSymbols; names not in
                    // that array get -1 and come first.
                    this.resultRows = this.resultRows.OrderBy(resultRow => Array.IndexOf(Element.ElementSymbols, resultRow.Name)).ToList();
                    break;
                }
                case ElementOrder.DEVICE: {
                    logger.Trace("Device element order selected.");
                    break;
                }
                case ElementOrder.CONTENT: {
                    logger.Trace("Organizing element selection by content.");
                    // Sorting by value after the error sort is stable, so rows end up ordered by
                    // value descending, with equal values ordered by error descending.
                    this.resultRows = this.resultRows.OrderByDescending(resultRow => resultRow.Error).OrderByDescending(resultRow => resultRow.Value).ToList();
                    break;
                }
            }
            // Rows with a test result move to the front. OrderByDescending is stable, so the order
            // chosen above holds within each group. This step is skipped for CUSTOM.
            if ((this.settings.ElementOrder != ElementOrder.CUSTOM) && this.settings.ShowTestedElementsFirst) {
                logger.Trace("Prioritizing elements by test-result");
                this.resultRows = this.resultRows.OrderByDescending(resultRow => resultRow.HasTestResult).ToList();
            }
            // The balance row, named "bal" in any letter case, is removed when hidden or moved to
            // the end. With a custom selection this block is skipped, so a selected balance row is
            // treated like any other row.
            if (!this.settings.UseCustomElementSelection) {
                logger.Trace("Preparing balance.");
                var balance =
                    this.resultRows.Where(rr => rr.Name.ToLower() == "bal").FirstOrDefault();
                if (balance != null) {
                    if (!this.settings.ShowBalance) {
                        this.resultRows.Remove(balance);
                    } else if (this.settings.MoveBalanceDown) {
                        this.resultRows.Remove(balance);
                        this.resultRows.Add(balance);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds resultRows from the reading. Results are split into those with and without a
        /// specification in the selected material, and specifications without a result become rows
        /// of their own when allowed. Visibility settings filter rows as they are added, and the
        /// row of a user material's remainder element is created with reverseDisplay set.
        /// </summary>
        private void prepareReadingData_SpecificationAndMaterial(Reading reading) {
            logger.Trace("Loading material library.");
            var (selectedMaterialLibraryType, selectedMaterial) = this.getSelectedMaterial(reading);
             
            this.resultRows = new List<ResultRow>();
            logger.Trace("Preparing unit.");
            Unit unit;
            // The primary unit, or 0 when absent; it is used only for specification-only rows.
            if (reading.Data.TryGetEntry(DataEntryId.UNIT, out var primUnitEntry)) {
                unit = (Unit)primUnitEntry.Value;
            } else {
                unit = 0;
            }

            bool conversionOffset = false;
            // Applies when the first result whose name starts with "Al" has a standard deviation
            // error whose percent value exceeds 39. If the material has an Al specification, that
            // specification is shown as a specification-only row and the measured Al result is
            // left out; otherwise the Al result row is removed.
            if ((reading.Results.FirstOrDefault(r => r.Name.StartsWith("Al")) as Result.StdDev) is Result.StdDev aluminiumResult) {
                if (aluminiumResult.Unit.GetConvertToFactor(Unit.PERCENT) * aluminiumResult.Error > CONVERSION_OFFSET_BORDER) {
                    conversionOffset = true;
                }
            }

            logger.Trace("Preparing specification.");
            // Specification symbols of the selected material. The list is empty when no material
            // was resolved, so every result goes to the list without specification.
            var specificationElements =
                selectedMaterial?.ElementRangeSpecifications?.Select((specification) => specification.Element.Symbol).ToList() ??
                new List<string>();
            logger.Trace("Preparing results without specification.");
            var resultsWithoutSpecification =
                reading?.Results?.Where((result) => !specificationElements.Contains(result.Name))?.ToList() ??
                new List<Result>();
            logger.Trace("Preparing results with specification.");
            var resultsWithSpecification =
                reading?.Results?.Where((result) => specificationElements.Contains(result.Name))?.ToList() ??
                new List<Result>();
            logger.Trace("Preparing specification-only results.");
            // Specifications of elements for which the reading has no result.
            var specificationsWithoutResult =
                selectedMaterial?.ElementRangeSpecifications?.Where((specification) =>
                        !reading.Results.Any((result) =>
                            result.Name.Equals(specification.Element.Symbol)))?.ToList() ??
                new List<IElementRangeSpecification>();
            if (conversionOffset) {
                if (selectedMaterial?.ElementRangeSpecifications != null && selectedMaterial.ElementRangeSpecifications.Any((s) => s.Element.Symbol.StartsWith("Al"))) {
                    specificationsWithoutResult.Add(selectedMaterial.ElementRangeSpecifications.First((s) => s.Element.Symbol.StartsWith("Al")));
                    resultsWithSpecification.Remove(resultsWithSpecification.First((r) => r.Name.StartsWith("Al")));
                } else {
                    resultsWithoutSpecification.Remove(resultsWithoutSpecification.First((r) => r.Name.StartsWith("Al")));
                }
            }
            logger.Trace("Loading results without specification.");
            foreach (var result in resultsWithoutSpecification) {
                bool reverseDisplay = false;
                // Only user-library materials can mark a remainder element, and that element's row
                // is displayed reversed.
                if (selectedMaterialLibraryType == MaterialLibraryTypes.USER_LIBRARY) {
                    var userMaterial = selectedMaterial as Materials.Material;
                    reverseDisplay =
                        userMaterial?.HasRemainder == true &&
                        (userMaterial?.Remainder.Symbol.Equals(result.Name) ?? false);
                }
                var resultRow = new ResultRow(
                    result,
                    this.settings.HitIndicatorType,
                    reverseDisplay);
                // Visibility: tested rows always pass when AlwaysShowTestedElements is set.
                // Otherwise untested rows are dropped under HideNonTestedElements, and non-detects
                // under HideNonDetected unless their element has a specification that is shown.
                if (this.settings.AlwaysShowTestedElements & resultRow.HasTestResult) {
                    resultRows.Add(resultRow);
                } else if (!(this.settings.HideNonTestedElements & !resultRow.HasTestResult)) {
                    if (!this.settings.HideNonDetected || 
                        !resultRow.IsNonDetect || 
                        (this.settings.ShowSpecification && specificationElements.Any((se) => se == result.Name))) {
                        resultRows.Add(resultRow);
                    }
                }
            }
            logger.Trace("Loading results with specification.");
            foreach (var result in resultsWithSpecification) {
                var elementSpec = selectedMaterial.ElementRangeSpecifications.
                    FirstOrDefault((spec) =>
                        (spec?.Element?.Symbol?.Equals(result?.Name)) == true);
                bool reverseDisplay = false;
                if (selectedMaterialLibraryType == MaterialLibraryTypes.USER_LIBRARY) {
                    var userMaterial = selectedMaterial as Materials.Material;
                    reverseDisplay =
                        userMaterial.HasRemainder &&
                        userMaterial.Remainder.Symbol.Equals(result.Name);
                }
                var resultRow = new ResultRow(
                    result,
                    elementSpec,
                    this.settings.HitIndicatorType,
                    reverseDisplay);
                // Same rules as above, except that a custom element selection lets untested rows
                // with a specification pass HideNonTestedElements.
                if (this.settings.AlwaysShowTestedElements & resultRow.HasTestResult) {
                    resultRows.Add(resultRow);
                } else if (this.settings.UseCustomElementSelection || 
                    !(this.settings.HideNonTestedElements & !resultRow.HasTestResult)) {
                    if (!this.settings.HideNonDetected || 
                        !resultRow.IsNonDetect || 
                        (this.settings.ShowSpecification && specificationElements.Any((se) => se == result.Name))) {
                        resultRows.Add(resultRow);
                    }
                }
            }
            // Specification-only rows need material and specification shown, a resolved material,
            // and neither OnlyShowAnalyzed nor HideNonTestedElements set.
            if (!this.settings.OnlyShowAnalyzed &&
                this.settings.ShowMaterial &&
                this.settings.ShowSpecification &&
                selectedMaterial != null &&
                    !this.settings.HideNonTestedElements) {
                logger.Trace("Loading specification-only results.");
                foreach (var specification in specificationsWithoutResult) {
                    var resultRow = new ResultRow(specification, unit, this.settings.HitIndicatorType);
                    resultRows.Add(resultRow);
                }
            }
        }

        /// <summary>
        /// Fills the info-table texts and the device picture for one reading, and decides which
        /// info entries are shown.
        /// </summary>
        private void prepareReadingData_HeaderAndImages(Reading reading) {
            this.headersUnit = new string[] { "" };
            logger.Trace("Prepare results.");
            // Unit header: a user unit entry wins, otherwise the unit of the first result is used;
            // it stays empty without results.
            if (reading.Results.Any()) {
                if (reading.Data.TryGetEntry(DataEntryId.XL23D_USER_UNIT, out var unitEntry)) {
                    this.headersUnit = new string[] { (string)unitEntry.Value };
                } else {
                    this.headersUnit = new string[] { reading?.Results?.FirstOrDefault()?.Unit.AsString() ?? string.Empty };
                }
            }
            this.deviceImage = null;

            /*
             * Header
             */
            logger.Trace("Loading serial.");
            this.serialNumberText = this.getSerial(reading);

            logger.Trace("Loading instrument.");
            this.instrumentText = this.getInstrument(reading);

            this.readingNumberText = $"{reading.Number}";
            logger.Trace("Loading localized reading mode.");
            this.readingModeText = ReadingModeLocalization.GetLocalizedModeName(reading, this.singleLineLocalizationFormatter.Cultures);

            // A profile name entry is appended to the mode name after ": "; otherwise a user mode
            // name entry replaces the mode name.
            if (reading.Data.TryGetEntry(DataEntryId.FENXT_PROFILE_NAME, out var conditionNameEntry)) {
                if (conditionNameEntry.Value is string conditionName) {
                    this.readingModeText += ": " + conditionName;
                }
            } else if (reading.Data.TryGetEntry(DataEntryId.XL23D_USER_MODE_NAME, out var applicationNameEntry)) {
                this.readingModeText = applicationNameEntry.Value?.ToString() ?? "";
            }

            this.matrixText = null;
            if (reading.Data.TryGetEntry(DataEntryId.KATANA_SELECTED_MATRIX, out var matrixEntry)) {
                this.matrixText = matrixEntry.Value?.ToString();
            }

            this.durationText = null;
            logger.Trace("Loading duration.");
            // Duration is shown only when the entry holds a float, with one decimal and the first
            // language's separator, for example 12.34 as "12.3 s".
            if (reading.Data.TryGetEntry(DataEntryId.XRF_REAL_TIME, out var whoTimeEntry)) {
                switch (whoTimeEntry.Value) {
                    case float time: {
                        this.durationText = $"{time.ToString(this.onedigitsdecimals, this.mainCultureInfo.NumberFormat)} s";
                        break;
                    }
                }
            }

            System.Drawing.Image instrumentImage = null;
            logger.Trace($"Loading device icon from resources: '{reading.DeviceType}'.");
            // Picks the device picture by device type from resources, with a generic picture as
            // the default; the clone gives this instance its own copy to draw and scale.
            switch (reading.DeviceType) {
                case DeviceType.XL2:
                    instrumentImage =
                        (System.Drawing.Image)this.localizedResources.GetResource<object>("xl2_dia");
                    break;
                case DeviceType.XL2PLUS:
                    instrumentImage =
                        (System.Drawing.Image)this.localizedResources.GetResource<object>("XL2plus_dia");
                    break;
                case DeviceType.XL3:
                    instrumentImage =
                        (System.Drawing.Image)this.localizedResources.GetResource<object>("xl3_dia");
                    break;
                case DeviceType.XL5:
                case DeviceType.NDC:
                    instrumentImage =
                        (System.Drawing.Image)this.localizedResources.GetResource<object>("dxl_dia");
                    break;
                case DeviceType.KT100:
                case DeviceType.KT100S:
                    instrumentImage =
                        (System.Drawing.Image)this.localizedResources.GetResource<object>("katana_dia");
                    break;
                case DeviceType.FenXT:
                    instrumentImage =
                        (System.Drawing.Image)this.localizedResources.GetResource<object>("fenxt_dia");
                    break;
                default:
                    instrumentImage =
                        (System.Drawing.Image)this.localizedResources.GetResource<object>("unknown");
                    break;
            }
            this.deviceImage = (System.Drawing.Image)instrumentImage.Clone();

            logger.Trace("Loading timestamp.");
            // Date and time use the short patterns "d" and "t" of the first report language.
            this.timeStampDateText = reading.TimeStamp.ToString("d", this.singleLineLocalizationFormatter.Cultures.First()) ?? "";
            this.timeStampTimeText = reading.TimeStamp.ToString("t", this.singleLineLocalizationFormatter.Cultures.First()) ?? "";
            // Without a professional license every info entry is shown. showMatrix is true either
            // way; the matrix line is governed by settings.ShowMatrix instead.
            if (LicensingHelper.HasProfessionalLicense) {
                this.showReadingNo = this.settings.ShowReadingNo;
                this.showMode = this.settings.ShowMode;
                this.showDuration = this.settings.ShowDuration;
                this.showDate = this.settings.ShowDate;
                this.showTime = this.settings.ShowTime;
                this.showMatrix = true;
            } else {
                this.showReadingNo = true;
                this.showMode = true;
                this.showDuration = true;
                this.showDate = true;
                this.showTime = true;
                this.showMatrix = true;
            }
        }

        /// <summary>
        /// Builds the label/value list of user data. With a selection, only selected ids present in
        /// the reading are taken, in selection order; otherwise all entries are taken. Entries with
        /// an empty id are skipped, and null or blank values appear only when ShowEmptyUserData is
        /// set.
        /// </summary>
        private void prepareReadingData_UserData(Reading reading) {
            this.userData = new List<(string, string)>();
            logger.Trace("Prepare UserData");

            var reportUserData = new DataCollection<UserDataEntry<string>, string>();
            if (this.settings.UseUserDataSelection) {
                this.settings.UserDataSelection.ForEach((id) => {
                    if (reading.UserData?.Contains(id) ?? false) {
                        reportUserData.Add(reading.UserData[id]);
                    }
                });
            } else {
                reportUserData = reading.UserData;
            }

            logger.Trace("Loading UserData by template specifications.");
            foreach (var entry in reportUserData) {
                if (entry.Id.Length > 0) {
                    logger.Trace("Loading UserData " + entry.Id + ".");
                    if (entry.Value != null) {
                        if (this.settings.ShowEmptyUserData | entry.Value.ToString().Trim() != string.Empty) {
                            string value = string.Empty;
                            switch (entry.EntryType) {
                                // Dates are parsed with DateTime.Parse in the current culture and
                                // reformatted as that culture's short date.
                                case UserDataEntryType.DATE: {
                                    value = (DateTime.Parse(entry.Value?.ToString() ?? "01.01.1900")).
                                        ToString(
                                            LocalizationHelper.CurrentCultureInfo.DateTimeFormat.ShortDatePattern,
                                            LocalizationHelper.CurrentCultureInfo);
                                    break;
                                }
                                case UserDataEntryType.NUMBER: {
                                    // Float and double values get thousands grouping and up to
                                    // three decimals, for example 1234.5 as "1,234.5" in English.
                                    // Int values use "N0", for example 1234 as "1,234". Other
                                    // types are shown as text.
                                    switch (entry.Value) {
                                        case float number: {
                                            value = number.ToString("#,#.###", LocalizationHelper.CurrentCultureInfo);
                                            break;
                                        }
                                        case double number: {
                                            value = number.ToString("#,#.###", LocalizationHelper.CurrentCultureInfo);
                                            break;
                                        }
                                        case int number: {
                                            value = number.ToString("N0", LocalizationHelper.CurrentCultureInfo);
                                            break;
                                        }
                                        default: {
                                            value = entry.Value?.ToString() ?? string.Empty;
                                            break;
                                        }
                                    }
                                    break;
                                }
                                default: {
                                    value = entry.Value?.ToString();
                                    break;
                                }
                            }
                            // The label is the entry id plus a colon; drawInfoTable aligns the
                            // values after the widest label.
                            userData.Add((entry.Id + ":", value));
                        }
                    } else if (this.settings.ShowEmptyUserData) {
                        userData.Add((entry.Id + ":", string.Empty));
                    }
                }
            }
        }

        /// <summary>
        /// Draws the page header: either logo and custom header text side by side, or logo and text
        /// stacked, then the optional device picture, the centered title and a rule. It leaves the
        /// formatter left-aligned and the cursor just below the rule.
        /// </summary>
        private void drawHeader(Reading reading) {
            // The side-by-side layout needs all three settings; any other combination uses the
            // stacked layout below.
            if (this.settings.AddressAndLogoInSameLine && this.settings.ShowLogo && this.settings.ShowCustomHeader) {
                logger.Trace("Drawing one-line custom-header with logo configuration.");

                double imageXPosition = 0;
                double textXPosition = 0;
                double maxHeaderTextLineLength = 0;

                // Text lines are split on newline to find the widest one, which sizes the text box
                // and the logo placement. The measurement runs inside executeIfActive, so it stays
                // 0 in a cancelled preview.
                var headerTextLines = this.customHeader.Split('\n');

                int imageWidth = 0, imageHeight = 0;

                logger.Trace("Drawing header text.");
                for (int j = 0; j < headerTextLines.Length; ++j) {
                    var headerTextLine = headerTextLines[j];
                    var currentHeaderTextLineLength = 0.0;
                    this.executeIfActive(() => {
                        currentHeaderTextLineLength =
                            this.gfx.MeasureString(headerTextLine, this.pageHeaders).Width;
                    });
                    if (currentHeaderTextLineLength > maxHeaderTextLineLength) {
                        maxHeaderTextLineLength = currentHeaderTextLineLength;
                    }
                }

                logger.Trace("Drawing logo.");
                using (var imageMemoryStream = new MemoryStream(this.settings.LogoImageData)) {
                    using (var image = new Bitmap(imageMemoryStream)) {
                        using (var xImage = image.ToXImage()) {

                            // The logo size is the bitmap size times the zoom; this layout does
                            // not cap it at logoMaxWidth.
                            imageWidth = (int)(image.Width * this.settings.LogoZoom);
                            imageHeight = (int)(image.Height * this.settings.LogoZoom);

                            this.pageCursor.X = this.pageMarginLeft;
                            // 10 points separate logo and text in the side-by-side layouts.
                            int gapWidth = 10;

                            //Distinguish the different combinations of alignment settings
                            switch (this.settings.LogoPosition) {
                                case Alignment.Left:

                                    switch (this.settings.AlignmentCustomHeader) {
                                        case Alignment.Left:
                                            imageXPosition = this.pageMarginLeft;
                                            textXPosition = this.pageMarginLeft + imageWidth + gapWidth;
                                            this.textFormatter.Alignment = XParagraphAlignment.Left;
                                            break;
                                        case Alignment.Right:
                                            imageXPosition = this.pageMarginLeft;
                                            textXPosition = this.page.Width - maxHeaderTextLineLength - this.pageMargin.Right;
                                            this.textFormatter.Alignment = XParagraphAlignment.Right;
                                            break;
                                        case Alignment.Center:
                                            imageXPosition = this.pageMarginLeft;
                                            textXPosition = this.page.Width / 2 - maxHeaderTextLineLength / 2;
                                            this.textFormatter.Alignment = XParagraphAlignment.Center;
                                            break;
                                    }
                                    break;
                                case Alignment.Right:

                                    switch (this.settings.AlignmentCustomHeader) {
                                        case Alignment.Left:
                                            imageXPosition = this.page.Width - imageWidth - this.pageMargin.Right;
                                            textXPosition = this.pageCursor.X;
                                            this.textFormatter.Alignment = XParagraphAlignment.Left;
                                            break;
                                        case Alignment.Right:
                                            imageXPosition = this.page.Width - imageWidth - this.pageMargin.Right;
                                            textXPosition = this.page.Width - imageWidth - gapWidth - maxHeaderTextLineLength - this.pageMargin.Right;
                                            this.textFormatter.Alignment = XParagraphAlignment.Right;
                                            break;
                                        case Alignment.Center:
                                            imageXPosition = this.page.Width - imageWidth - this.pageMargin.Right;
                                            textXPosition = this.page.Width / 2 - maxHeaderTextLineLength / 2;
                                            this.textFormatter.Alignment = XParagraphAlignment.Center;
                                            break;
                                    }
                                    break;
                                // Centered logo: with left or right text, the logo moves aside
                                // when it would overlap the text. With centered text, logo and
                                // text form one centered block. Example: page 595, logo 100 and
                                // text 200 give logo x = 297.5 − 50 − 100 = 147.5 and text x =
                                // 147.5 + 100 + 10 = 257.5.
                                case Alignment.Center:

                                    switch (this.settings.AlignmentCustomHeader) {
                                        case Alignment.Left:
                                            textXPosition = this.pageCursor.X;
                                            imageXPosition = this.page.Width / 2 - imageWidth / 2;
                                            if (textXPosition + maxHeaderTextLineLength > imageXPosition) {
                                                imageXPosition = textXPosition + maxHeaderTextLineLength + gapWidth;
                                            }
                                            this.textFormatter.Alignment = XParagraphAlignment.Left;
                                            break;
                                        case Alignment.Right:
                                            imageXPosition = this.page.Width / 2 - imageWidth / 2;
                                            textXPosition = this.page.Width - maxHeaderTextLineLength - this.pageMargin.Right;
                                            if (textXPosition < imageXPosition + imageWidth) {
                                                imageXPosition = textXPosition - gapWidth - imageWidth;
                                            }
                                            this.textFormatter.Alignment = XParagraphAlignment.Right;
                                            break;
                                        case Alignment.Center:
                                            imageXPosition = this.page.Width / 2 - imageWidth / 2 - maxHeaderTextLineLength / 2;
                                            textXPosition = this.page.Width / 2 - imageWidth / 2 - maxHeaderTextLineLength / 2 + imageWidth + gapWidth;
                                            this.textFormatter.Alignment = XParagraphAlignment.Left;
                                            break;
                                    }
                                    break;
                            }
                            this.executeIfActive(() => {
                                this.gfx.DrawImage(xImage, imageXPosition, this.pageCursor.Y, imageWidth, imageHeight);
                            });
                            this.gfx.DrawImage(xImage, imageXPosition, this.pageCursor.Y, imageWidth, imageHeight);

                            // The text height is one header line per newline plus one.
                            double textHeight = this.pageHeaders.Height * (this.customHeader.Where(h => h == '\n').Count() + 1);
                            this.executeIfActive(() => {
                                this.textFormatter.DrawString(
                                    this.customHeader,
                                    this.pageHeaders,
                                    this.pageTextColor,
                                    new XRect(
                                        textXPosition,
                                        this.pageCursor.Y,
                                        maxHeaderTextLineLength,
                                        textHeight));
                            });


                            // Advances below the taller of logo and text, plus 30 points.
                            if (imageHeight > textHeight) {
                                this.pageCursor.Y += imageHeight + 30;
                            } else {
                                this.pageCursor.Y += (int)textHeight + 30;
                            }
                        }
                    }
                }
            } else {
                logger.Trace("Drawing one-line custom-header with logo configuration.");
                // Stacked layout: the logo is scaled by the zoom, capped at logoMaxWidth, placed
                // by LogoPosition, and the cursor moves down by its height. The whole step is
                // skipped in a cancelled preview.
                if (this.settings.ShowLogo) {
                    using (var ms = new MemoryStream(this.settings.LogoImageData)) {
                        this.executeIfActive(() => {
                            var image = new Bitmap(ms);
                            int imageWidth = (int)(image.Width * this.settings.LogoZoom);
                            int imageHeight = (int)(image.Height * this.settings.LogoZoom);

                            if (imageWidth > this.logoMaxWidth) {
                                double factor = (double)imageHeight / (double)imageWidth;

                                imageHeight = (int)(factor * this.logoMaxWidth);
                                imageWidth = this.logoMaxWidth;
                            }

                            //Distinguish the different settings
                            switch (this.settings.LogoPosition) {
                                case Alignment.Left:
                                    this.pageCursor.X = this.pageMarginLeft;
                                    break;
                                case Alignment.Center:
                                    this.pageCursor.X = ((this.page.Width - this.pageMargin.Right) + this.pageMarginLeft - imageWidth) / 2;
                                    break;
                                case Alignment.Right:
                                    this.pageCursor.X = this.page.Width - this.pageMargin.Right - imageWidth;
                                    break;
                            }
                            var img = image.ToXImage();
                            try {
                                this.executeIfActive(() => {
                                    this.gfx.DrawImage(img, this.pageCursor.X, this.pageCursor.Y, imageWidth, imageHeight);
                                });
                            } catch (Exception ex) {
                                logger.Error(ex, "Image not drawn to report.");
                            }
                            this.pageCursor.Y += imageHeight;
                        });
                    }
                }
                if (this.settings.ShowCustomHeader) {
                    logger.Trace("Drawing custom-header.");
                    this.pageCursor.X = this.pageMarginLeft;
                    // Left alignment needs no case because this method ends by resetting the
                    // formatter to left alignment.
                    switch (this.settings.AlignmentCustomHeader) {
                        case Alignment.Right:
                            this.textFormatter.Alignment = XParagraphAlignment.Right;
                            break;
                        case Alignment.Center:
                            this.textFormatter.Alignment = XParagraphAlignment.Center;
                            break;
                    }
                    this.executeIfActive(() => {
                        this.textFormatter.DrawString(
                            this.customHeader,
                            this.pageHeaders,
                            this.pageTextColor,
                            new XRect(
                                this.pageCursor.X,
                                this.pageCursor.Y,
                                this.page.Width.Value - this.pageMargin.Right - this.pageMarginLeft,
                                this.pageHeaders.Height * (2 + this.customHeader.Where(h => h == '\n').Count())));
                    });
                    // Advances two header line heights (truncated) plus one header line per text
                    // line; the draw box above is two lines taller than the text.
                    this.pageCursor.Y += (int)this.pageHeaders.GetHeight() * 2 + this.pageHeaders.Height * (this.customHeader.Where(h => h == '\n').Count() + 1);
                }
            }

            this.textFormatter.Alignment = XParagraphAlignment.Left;
            this.pageCursor.X = this.pageMarginLeft;

            // The device picture's width follows its aspect ratio at DeviceImageHeight
            // centimeters, so a 200 x 400 pixel picture at 3 cm is 1.5 cm wide. The picture is
            // centered under the width of the serial number text, measured from the left margin.
            if (this.settings.ShowDeviceImage) {
                logger.Trace("Drawing device image.");
                double deviceImageWidth = 0;

                this.executeIfActive(() => {
                    deviceImageWidth =
                        XUnit.FromCentimeter((double)this.deviceImage.Width / (double)this.deviceImage.Height * this.settings.DeviceImageHeight);
                });
                this.executeIfActive(() => {
                    this.pageCursor.X +=
                        (this.gfx.MeasureString(this.serialNumberText, this.pageSubHeaders).Width * 0.5) - (deviceImageWidth * 0.5);
                });
                // Compressed output draws a bitmap downscaled to four pixels per drawn point.
                if (this.compressImages) {
                    this.executeIfActive(() => {

                        this.gfx.DrawImage(
                        Extentions.DownscaleImage(
                                this.deviceImage,
                                4 * (int)deviceImageWidth,
                                4 * (int)XUnit.FromCentimeter(this.settings.DeviceImageHeight)).
                            ToXImage(),
                            this.pageCursor.X,
                            this.pageCursor.Y,
                            deviceImageWidth,
                            XUnit.FromCentimeter(this.settings.DeviceImageHeight));
                    });
                } else {
                    this.executeIfActive(() => {
                        this.gfx.DrawImage(
                            this.deviceImage.ToXImage(),
                            this.pageCursor.X,
                            this.pageCursor.Y,
                            deviceImageWidth,
                            XUnit.FromCentimeter(this.settings.DeviceImageHeight));
                    });
                }
                // Moves below the picture by its height plus one subheader line, minus half a
                // title line, which the advance after the title adds back.
                this.pageCursor.Y += XUnit.FromCentimeter(this.settings.DeviceImageHeight);
                this.pageCursor.Y += (int)this.pageSubHeaders.GetHeight();
                this.pageCursor.Y -= (int)this.pageTitle.GetHeight() / 2;
            }

            logger.Trace("Drawing title.");
            // The title is centered on the full page width, not between the margins.
            this.executeIfActive(() => {
                this.pageCursor.X =
                    (int)((this.page.Width.Value - this.gfx.MeasureString(this.title, this.pageTitle).Width) / 2d);
            });
            this.executeIfActive(() => {
                this.gfx.DrawString(
                    this.title,
                    this.pageTitle,
                    this.pageTextColor,
                    this.pageCursor.X,
                    this.pageCursor.Y);
            });
            this.pageCursor.Y += (int)this.pageTitle.GetHeight() / 2;

            this.pageCursor.X = this.pageMarginLeft;
            // The rule lies 2 points below and reaches across to the right margin.
            this.pageCursor.Y += 2;
            this.executeIfActive(() => {
                this.gfx.DrawLine(
                   XPens.Black,
                   new Point((int)this.pageCursor.X, (int)this.pageCursor.Y),
                   new Point((int)this.page.Width.Value - this.pageMargin.Right,
                     (int)this.pageCursor.Y));
            });
        }

        /// <summary>
        /// Prints a given text and automatically creates a new line after reaching the maximum width.
        /// </summary>
        /// <param name="text">The text to be printed.</param>
        /// <param name="font">The font to be used for printing.</param>
        /// <param name="x2">The maximum between the starting x position and the next appearence. Automatically creates a new line when reached.</param>
        private void drawMultilineText(string text, XFont font, double x2) {
            // Draws text from the current cursor, wrapping before x2. A space is appended so that
            // the last word ends with a separator like the others. Each line is drawn at the
            // cursor, then X returns to its start and Y moves down one font height. A line that
            // would pass the bottom margin first goes to a new page or preview surface.
            double initialX = this.pageCursor.X;

            //Seperate the given text into single lines, in the case it does not exceed the maximum width.
            logger.Trace("Splitting up the text.");
            var printableSingleLines = this.preparePrintableSingleLines(this.gfx, text + " ", font, x2 - initialX);

            logger.Trace("Drawing the text.");
            foreach (var printableSingleLine in printableSingleLines) {
                if ((this.page.Height - this.pageCursor.Y - this.pageMargin.Bottom - font.GetHeight()) < 0) {
                    if (this.previewgfx == null) {
                        logger.Trace("Creating new page for text.");
                        this.newPage();
                    } else {
                        logger.Trace("Creating new page for text.");
                        this.returnPreviewPage();
                        this.createDrawGfxForPreview();
                        this.gfx = this.previewgfx;
                        this.pageCursor.X = initialX;
                        this.pageCursor.Y = this.pageMargin.Top;
                    }
                    this.pages++;
                }
                logger.Trace("Drawing a line.");
                this.executeIfActive(() => {
                    this.gfx.DrawString(
                        printableSingleLine,
                        font,
                        this.pageTextColor,
                        this.pageCursor.X,
                        this.pageCursor.Y);
                });
                this.pageCursor.X = initialX;
                this.pageCursor.Y += font.GetHeight();
            }
        }

        /// <summary>
        /// Finishes a preview page. It stamps the page number, shown with "*" as the unknown total,
        /// and the print date. It then closes the drawing context, renders the visual into the
        /// bitmap, stores the bitmap and raises NewPreviewPageAvailable. A run whose thread is no
        /// longer the last one returns at once without publishing.
        /// </summary>
        private void returnPreviewPage() {
            //Check if thread has been canceled
            if (SingleReportBuilder.lastThread != Thread.CurrentThread) {
                return;
            }

            double differenceY;
            // The footer baseline is one text line above the page bottom, as in drawPageFooter.
            differenceY =
                (this.page.Height - this.gfx.MeasureString("A", this.pageText).Height);

            if (this.settings.ShowPageNumber) {
                var pageNumberDescription =
                    this.singleLineLocalizationFormatter.GetStringResource("pageOf", (this.currentPreviewPage + 1).ToString(), "*");
                var differenceX =
                    (this.page.Width -
                    this.gfx.MeasureString(
                        pageNumberDescription + " A",
                        this.pageText).Width);
                this.executeIfActive(() => {
                    this.gfx.DrawString(
                        pageNumberDescription,
                        this.pageText,
                        this.pageTextColor,
                        differenceX,
                        differenceY);
                });
            }
            if (this.settings.ShowPrintDate) {
                var differenceX =
                    (this.page.Width -
                    this.gfx.MeasureString(
                        this.mainCultureInfo.FormatTimestamp(DateTime.Now),
                        this.pageText).Width) / 2;
                this.executeIfActive(() => {
                    this.gfx.DrawString(
                        this.mainCultureInfo.FormatTimestamp(DateTime.Now),
                        this.pageText,
                        this.pageTextColor,
                        differenceX,
                        differenceY);
                });
            }

            this.drawingContext.Close();
            // Cancellation is checked again before each step because another thread can become the
            // last one in the meantime, and a superseded run must not store or announce its page.
            if (!this.isCanceled) {
                this.previewRenderTarget.Render(this.drawingVisual);
            }
            if (!this.isCanceled) {
                // The page is stored under its zero-based number, and the event receives the
                // incremented, one-based number: the first page goes to key 0 and is announced as
                // 1.
                this.previewDictionary?.TryAdd(this.currentPreviewPage++, this.previewRenderTarget);
            }
            if (!this.isCanceled) {
                this.singleReportBuilder.InvokeNewPreviewPageAvailable(
                    this,
                    new Lanrilio.Elemental.Reporting.PreviewPageAvailableEventArgs(
                        this.currentPreviewPage,
                        this.previewRenderTarget,
                        this.progress));
            }
            // The references are dropped so that the next createDrawGfxForPreview starts a new
            // bitmap.
            this.previewRenderTarget = null;
            this.drawingContext = null;

            // From the 20th stored page on, isCanceled is true and further drawing in this batch
            // is skipped.
            if (this.currentPreviewPage >= MAX_PREVIEW_PAGES) {
                this.isStoppingReportGeneration = true;
            }
        }

        /// <summary>
        /// Prepares the graphics used to create previews.
        /// </summary>
        private void createDrawGfxForPreview() {
            // Starts a new preview page in preview runs. It creates a WPF bitmap and drawing
            // visual, measuring graphics with a white background and a text formatter, puts the
            // cursor at the top-left margin, and switches gfx to the preview graphics.
            if (this.isPreviewThread) {
                PdfPage clientPreviewPage = new PdfPage {
                    Size = PdfSharp.PageSize.A4
                };

                const int resolution = 5;
                // The bitmap size is the A4 size in points times 5/3 at 160 dpi. A page of about
                // 595 x 842 points gives about 991 x 1403 pixels, which at 160 dpi again spans
                // about 595 x 842 WPF device-independent units.
                this.previewRenderTarget = new RenderTargetBitmap(
                    (int)clientPreviewPage.Width.Value * resolution / 3,
                    (int)clientPreviewPage.Height.Value * resolution / 3,
                    32 * resolution,
                    32 * resolution,
                    PixelFormats.Pbgra32);
                this.drawingVisual = new DrawingVisual();
                this.drawingContext = this.drawingVisual.RenderOpen();

                // PDFsharp's Core build cannot draw into a WPF DrawingContext: the preview graphics
                // only measure, so the rendered preview page stays blank.
                this.executeIfActive(() => {
                    this.previewgfx =
                        XGraphics.CreateMeasureContext(
                            new XSize(1000, 1000),
                            XGraphicsUnit.Presentation,
                            XPageDirection.Downwards,
                            null);
                });
                this.executeIfActive(() => {
                    this.previewgfx.DrawRectangle(XBrushes.White, 0, 0, clientPreviewPage.Width, 999999);
                });
                this.executeIfActive(() => {
                    this.textFormatter = new XTextFormatter(this.previewgfx);
                });

                this.pageCursor.X = this.pageMarginLeft;
                this.pageCursor.Y = this.pageMargin.Top;

                this.gfx = this.previewgfx;
            }
        }

        /// <summary>
        /// Initializes the data needed for the creation of reports.
        /// </summary>
        private void initializeData() {
            // Per-run set-up. It resets counters, chooses languages and fonts from the settings,
            // builds localized labels, and creates the document, a measuring page and the results
            // table layout. Fonts are created one at a time; for an unavailable font, the Catch
            // handler logs it and throws an InvalidOperationException with a localized message.
            this.pages = 0;
            this.options = new XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.Unicode);
            this.compressImages = this.settings.OptimizeImageSizes || !LicensingHelper.HasProfessionalLicense;
            // With a professional license, every non-empty configured language becomes a culture
            // of the formatter; otherwise only the current culture is used.
            if (LicensingHelper.HasProfessionalLicense) {
                /*
                 * Languages
                 */
                logger.Trace("Initializing language(s).");
                var cultureInfos =
                    this.settings.Languages.Where(tlc => !string.IsNullOrEmpty(tlc)).Select(tlc => new System.Globalization.CultureInfo(tlc)).ToArray();
                this.singleLineLocalizationFormatter =
                    this.localizedResources.CreateLocalizationFormatter(cultureInfos);
            } else {
                logger.Trace("Initializing language.");
                var cultureInfos = LocalizationHelper.CurrentCultureInfo.GetAsArray();
                this.singleLineLocalizationFormatter = this.localizedResources.CreateLocalizationFormatter(cultureInfos);
            }
            this.pageMargin = this.settings.PageMargin;
            logger.Trace("Initializing fonts.");
            // FontStyleBoldDeviceSerial makes both the device serial font and the subheader font
            // bold.
            if (this.settings.FontStyleBoldDeviceSerial) {
                Trial.Try(() =>
                    this.pageDeviceSerial = new XFont(settings.FontHeader, (double)(this.settings.FontSizeHeader), XFontStyle.Bold),
                    1
                ).Catch((exc) => {
                    logger.Error(exc.FirstOrDefault(), "Chosen font " + this.settings.FontHeader + " is not available in pageDeviceSerial bold.");
                    throw new InvalidOperationException(this.localizedResources.GetStringResource("exceptionFontUnavailable", this.settings.FontHeader.ToString()));
                });
            } else {
                Trial.Try(() =>
                    this.pageDeviceSerial = new XFont(settings.FontHeader, (double)(this.settings.FontSizeHeader)),
                    1
                ).Catch((exc) => {
                    logger.Error(exc.FirstOrDefault(), "Chosen font " + this.settings.FontHeader + " is not available in pageDeviceSerial.");
                    throw new InvalidOperationException(this.localizedResources.GetStringResource("exceptionFontUnavailable", this.settings.FontHeader.ToString()));
                });
            }
            if (this.settings.FontStyleBoldDeviceSerial) {
                Trial.Try(() =>
                    this.pageSubHeaders = new XFont(this.settings.FontGeneral, (double)(this.settings.FontSizeGeneral), XFontStyle.Bold),
                    1
                ).Catch((exc) => {
                    logger.Error(exc.FirstOrDefault(), "Chosen font " + this.settings.FontGeneral + " is not available in pageSubHeaders bold.");
                    throw new InvalidOperationException(this.localizedResources.GetStringResource("exceptionFontUnavailable", this.settings.FontGeneral.ToString()));
                });
            } else {
                Trial.Try(() =>
                    this.pageSubHeaders = new XFont(this.settings.FontGeneral, (double)(this.settings.FontSizeGeneral)),
                    1
                ).Catch((exc) => {
                    logger.Error(exc.FirstOrDefault(), "Chosen font " + this.settings.FontGeneral + " is not available in pageSubHeaders.");
                    throw new InvalidOperationException(this.localizedResources.GetStringResource("exceptionFontUnavailable", this.settings.FontGeneral.ToString()));
                });
            }
            Trial.Try(() =>
                this.pageHeaders = new XFont(this.settings.FontHeader, (double)(this.settings.FontSizeHeader)),
                1
            ).Catch((exc) => {
                logger.Error(exc.FirstOrDefault(), "Chosen font " + this.settings.FontHeader + " is not available in pageHeaders.");
                throw new InvalidOperationException(this.localizedResources.GetStringResource("exceptionFontUnavailable", this.settings.FontHeader.ToString()));
            });
            Trial.Try(() =>
                this.pageTitle = new XFont(this.settings.FontTitle, (double)(this.settings.FontSizeTitle)),
                1
            ).Catch((exc) => {
                logger.Error(exc.FirstOrDefault(), "Chosen font " + this.settings.FontTitle + " is not available in pageTitle.");
                throw new InvalidOperationException(this.localizedResources.GetStringResource("exceptionFontUnavailable", this.settings.FontTitle.ToString()));
            });
            // Only the general text font is created with the Unicode encoding options; the results
            // table and most info text use it.
            Trial.Try(() =>
                this.pageText = new XFont(this.settings.FontGeneral, (double)(this.settings.FontSizeGeneral), XFontStyle.Regular, this.options),
                1
            ).Catch((exc) => {
                logger.Error(exc.FirstOrDefault(), "Chosen font " + this.settings.FontGeneral + " is not available in pageText.");
                throw new InvalidOperationException(this.localizedResources.GetStringResource("exceptionFontUnavailable", this.settings.FontGeneral.ToString()));
            });
            Trial.Try(() =>
                this.pageFooter = new XFont(this.settings.FontFooter, (double)(this.settings.FontSizeFooter)),
                1
            ).Catch((exc) => {
                logger.Error(exc.FirstOrDefault(), "Chosen font " + this.settings.FontFooter + " is not available in pageFooter.");
                throw new InvalidOperationException(this.localizedResources.GetStringResource("exceptionFontUnavailable", this.settings.FontFooter.ToString()));
            });
            this.pageTextColor =
                XBrushes.Black;

            logger.Trace("Initializing main Culture.");
            // The first configured language, or the current culture's two-letter name when none is
            // configured. It drives number formats and the preview print date.
            this.mainCultureInfo =
                new System.Globalization.CultureInfo(this.settings.Languages.FirstOrDefault() ?? LocalizationHelper.CurrentCultureInfo.TwoLetterISOLanguageName);

            /*
             * Prepare Commonalities.
             */
            logger.Trace("Initializing number formats.");
            this.onedigitsdecimals = "0.0";
            this.twodigitsdecimals = "0.00";
            this.threedigitsdecimals = "0.000";
            logger.Trace("Initializing headers.");
            this.headerMeasurementNumber =
                $"{this.singleLineLocalizationFormatter.GetStringResource("labelMeasurementNumber")}:";
            this.headerInstrument =
                $"{this.singleLineLocalizationFormatter.GetStringResource("labelInstrument")}:";
            this.headerSerial =
                $"{this.singleLineLocalizationFormatter.GetStringResource("labelSerial")}:";
            this.headerDuration =
                $"{this.singleLineLocalizationFormatter.GetStringResource("labelDuration")}:";
            this.headerReadingMode =
                $"{this.singleLineLocalizationFormatter.GetStringResource("labelMeasuremode")}:";
            this.headerMeasurementProfile =
                $"{this.singleLineLocalizationFormatter.GetStringResource("labelMeasurementProfile")}:";
            this.headerTime =
                $"{this.singleLineLocalizationFormatter.GetStringResource("labelTime")}:";
            this.headerDate =
                $"{this.singleLineLocalizationFormatter.GetStringResource("labelDate")}:";
            this.headersElement =
                this.singleLineLocalizationFormatter.GetStringResources("headerElement");
            this.headersPlusMinus =
                this.singleLineLocalizationFormatter.GetStringResources("headerPlusMinus");
            this.headerMatrix =
                $"{this.singleLineLocalizationFormatter.GetStringResource("labelMatrix")}:"; logger.Trace("Initializing result format.");
            this.symbolBelowLOD =
                this.localizedResources.GetStringResource("symbolBelowLOD", this.mainCultureInfo);
            this.headersMinMax =
                this.singleLineLocalizationFormatter.GetStringResources("headerMinMax");
            this.separatorMinMax =
                this.singleLineLocalizationFormatter.GetStringResource("separatorMinMax");
            this.infoImageWidth = 0;
            logger.Trace("Initializing customized text.");
            this.customHeader =
                this.settings.TextCustomHeader;
            this.customFooter =
                this.settings.TextCustomFooter;
            this.title =
                this.settings.TextTitle;


            logger.Trace("Initializing general format and technicalitys.");
            // datacols[0] is the indent before the first info-table cell, and each later entry is
            // the offset to the next cell. drawInfoTable widens entries 1 to 4 to fit their text,
            // so they are reset for every run.
            this.datacols = new int[5] { 3, 85, 55, 35, 200 };
            this.pageCounter = 0;
            this.pageGraphicsList = new List<(XGraphics, int, PdfPage)>();
            this.showPageNumbers = this.settings.ShowPageNumber;
            this.document = new PdfDocument();
            // A page in a separate document gives gfx something to measure with before the first
            // real page. newPage closes it without adding it to pageGraphicsList.
            this.page = new PdfPage(new PdfDocument());
            this.gfx = XGraphics.FromPdfPage(this.page);
            this.textFormatter = new XTextFormatter(this.gfx);
            // Cell spacing and side inset are the width of a space in the text font; the table
            // spans the printable width.
            this.resultsTableLayout = new TableLayout {
                CellSpacing = this.gfx.MeasureString(" ", this.pageText).Width,
                SideInset = this.gfx.MeasureString(" ", this.pageText).Width,
                StartX = this.pageMarginLeft,
                MaxWidth = this.page.Width.Value - this.pageMarginLeft - this.pageMargin.Right
            };
            this.resultsTableLayout.AddColumn(SingleReportCreation.columnFullName);
            this.resultsTableLayout.AddColumn(SingleReportCreation.columnName);
            this.resultsTableLayout.AddColumn(SingleReportCreation.columnValue);
            this.resultsTableLayout.AddColumn(SingleReportCreation.columnErrorOrBelowLodSymbol);
            this.resultsTableLayout.AddColumn(SingleReportCreation.columnErrorOrLod);
            logger.Trace("Initializing hit indicators.");

            // Specification columns exist only when material and specification are shown; the hit
            // indicator column sits between minimum and maximum and is added with the value 80.
            if (this.settings.ShowSpecification && this.settings.ShowMaterial) {
                this.resultsTableLayout.AddColumn(SingleReportCreation.columnSpecificationMinimum);
                if (this.settings.ShowHitIndicator && this.settings.ShowMaterial) {
                    this.resultsTableLayout.AddColumn(SingleReportCreation.columnHitIndicator, 80);
                }
                this.resultsTableLayout.AddColumn(SingleReportCreation.columnSpecificationMaximum);
            }
        }

        /// <summary>
        /// Left margin plus the perforator margin when enabled, converted from millimeters to
        /// points. Example: 25 plus 10 mm gives 25 + 28.35 = 53.35.
        /// </summary>
        protected double pageMarginLeft {
            get {
                return pageMargin.Left + (settings.UsePerforatorMargin ?
                    new XUnit(settings.PerforatorMarginMM, XGraphicsUnit.Millimeter).Presentation :
                    0);
            }
        }
    }
}
