/*
 * Checks the single-reading PDF report end to end. Readings from Readings.Make go through
 * SingleReportBuilder.GetReport, the bytes are reopened with the Pdf helper, and each page's text
 * is searched. One test draws a single result row's hit indicator straight onto a PdfSharp page
 * and looks for its fill colour in the saved bytes. The remaining tests round-trip
 * SingleReportSettings through WriteXml and ReadXml using the two private helpers. They also read
 * hand-written XML with old-style escapes and unknown values.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Elemental.Report.SingleReport;
using Lanrilio.Localization;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using Xunit;

namespace Lanrilio.Elemental.Reporting.Tests
{
    public class SingleReportTests
    {
        [Fact]
        public void GetReport_DefaultSettings_OnePagePerReadingWithItsValues()
        {
            // Two readings give two pages, one per reading, and the footer counts them, so the
            // second page says "Page 2 of 2".
            var settings = new SingleReportSettings(CultureInfo.GetCultureInfo("en"));
            var readings = new[] { Readings.Make(1, 70.5f, 18.2f), Readings.Make(2, 71.4f, 17.5f) };

            var pdf = Pdf.Open(new SingleReportBuilder().GetReport(settings, readings));

            Assert.Equal(2, pdf.PageCount);
            var first = Pdf.Text(pdf.Pages[0]);
            var second = Pdf.Text(pdf.Pages[1]);
            // Values and errors print with three decimals and spaces around ±, e.g. Cr 18.2 with
            // error 0.5 as "Cr 18.200 ± 0.500".
            Assert.Contains("Fe 70.500 ± 0.250", first);
            Assert.Contains("Cr 18.200 ± 0.500", first);
            Assert.Contains("Reading no.: 1", first);
            Assert.Contains("Fe 71.400 ± 0.250", second);
            Assert.Contains("Page 2 of 2", second);
        }

        /// <summary>
        /// The matrix line belongs to its own reading: a later reading without a matrix entry
        /// shows none, not the one before it.
        /// </summary>
        [Fact]
        public void GetReport_LaterReadingWithoutMatrix_ShowsNoMatrix()
        {
            var first = Readings.Make(1, 70.5f, 18.2f);
            // Each Make call builds its own Data collection, so this entry reaches only the first
            // reading and the second page must not inherit it.
            first.Data.Add(new DataEntry(DataEntryId.KATANA_SELECTED_MATRIX, "Stainless"));
            var readings = new[] { first, Readings.Make(2, 71.4f, 17.5f) };

            var pdf = Pdf.Open(new SingleReportBuilder().GetReport(new SingleReportSettings(CultureInfo.GetCultureInfo("en")), readings));

            Assert.Contains("Stainless", Pdf.Text(pdf.Pages[0]));
            Assert.DoesNotContain("Stainless", Pdf.Text(pdf.Pages[1]));
        }

        /// <summary>
        /// Settings may hold no language (numbers then take the current culture's, here English):
        /// the report is still made.
        /// </summary>
        [Fact]
        public void GetReport_NoLanguages_PdfHoldsReadingValues()
        {
            var settings = new SingleReportSettings(CultureInfo.GetCultureInfo("en")) { Languages = new string[0] };
            // LocalizationHelper.CurrentCultureInfo is static state shared by every test. It is
            // forced to English so the decimal point in the expected text holds, and the finally
            // block restores it even when an assertion fails.
            var culture = LocalizationHelper.CurrentCultureInfo;
            LocalizationHelper.CurrentCultureInfo = CultureInfo.GetCultureInfo("en");
            try
            {
                var pdf = Pdf.Open(new SingleReportBuilder().GetReport(settings, new[] { Readings.Make(1, 70.5f, 18.2f) }));

                Assert.Contains("Fe 70.500 ± 0.250", Pdf.Text(pdf.Pages[0]));
            }
            finally
            {
                LocalizationHelper.CurrentCultureInfo = culture;
            }
        }

        /// <summary>
        /// A non-detect under a specification with only a maximum lies inside it: the hit indicator
        /// is filled with the report's green, 0.412 0.749 0.478 (a missing limit is no limit).
        /// </summary>
        [Fact]
        public void HitIndicator_NonDetectUnderOnlyAMaximum_IsGreen()
        {
            // Pb 0.1 with error 0.25 against a null minimum and a 0.5 maximum. The summary treats
            // this as a non-detect inside the range.
            var pb = new Reading.Result.StdDev("Pb", 0.1f, 0.25f, 2, Unit.PERCENT, new DataCollection<DataEntry, DataEntryId>());
            var row = new ResultRow(pb, new SimpleElementRangeSpecification(new Element("Pb"), null, 0.5f, Unit.PERCENT), ValueRangeIndicationTypes.THREE_COLOR_INDICATOR);
            // Registers the report's font resolver before the XFont below is created.
            ReportFontResolver.Register();
            var document = new PdfDocument();
            // With compression off, the page's drawing operators stay readable in the saved bytes.
            // This lets a plain ASCII search find the "rg" operator, which PDF uses to set an RGB
            // fill colour.
            document.Options.CompressContentStreams = false;
            // The using block ends drawing on the page before the document is saved.
            using (var gfx = XGraphics.FromPdfPage(document.AddPage()))
                row.DrawHitIndicator(gfx, new XPoint(50, 50), new XFont("Arial", 10), 60);
            var pdf = new MemoryStream();
            document.Save(pdf);

            Assert.Contains("0.412 0.749 0.478 rg", Encoding.ASCII.GetString(pdf.ToArray()));
        }

        /// <summary>
        /// WriteXml writes only the inner content, so the helper supplies the SingleReportSettings
        /// root element. The writer must be disposed before ToString, or buffered output would be
        /// missing.
        /// </summary>
        private static string writeXml(SingleReportSettings settings)
        {
            var text = new StringWriter();
            using (var writer = XmlWriter.Create(text))
            {
                writer.WriteStartElement("SingleReportSettings");
                settings.WriteXml(writer);
                writer.WriteEndElement();
            }
            return text.ToString();
        }

        /// <summary>
        /// Reads onto settings freshly built for English, so any entry the XML lacks keeps its
        /// constructor value. MoveToContent skips the XML declaration and stops on the root element
        /// before ReadXml runs.
        /// </summary>
        private static SingleReportSettings readXml(string xml)
        {
            var settings = new SingleReportSettings(CultureInfo.GetCultureInfo("en"));
            using (var reader = XmlReader.Create(new StringReader(xml)))
            {
                reader.MoveToContent();
                settings.ReadXml(reader);
            }
            return settings;
        }

        /// <summary>
        /// Every value WriteXml writes must be read back by ReadXml onto fresh default settings,
        /// binary image data and the non-default perforator margin included.
        /// </summary>
        [Fact]
        public void Settings_WrittenAsXmlAndRead_KeepTheirValues()
        {
            // The logo holds bytes such as 0x00 that cannot stand in XML text as they are, so a
            // byte-for-byte match shows that binary data survives the text form.
            var logo = new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0x00, 0xFF };
            // The footer contains "\new" and ends in a backslash.
            // Settings_XmlWrittenBefore_ReadAsBefore shows that reading turns backslash-n into a
            // line break, so this round trip requires the writer to keep such text from coming
            // back as a break.
            var settings = new SingleReportSettings(CultureInfo.GetCultureInfo("en"))
            {
                Name = "Single",
                PageMargin = new Margin(10, 20, 30, 40),
                LogoPosition = Alignment.Right,
                LogoImageData = logo,
                TextCustomHeader = "Line 1\nLine 2",
                TextCustomFooter = @"Saved in C:\new\reports\",
                ShowDeviceMicroImages = false,
                ShowDeviceMacroImages = false,
                ShowFirstUserImageRight = true,
                UseUserDataSelection = true,
                PerforatorMarginMM = 12,
                ElementOrder = ElementOrder.ALPHABET,
                // WriteXml needs a non-empty element selection (see SingleReportXmlSerialHelper).
                CustomElementSelection = new List<Element> { new Element("Fe"), new Element("Cr") }
            };

            var read = readXml(writeXml(settings));

            Assert.Equal("Single", read.Name);
            // Comparing the four sides pins the Margin constructor order as left, top, right,
            // bottom.
            Assert.Equal(new[] { 10, 20, 30, 40 }, new[] { read.PageMargin.Left, read.PageMargin.Top, read.PageMargin.Right, read.PageMargin.Bottom });
            Assert.Equal(Alignment.Right, read.LogoPosition);
            Assert.Equal(logo, read.LogoImageData);
            Assert.Equal("Line 1\nLine 2", read.TextCustomHeader);
            Assert.Equal(@"Saved in C:\new\reports\", read.TextCustomFooter);
            Assert.False(read.ShowDeviceMicroImages);
            Assert.False(read.ShowDeviceMacroImages);
            Assert.True(read.ShowFirstUserImageRight);
            Assert.True(read.UseUserDataSelection);
            // 12 differs from the constructor's 9, which the fallback test sees, so a reader that
            // skipped this entry would fail here.
            Assert.Equal(12, read.PerforatorMarginMM);
            Assert.Equal(ElementOrder.ALPHABET, read.ElementOrder);
            Assert.Equal(new[] { "Fe", "Cr" }, read.CustomElementSelection.Select(e => e.Symbol));
        }

        /// <summary>
        /// Files written before read as before: backslash-n is a line break, other backslashes stay.
        /// </summary>
        [Fact]
        public void Settings_XmlWrittenBefore_ReadAsBefore()
        {
            // The verbatim string puts \\server\share\nLine 2 into the XML literally. Both leading
            // backslashes and the one before "share" stay, and only \n becomes a newline.
            var read = readXml(@"<SingleReportSettings><TextCustomFooter>\\server\share\nLine 2</TextCustomFooter></SingleReportSettings>");

            Assert.Equal("\\\\server\\share\nLine 2", read.TextCustomFooter);
        }

        /// <summary>
        /// Stored texts the reader does not know fall back: an alignment to Center, an element order
        /// to DEVICE; a missing entry leaves the default.
        /// </summary>
        [Fact]
        public void Settings_XmlWithUnknownValues_FallBack()
        {
            // Lower-case "left" counts as unknown, so alignment names are matched with their case.
            // With no PerforatorMarginMM entry, the value stays at the constructor's 9.
            var read = readXml("<SingleReportSettings><LogoPosition>left</LogoPosition><ElementOrder>BY_SIZE</ElementOrder></SingleReportSettings>");

            Assert.Equal(Alignment.Center, read.LogoPosition);
            Assert.Equal(ElementOrder.DEVICE, read.ElementOrder);
            Assert.Equal(9, read.PerforatorMarginMM);
        }
    }
}
