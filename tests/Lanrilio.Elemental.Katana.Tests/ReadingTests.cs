/*
 * Checks how Katana responses are turned into generalized readings. V18Reading builds a V18
 * response with environment, laser, spectrometer and data entries, one chromium component, one
 * alloy match and one spectrum pixel. After a round trip through Wire, ResponseHelper determines
 * the response type and builds the reading. Other tests cover decimal parsing under a comma
 * culture for every version, the system-check file name and a V16 spectrum held in the scan item.
 * Two more load V14 and V15 scans from files written to the temp directory, where the detector
 * decides the device type.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Elemental.Katana.Helpers;
using Xunit;

namespace Lanrilio.Elemental.Katana.Tests
{
    public class ReadingTests
    {
        private static readonly DateTime ScanTime = new DateTime(2020, 5, 4, 3, 2, 1);

        /// <summary>
        /// The device the query readings are built for: serial KT-1, type KT100.
        /// </summary>
        private static Device Katana() => new Device("KT-1") { DeviceType = DeviceType.KT100 };

        /// <summary>
        /// withEntry decides whether a scan entry is attached; without one the message is a bare
        /// reading. systemCheck swaps in a file name containing System-Check, which sets the
        /// reading type.
        /// </summary>
        private static IMessage V18Reading(bool withEntry, bool systemCheck)
        {
            // Of the two data entries, the text one becomes user data and the image one is listed
            // as a file to download.
            var header = new V18.Result.Header
            {
                environment = new V18.Result.Environment { tecTemperature = 21.5f, spectrometerInternalTemperature = 30f, spectrometerInternalTemperatureSpecified = true },
                laser = new V18.Result.Laser { current = 40f, drillDown = V18.Types.DrillDownLevel.Heavy, drillDownSpecified = true },
                spectrometer = new V18.Result.Spectrometer { serial = "SP-9", detector = new V18.Result.Detector { pixels = "4094", type = "CCD" } },
                dataEntry = new[]
                {
                    new V18.Result.DataEntryResponse1 { prompt = "Heat", type = V18.Types.DataEntryType.Text, Value = "H-77" },
                    new V18.Result.DataEntryResponse1 { prompt = "Photo", type = V18.Types.DataEntryType.Image, Value = "photo.png" }
                }
            };
            // Only the alloy's display name, SS 316, is expected in MATCH_NAMES.
            var results = new V18.Result.Results
            {
                selectedMatrix = "Fe",
                composition = new[] { new V18.Result.ResultsComposition { component = new[] {
                    new V18.Result.Component { element = V18.Types.Element.Cr, center = 17.5f, minimum = 17f, maximum = 18f, intensity = 900f, ratio = new V18.Result.ComponentRatio { Value = 0.2f, error = 0.01f } } } } },
                alloyMatches = new[] { new V18.Result.AlloyMatch { matchQuality = 0.97f, alloy = new V18.Result.Alloy { name = "316", displayName = "SS 316", matrix = "Fe" } } }
            };
            // A single pixel with original, dark and corrected values; the Specified flags tell
            // XmlSerializer to write those optional values.
            var pixels = new[] { new V18.Result.SingleAxisPixel { wave = 200.5f, orig = 10f, origSpecified = true, dark = 1f, darkSpecified = true, corr = 9f, corrSpecified = true } };
            // The scan entry id 3 is what the test expects as the reading number, not the
            // response's own id 7.
            return new V18.Socket.Message
            {
                Item = new V18.Socket.Response
                {
                    id = "7",
                    resultScanEntry = withEntry ? new V18.Socket.ResultScanEntry { id = "3", fileIndex = "12", scanTime = ScanTime, user = "op", filename = systemCheck ? "KT1_3_System-Check.xml" : "KT1_3.xml" } : null,
                    resultScanData = new V18.Socket.ResultScanData { id = "3", name = "Scan 3", header = header, results = results, singleAxisData = new V18.Result.SingleAxisData { pixel = pixels } }
                }
            };
        }

        [Fact]
        public void QueryReadingWithReadingBecomesAGeneralizedReading()
        {
            var message = new Wire(Version.V18).RoundTrip(V18Reading(true, false));
            var response = ResponseHelper.GetResponse(Version.V18);

            Assert.Equal(ResponseType.QueryReadingAndReading, response.GetResponseType(message));
            // The image entry's value is what the test expects to need downloading.
            Assert.Equal(new[] { "photo.png" }, response.GetReadingImagesToDownload(message));

            var reading = response.GetQueryReadingWithReading(message, Katana(), null);

            Assert.Equal(3, reading.Number);
            Assert.Equal(Reading.ReadingType.DEVICE_READING, reading.Type);
            Assert.Equal("Scan 3", reading.Data.Single(d => d.Id == DataEntryId.KATANA_SCAN_NAME).Value);
            Assert.Equal(21.5f, reading.Data.Single(d => d.Id == DataEntryId.KATANA_ENVIRONMENT_TEC_TEMPERATURE).Value);
            Assert.Equal(DrillDown.HEAVY, reading.Data.Single(d => d.Id == DataEntryId.KATANA_LASER_DRILLDOWN).Value);
            Assert.Equal("SS 316", reading.Data.Single(d => d.Id == DataEntryId.MATCH_NAMES).Value);
            // One spectrum entry from the single pixel.
            Assert.Equal(1, reading.Data.Count(DataEntryId.KATANA_SPECTRA));
            Assert.Equal("H-77", reading.UserData.Single(u => u.Id == "Heat").Value);
            // Single also proves that the one chromium component is the only result.
            var chromium = reading.Results.Single();
            Assert.Equal("Cr", chromium.Name);
        }

        [Theory]
        [InlineData(Version.V14)]
        [InlineData(Version.V15)]
        [InlineData(Version.V152)]
        [InlineData(Version.V16)]
        [InlineData(Version.V17)]
        [InlineData(Version.V18)]
        public void DeviceDecimalsAreReadTheSameUnderACommaDecimalCulture(Version version)
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // de-DE uses a comma as decimal separator, so parsing the reply's 1.5 with the thread
            // culture would not give 1.5.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var message = new Wire(version).RoundTrip(Replies.ScanWithIntegrationDelay(version, "1.5"));
                var queryReading = new QueryReading(3, "KT-1", DeviceType.KT100, ScanTime, "op", "KT1_3.xml", 12, false);

                var reading = ResponseHelper.GetResponse(version).GetReading(message, queryReading, null);

                Assert.Equal(1.5f, reading.Data.Single(d => d.Id == DataEntryId.KATANA_SPECTROMETER_SETTINGS_INTEGRATION_DELAY).Value);
            }
            finally
            {
                // Restored in finally so that a failing assertion does not leave later tests
                // running under de-DE.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void SystemCheckFileNameMarksTheReading()
        {
            var message = new Wire(Version.V18).RoundTrip(V18Reading(true, true));

            var reading = ResponseHelper.GetResponse(Version.V18).GetQueryReadingWithReading(message, Katana(), null);

            Assert.Equal(Reading.ReadingType.DEVICE_SYSTEM_CHECK, reading.Type);
        }

        [Fact]
        public void ReadingWithoutQueryReadingIsNull()
        {
            var message = new Wire(Version.V18).RoundTrip(V18Reading(false, false));
            var response = ResponseHelper.GetResponse(Version.V18);

            Assert.Equal(ResponseType.Reading, response.GetResponseType(message));
            // Without a query reading there is nothing to build the reading on, so null is
            // returned.
            Assert.Null(response.GetReading(message, null, null));
        }

        [Fact]
        public void V16ReadingTakesTheSpectrumFromTheScanItem()
        {
            // isAverage marks the reading as an average. In V16 the spectrum is held in the scan
            // data's Item, unlike the singleAxisData property in V18.
            var response16 = new V16.Socket.Response
            {
                id = "2",
                resultScanEntry = new V16.Socket.ResultScanEntry { id = "5", fileIndex = "1", scanTime = ScanTime, user = "op", filename = "KT1_5.xml" },
                resultScanData = new V16.Socket.ResultScanData
                {
                    id = "5", name = "Scan 5",
                    header = new V16.Result.Header { isAverage = true },
                    results = new V16.Result.Results { composition = new[] { new V16.Result.ResultsComposition { component = new[] { new V16.Result.Component { element = V16.Types.Element.Ni, center = 10f } } } } },
                    Item = new V16.Result.SingleAxisData { pixel = new[] { new V16.Result.SingleAxisPixel { wave = 300f, corr = 5f, corrSpecified = true } } }
                }
            };
            var message = new Wire(Version.V16).RoundTrip(new V16.Socket.Message { Item = response16 });

            var reading = ResponseHelper.GetResponse(Version.V16).GetQueryReadingWithReading(message, Katana(), null);

            Assert.Equal(Reading.ReadingType.DEVICE_AVERAGE, reading.Type);
            Assert.Equal(1, reading.Data.Count(DataEntryId.KATANA_SPECTRA));
            Assert.Equal("Ni", reading.Results.Single().Name);
        }

        [Fact]
        public void V14ReadingLoadsFromAStoredScanFile()
        {
            var scans = new V14.Result.Scans
            {
                time = ScanTime,
                filename = "KT1_9_A.xml",
                scan = new[] { new V14.Result.Scan
                {
                    // A 4094-pixel CCD, the detector that leads to KT100S here.
                    header = new V14.Result.Header { spectrometer = new V14.Result.Spectrometer { serial = "SP-1", detector = new V14.Result.Detector { pixels = "4094", type = "CCD" } } },
                    results = new V14.Result.Results { composition = new[] { new V14.Result.ResultsComposition { component = new[] { new V14.Result.Component { element = V14.Types.Element.Mo, center = 2.5f } } } } },
                    Items = new object[] { new V14.Result.SingleAxisData { pixel = new[] { new V14.Result.SingleAxisPixel { wave = 400f } } } }
                } }
            };
            // The scan is written to a temp file named like a device file; the serial KT1 the test
            // expects is the part of that name before the first underscore.
            var file = Path.Combine(Path.GetTempPath(), "KT1_9_A.xml");
            using (var stream = File.Create(file))
                new System.Xml.Serialization.XmlSerializer(typeof(V14.Result.Scans)).Serialize(stream, scans);

            var reading = FileHelper.LoadReadingFromXml(Version.V14, file, true);

            Assert.Equal(DeviceType.KT100S, reading.DeviceType);
            Assert.Equal("KT1", reading.SerialNumber);
            Assert.Equal("Mo", reading.Results.Single().Name);
        }
    
        [Fact]
        public void StoredScanFromAnotherDetectorIsRefusedAsOfUnknownType()
        {
            var scans = new V15.Result.Scans
            {
                time = ScanTime,
                filename = "KT2_4_B.xml",
                scan = new[] { new V15.Result.Scan
                {
                    // A 2048-pixel detector, unlike the 4094-pixel one in the V14 test.
                    header = new V15.Result.Header { spectrometer = new V15.Result.Spectrometer { serial = "SP-2", detector = new V15.Result.Detector { pixels = "2048", type = "CCD" } } },
                    results = new V15.Result.Results(),
                    Items = new object[] { new V15.Result.SingleAxisData { pixel = new[] { new V15.Result.SingleAxisPixel { wave = 400f } } } }
                } }
            };
            var file = Path.Combine(Path.GetTempPath(), "KT2_4_B.xml");
            using (var stream = File.Create(file))
                new System.Xml.Serialization.XmlSerializer(typeof(V15.Result.Scans)).Serialize(stream, scans);

            // The type stays Unknown, which a Katana query reading refuses.
            var error = Assert.Throws<Exception>(() => FileHelper.LoadReadingFromXml(Version.V15, file, true));
            // The ArgumentException from the query reading arrives wrapped in a plain Exception.
            Assert.IsType<ArgumentException>(error.InnerException);
        }
    }
}
