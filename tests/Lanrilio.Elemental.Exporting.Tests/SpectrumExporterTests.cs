/*
 * Checks the spectrum exporter's EMSA/MAS text output for XL3 readings whose light-filter spectrum
 * is stored compressed among the reading data. xl3WithLightSpectrum adds the entries the spectrum
 * needs (bins, live time, start and stop bin, energy per bin, averaging) and passes them on to
 * Readings.Make. The tests read the text block by block per reading, and check that a filter with
 * no data gives no output.
 */
using System.Globalization;
using System.Text;
using Lanrilio.Elemental.Exporting.SpectrumExport;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;

using Xunit;

namespace Lanrilio.Elemental.Exporting.Tests
{
    public class SpectrumExporterTests
    {
        /// <summary>
        /// An XL3 reading whose light filter holds a compressed spectrum of 4000 channels: 0, then
        /// 100 counts in every other channel; 2 s live time, 20 eV a channel from channel 5.
        /// </summary>
        static Reading xl3WithLightSpectrum(int number)
        {
            var compressed = new byte[1002];
            compressed[1] = 0x01;              // first channel after 0: code 1, one byte delta
            compressed[2] = unchecked((byte)-100); // 0 - (-100) = 100; all later codes repeat it
            var data = new DataCollection<DataEntry, DataEntryId>();
            data.Add(new DataEntry(DataEntryId.XL23D_SPECTRUM_LIGHT_COMPRESSED_DATA, compressed));
            // 4000 bins, running from start bin 5 to stop bin 4004.
            data.Add(new DataEntry(DataEntryId.XL23D_SPECTRUM_LIGHT_NUMBER_OF_BINS, 4000));
            data.Add(new DataEntry(DataEntryId.XL23D_SPECTRUM_LIGHT_LIVE_TIME, 2f));
            data.Add(new DataEntry(DataEntryId.XL23D_SPECTRUM_LIGHT_START_BIN, 5f));
            data.Add(new DataEntry(DataEntryId.XL23D_SPECTRUM_LIGHT_STOP_BIN, 4004f));
            data.Add(new DataEntry(DataEntryId.XL23D_SPECTRUM_LIGHT_EV_PER_BIN, 20f));
            data.Add(new DataEntry(DataEntryId.XL23D_SPECTRUM_LIGHT_AVERAGE_AC, 1f));
            return Readings.Make(number, DeviceType.XL3, 70.5f, "H-" + number, data);
        }

        [Fact]
        public void GetData_WritesOneEmsaBlockPerReading()
        {
            var readings = new[] { xl3WithLightSpectrum(1), xl3WithLightSpectrum(2) };

            var text = Encoding.GetEncoding(1252).GetString(new SpectrumExporter().GetData(new SpectrumExportSettings(CultureInfo.InvariantCulture), readings));

            // Each reading's block ends with the marker, so two readings give three pieces, the
            // last holding whatever follows the final marker.
            var blocks = text.Split(new[] { "#ENDOFDATA" }, System.StringSplitOptions.None);
            Assert.Equal(3, blocks.Length);
            Assert.StartsWith("#FORMAT      :EMSA/MAS Spectral Data File\n", blocks[0]);
            Assert.Contains("#1_LIGHT\n", blocks[0]);
            Assert.Contains("#2_LIGHT\n", blocks[1]);
            Assert.Contains("#DATE        :05-MAR-2021\n", blocks[0]);
            Assert.Contains("#NPOINTS     :4000\n", blocks[0]);
            Assert.Contains("#YUNIT       :PERCENT\n", blocks[0]);
            // The offset of 100 is start bin 5 times 20 eV a channel. The 100 counts divided by
            // the 2 s live time give the 50 on every row after channel 0.
            Assert.Contains("#XPERCHAN    :20\n#OFFSET      :100\n#SPECTRUM    :\n100, 0\n120, 50\n140, 50\n", blocks[0]);
            // The last channel, 3999, sits at 100 + 3999 × 20 = 80080.
            Assert.EndsWith("\n80080, 50\n", blocks[0]);
        }

        [Fact]
        public void GetData_WithAFilterThatDoesNotExist_GivesNoBytes()
        {
            // Filter 0 is one the readings carry no spectrum data for, so nothing is written.
            var settings = new SpectrumExportSettings(CultureInfo.InvariantCulture) { SpectrumFilter = 0 };

            Assert.Empty(new SpectrumExporter().GetData(settings, new[] { xl3WithLightSpectrum(1) }));
        }
    }
}
