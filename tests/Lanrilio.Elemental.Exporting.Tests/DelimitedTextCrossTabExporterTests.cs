/*
 * Checks DelimitedTextCrossTabExporter's output on two sample readings: a title row plus one row
 * per reading, cells found by column title, a preview that matches the data, and no output for
 * another exporter's settings. settings uses the invariant culture but sets a comma as the decimal
 * separator, which the expected numbers show.
 */
using System.Globalization;
using System.Linq;
using System.Text;
using Lanrilio.Elemental.Exporting.DelimitedTextCrossTabExport;
using Xunit;

namespace Lanrilio.Elemental.Exporting.Tests
{
    public class DelimitedTextCrossTabExporterTests
    {
        static DelimitedTextCrossTabExportSettings settings()
        {
            var settings = new DelimitedTextCrossTabExportSettings(CultureInfo.InvariantCulture);
            settings.DecimalSeparator = ",";
            return settings;
        }

        [Fact]
        public void GetData_WritesOneRowPerReadingWithResultAndUserDataColumns()
        {
            // Three lines means one title row and two reading rows, with no empty line after the
            // last one.
            var text = Encoding.GetEncoding(1252).GetString(new DelimitedTextCrossTabExporter().GetData(settings(), Readings.Two()));
            var lines = text.Split(new[] { "\r\n", "\n" }, System.StringSplitOptions.None);

            Assert.Equal(3, lines.Length);
            var titles = lines[0].Split(';').ToList();
            var first = lines[1].Split(';');
            var second = lines[2].Split(';');
            // Cells are looked up by column title, so the test does not depend on column order;
            // the rows are split on ';' because these settings set no other separator.
            Assert.Equal("70,500", first[titles.IndexOf("Fe")]);
            Assert.Equal("71,250", second[titles.IndexOf("Fe")]);
            Assert.Equal("18,125", first[titles.IndexOf("Cr")]);
            Assert.Equal("H-1", first[titles.IndexOf("Heat")]);
            Assert.Equal("H-2", second[titles.IndexOf("Heat")]);
            Assert.Equal("1", first[titles.IndexOf("Reading number")]);
        }

        [Fact]
        public void Preview_IsTheDataWithTabsAsSpaces()
        {
            var exportSettings = settings();
            // A tab separator, which the preview is expected to show as four spaces.
            exportSettings.Formatter.Separator = "\t";
            var exporter = new DelimitedTextCrossTabExporter();
            var data = Encoding.GetEncoding(1252).GetString(exporter.GetData(exportSettings, Readings.Two()));

            var preview = Readings.Preview(exporter, exportSettings, Readings.Two());

            Assert.Equal(data.Replace("\t", "    "), preview.Text);
        }

        [Fact]
        public void GetData_WithSettingsOfAnotherExport_GivesNoBytes()
        {
            var other = JsonExporterTests.Settings();

            // Settings of another export type give an empty byte array, not an exception.
            Assert.Empty(new DelimitedTextCrossTabExporter().GetData(other, Readings.Two()));
        }
    }
}
