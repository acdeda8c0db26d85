/*
 * Tests the JSON export plug-in, which is loaded by assembly name and reached only through
 * reflection and the IExporter and ExportSettingsBase types, so no plug-in type is referenced at
 * compile time. Each test builds fresh settings through Settings and hands them, with the readings
 * from Readings.Two, to GetData. It then parses the returned bytes with System.Text.Json to check
 * the shape. A batch gives an array, a single reading gives a bare object unless
 * AlwaysExportToArray is set, and no selected fields give no bytes at all. One test round-trips
 * export data settings through BinaryFormatter.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Text.Json;
using Lanrilio.Elemental.Exporting.CommonExportSettings;
using Xunit;

namespace Lanrilio.Elemental.Exporting.Tests
{
    public class JsonExporterTests
    {
        // The JSON exporter and its settings are internal to the plug-in (the host reaches them
        // through JsonExport, which names WPF and so cannot be made under Mono).
        static readonly Assembly plugin = Assembly.Load("Lanrilio.Elemental.Exporting.JsonExport");

        /// <summary>
        /// Each call gives a new exporter instance, so no test shares exporter state with another.
        /// </summary>
        static IExporter exporter() => (IExporter)Activator.CreateInstance(
            plugin.GetType("Lanrilio.Elemental.Exporting.JsonExport.JsonExporter"));

        /// <summary>
        /// Also handed to ScriptExporter in ScriptExporterTests as settings of another export. The
        /// settings type is found by name and built through its constructor that takes a
        /// CultureInfo, here the invariant one. AlwaysExportToArray, false unless asked for, is
        /// written through reflection because the settings type is not visible to this assembly.
        /// </summary>
        internal static ExportSettingsBase Settings(bool alwaysExportToArray = false)
        {
            var settings = (ExportSettingsBase)Activator.CreateInstance(
                plugin.GetType("Lanrilio.Elemental.Exporting.JsonExport.JsonExportSettings"), CultureInfo.InvariantCulture);
            settings.GetType().GetProperty("AlwaysExportToArray").SetValue(settings, alwaysExportToArray);
            return settings;
        }

        [Fact]
        public void GetData_WritesAnArrayWithOneObjectPerReading()
        {
            var data = exporter().GetData(Settings(), Readings.Two());

            using (var json = JsonDocument.Parse(data))
            {
                Assert.Equal(JsonValueKind.Array, json.RootElement.ValueKind);
                var readings = json.RootElement.EnumerateArray().ToArray();
                Assert.Equal(2, readings.Length);
                Assert.Equal("12345", readings[0].GetProperty("serial_number").GetString());
                Assert.Equal(2, readings[1].GetProperty("reading_number").GetInt32());
                var fe = readings[1].GetProperty("results").EnumerateArray().First();
                Assert.Equal("Fe", fe.GetProperty("name").GetString());
                // 71.25 and 0.25 are exact in binary floating point, so the float values from
                // Readings survive widening to double and can be compared for equality.
                Assert.Equal(71.25, fe.GetProperty("value").GetDouble());
                Assert.Equal(0.25, fe.GetProperty("std_dev").GetDouble());
                // The first user data entry is Heat, the first one Readings.Make adds, and reading
                // 1 carries H-1 in it.
                var heat = readings[0].GetProperty("user_data").EnumerateArray().First();
                Assert.Equal("Heat", heat.GetProperty("name").GetString());
                Assert.Equal("H-1", heat.GetProperty("value").GetString());
            }
        }

        [Fact]
        public void GetData_OneReading_IsABareObject_UnlessAlwaysExportToArray()
        {
            // A single reading taken from the pair, once without and once with
            // AlwaysExportToArray.
            var one = new[] { Readings.Two()[0] };

            using (var json = JsonDocument.Parse(exporter().GetData(Settings(), one)))
                Assert.Equal(JsonValueKind.Object, json.RootElement.ValueKind);

            using (var json = JsonDocument.Parse(exporter().GetData(Settings(alwaysExportToArray: true), one)))
                Assert.Equal(JsonValueKind.Array, json.RootElement.ValueKind);
        }

        [Fact]
        public void GetData_TwoReadings_WithAlwaysExportToArray_AreOneArray()
        {
            using (var json = JsonDocument.Parse(exporter().GetData(Settings(alwaysExportToArray: true), Readings.Two())))
                Assert.Equal(2, json.RootElement.GetArrayLength());
        }

        /// <summary>
        /// Export templates are stored with BinaryFormatter: a results setting keeps a cleared
        /// IsIncludingTestResult (also in a copy), and a drill-down setting without names reads back.
        /// </summary>
        [Fact]
        public void ExportDataSettings_CopiedAndSerialized_KeepTheirValues()
        {
            var results = new ResultDataSetting("results") { IsIncludingTestResult = false };
            var stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, new ExportDataSetting[] { results, new DrillDownDataSetting("drill_down") });
            // Rewinding is needed, otherwise Deserialize would start reading at the end of what
            // Serialize wrote.
            stream.Position = 0;
            var read = (ExportDataSetting[])new BinaryFormatter().Deserialize(stream);

            Assert.False(((ResultDataSetting)results.Copy()).IsIncludingTestResult);
            Assert.False(((ResultDataSetting)read[0]).IsIncludingTestResult);
            Assert.Null(((DrillDownDataSetting)read[1]).NameLight);
        }

        [Fact]
        public void GetData_WithNoFieldsSelected_GivesNoBytes()
        {
            var settings = Settings();
            // Clearing the list of selected fields is enough for GetData to return an empty array
            // rather than an empty JSON document.
            settings.ExportDataSettings.Clear();

            Assert.Empty(exporter().GetData(settings, Readings.Two()));
        }
    }
}
