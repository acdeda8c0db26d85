using System.Globalization;
using System.Linq;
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
            var readings = new[] { Readings.Make(1, 70.5f, 18.125f), Readings.Make(2, 71.25f, 17.5f) };

            var pdf = Pdf.Open(new TableReportBuilder().GetReport(settings, readings));

            Assert.True(pdf.PageCount >= 1);
            var text = Pdf.AllText(pdf);
            System.IO.File.WriteAllText("/tmp/table.txt", text);
            Assert.Contains("70.5", text);
            Assert.Contains("71.25", text);
        }
    }
}
