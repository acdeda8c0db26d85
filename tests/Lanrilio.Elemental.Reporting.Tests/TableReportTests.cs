/*
 * Checks the table report. Readings go through TableReportBuilder.GetReport, and the PDF bytes are
 * either reopened with the Pdf helper for their text or searched raw. The tests cover the default
 * layout, a user data field whose value is null, a logo with an alpha channel, and a
 * BinaryFormatter round trip of TableReportSettings.
 */
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Elemental.Report.TableReport;
using Xunit;

namespace Lanrilio.Elemental.Reporting.Tests
{
    public class TableReportTests
    {
        [Fact]
        public void GetReport_DefaultSettings_PdfHoldsReadingValues()
        {
            var settings = new TableReportSettings(CultureInfo.GetCultureInfo("en"));
            var readings = new[] { Readings.Make(1, 70.5f, 18.2f), Readings.Make(2, 71.4f, 17.5f) };

            var pdf = Pdf.Open(new TableReportBuilder().GetReport(settings, readings));

            // Two readings fit on one page here, unlike the single report's page per reading.
            Assert.Equal(1, pdf.PageCount);
            var text = Pdf.AllText(pdf);
            // The table rounds value and error to one decimal, with no spaces around ±: Fe 70.5
            // with error 0.25 prints as "70.5±0.3".
            Assert.Contains("70.5±0.3", text);
            Assert.Contains("71.4±0.3", text);
            Assert.Contains("18.2±0.5", text);
            Assert.Contains("XL3-12345", text);
        }

        /// <summary>
        /// A reading may hold a user data field without a value (an unanswered device prompt).
        /// </summary>
        [Fact]
        public void GetReport_UserDataWithoutValue_PdfHoldsReadingValues()
        {
            var reading = Readings.Make(1, 70.5f, 18.2f);
            // The value is null; GetReport must still finish and the results must still appear.
            reading.UserData.Add(new UserDataEntry<string>("Heat", null, false));

            var pdf = Pdf.Open(new TableReportBuilder().GetReport(new TableReportSettings(CultureInfo.GetCultureInfo("en")), new[] { reading }));

            Assert.Contains("70.5±0.3", Pdf.AllText(pdf));
        }

        /// <summary>
        /// A logo with transparent areas keeps them: its image goes into the PDF with a soft mask.
        /// </summary>
        [Fact]
        public void GetReport_LogoWithTransparency_KeepsItsMask()
        {
            var logo = new MemoryStream();
            // A 40×20 ARGB bitmap filled only on its left 20×20 half leaves the right half fully
            // transparent, so the PNG written below carries real alpha.
            using (var bitmap = new Bitmap(40, 20, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            {
                using (var graphics = Graphics.FromImage(bitmap))
                    graphics.FillRectangle(Brushes.Navy, 0, 0, 20, 20);
                bitmap.Save(logo, System.Drawing.Imaging.ImageFormat.Png);
            }
            var settings = new TableReportSettings(CultureInfo.GetCultureInfo("en")) { ShowLogo = true, LogoImageData = logo.ToArray() };

            var pdf = new TableReportBuilder().GetReport(settings, new[] { Readings.Make(1, 70.5f, 18.2f) });

            // /SMask is the PDF key for an image's soft mask. It is a dictionary key rather than
            // page text, so the raw bytes are searched.
            Assert.Contains("/SMask", Encoding.ASCII.GetString(pdf));
        }

        /// <summary>
        /// The settings travel with BinaryFormatter through their ISerializable members (templates,
        /// automation rules); every value written must come back.
        /// </summary>
        [Fact]
        public void Settings_SerializedAndRead_KeepTheirValues()
        {
            var settings = new TableReportSettings(CultureInfo.GetCultureInfo("en"))
            {
                Name = "Daily table",
                TitleText = "Heat 42",
                PageMargin = new Margin(10, 20, 30, 40),
                ContentFontSize = 13,
                UsePerforatorMargin = true,
                PerforatorMarginMM = 12
            };

            var stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, settings);
            // The stream must be rewound after writing, or Deserialize would start at its end.
            stream.Position = 0;
            var read = (TableReportSettings)new BinaryFormatter().Deserialize(stream);

            Assert.Equal("Daily table", read.Name);
            Assert.Equal("Heat 42", read.TitleText);
            Assert.Equal(new[] { 10, 20, 30, 40 }, new[] { read.PageMargin.Left, read.PageMargin.Top, read.PageMargin.Right, read.PageMargin.Bottom });
            Assert.Equal(13, read.ContentFontSize);
            Assert.True(read.UsePerforatorMargin);
            Assert.Equal(12, read.PerforatorMarginMM);
            // Languages and DataFormat are not set above. Their constructed values, "en" and
            // "PDF", must come back as well.
            Assert.Equal(new[] { "en" }, read.Languages);
            Assert.Equal("PDF", read.DataFormat);
        }
    }
}
