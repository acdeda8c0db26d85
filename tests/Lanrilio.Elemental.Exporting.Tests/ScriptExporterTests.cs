/*
 * Checks the script exporter, which fills the reading, result and user data templates from each
 * reading and writes the filled lines, each ending in a newline, as code page 1252 text. Settings
 * holds three INSERT templates with placeholders. The tests count and compare the produced lines,
 * switch the result and user data templates off, and pass settings of another exporter.
 */
using System.Globalization;
using System.Text;
using Lanrilio.Elemental.Exporting.ScriptExport;
using Xunit;

namespace Lanrilio.Elemental.Exporting.Tests
{
    public class ScriptExporterTests
    {
        static ScriptExportSettings settings()
        {
            var settings = new ScriptExportSettings(CultureInfo.InvariantCulture);
            settings.ReadingScript = "INSERT INTO r VALUES ({ReadingNumber});";
            settings.ResultScript = "INSERT INTO e VALUES ({ReadingNumber}, '{Name}', {Value});";
            settings.UserDataScript = "INSERT INTO u VALUES ({ReadingNumber}, '{Id}', '{Value}');";
            return settings;
        }

        [Fact]
        public void GetData_FillsEachScriptPerReadingResultAndUserDataEntry()
        {
            var text = Encoding.GetEncoding(1252).GetString(new ScriptExporter().GetData(settings(), Readings.Two()));

            // Each reading gives one reading line, three result lines (Fe, Cr, Ni) and two user
            // data lines (Heat, Operator). That is six lines, twelve for both readings, and every
            // line ends with a newline, so Split yields a thirteenth, empty element. Reading 2
            // starts at index 6, which puts its Cr line at index 8.
            var lines = text.Split('\n');
            Assert.Equal(13, lines.Length);
            Assert.Equal("INSERT INTO r VALUES (1);", lines[0]);
            Assert.Equal("INSERT INTO e VALUES (1, 'Fe', 70.5);", lines[1]);
            Assert.Equal("INSERT INTO u VALUES (1, 'Heat', 'H-1');", lines[4]);
            Assert.Equal("INSERT INTO e VALUES (2, 'Cr', 18.125);", lines[8]);
            Assert.Equal("", lines[12]);
        }

        [Fact]
        public void GetData_LeavesOutScriptsSwitchedOff()
        {
            var scriptSettings = settings();
            scriptSettings.UseResultScript = false;
            scriptSettings.UseUserDataScript = false;

            var text = Encoding.GetEncoding(1252).GetString(new ScriptExporter().GetData(scriptSettings, Readings.Two()));

            Assert.Equal("INSERT INTO r VALUES (1);\nINSERT INTO r VALUES (2);\n", text);
        }

        [Fact]
        public void GetData_WithSettingsOfAnotherExport_GivesNoBytes()
        {
            // Settings of the JSON export are not ScriptExportSettings, and the exporter answers
            // with no bytes instead of throwing.
            Assert.Empty(new ScriptExporter().GetData(JsonExporterTests.Settings(), Readings.Two()));
        }
    }
}
