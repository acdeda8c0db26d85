/*
 * Loads a reading from an XML result file on disk and turns it into a Generalized.Reading by
 * reusing the version's response helper. The device name comes from the filename and the device
 * type from the first scan's detector pixel count. The first scan's header, results and first item
 * are passed on with a QueryReading built from the file's root attributes. Only V14 and V15 files
 * are handled.
 */
using System;
using System.Linq;
using System.Xml;
using Lanrilio.Elemental.Katana.V14.Result;
using Lanrilio.Elemental.Katana.V15.Result;
using Lanrilio.Extentions;
using Lanrilio.Elemental.Generalized;

namespace Lanrilio.Elemental.Katana.Helpers
{
    public static class FileHelper
    {
        public static Generalized.Reading LoadReadingFromXml(Version version, string filename, bool isStandardFilename)
        {
            if (filename == null)
            {
                throw new ArgumentNullException("Filename must not be null.");
            }
            string deviceName;
            // Standard names are split on underscores with empty parts dropped and need at least
            // three parts; the first part becomes the device name. For example, "ABC_x_y.xml"
            // yields "ABC", while "ABC_x.xml" throws, and that error is raised before the try
            // block, so it is not wrapped.
            if (isStandardFilename)
            {
                string[] split = System.IO.Path.GetFileNameWithoutExtension(filename).Split("_".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                if (split.Length < 3)
                {
                    throw new ArgumentException("Cannot infer data from the filname. Wrong format.");
                }
                deviceName = split[0];
            }
            else
            {
                deviceName = "UNKNOWN";
            }
            // Every failure inside this block, including the unsupported-version throw below,
            // reaches the caller wrapped in a new Exception whose inner exception holds the cause.
            try
            {
                XmlReaderSettings settings = new XmlReaderSettings
                {
                    DtdProcessing = DtdProcessing.Parse,
                    ConformanceLevel = ConformanceLevel.Document,
                    ValidationType = ValidationType.Schema
                };
                XmlDocument xml = new XmlDocument();
                xml.Load(filename);

                QueryReading queryReading;
                DeviceType deviceType = DeviceType.UNKNOWN;
                int t;

                switch (version)
                {
                    case Version.V14:

                        V14.Result.Scans v14Scans = xml["scans"].ConvertNode<V14.Result.Scans>();
                        // Device type stays UNKNOWN unless the first scan's detector reports
                        // exactly 4094 pixels; a missing part of the chain or an unparsable value
                        // simply makes TryParse fail.
                        if (int.TryParse(v14Scans.scan[0]?.header?.spectrometer?.detector?.pixels ?? string.Empty, out t) && t == 4094)
                        {
                            deviceType = DeviceType.KT100S;
                        }
                        queryReading = new QueryReading(0, deviceName, deviceType, v14Scans.time, null, v14Scans.filename, 0, false);
                        V14.Result.Header v14Header = v14Scans.scan[0].header;
                        V14.Result.Results v14ResultScanData = v14Scans.scan[0].results;
                        // Only the first scan and its first item are read; an empty array or an
                        // item of another type throws, and the catch below wraps that error.
                        V14.Result.SingleAxisData v14SingleAxisData = ((V14.Result.SingleAxisData)v14Scans.scan[0].Items[0]);
                        // The system-check flag is true when the path ends with
                        // "_System-Check.xml", compared case-sensitively.
                        return new Katana.ResponseHelper14().getReadingFromResultScanData(queryReading, null, v14Header, v14ResultScanData, v14SingleAxisData, 0, "UNKNOWN", filename.EndsWith("_System-Check.xml") ? true : false);

                    case Version.V15:

                        V15.Result.Scans v15Scans = xml["scans"].ConvertNode<V15.Result.Scans>();
                        if (int.TryParse(v15Scans.scan[0]?.header?.spectrometer?.detector?.pixels ?? string.Empty, out t) && t == 4094)
                        {
                            deviceType = DeviceType.KT100S;
                        }
                        queryReading = new QueryReading(0, deviceName, deviceType, v15Scans.time, null, v15Scans.filename, 0, false);
                        V15.Result.Header v15Header = v15Scans.scan[0].header;
                        V15.Result.Results v15ResultScanData = v15Scans.scan[0].results;
                        V15.Result.SingleAxisData v15SingleAxisData = ((V15.Result.SingleAxisData)v15Scans.scan[0].Items[0]);
                        return new Katana.ResponseHelper15().getReadingFromResultScanData(queryReading, null, v15Header, v15ResultScanData, v15SingleAxisData, 0, "UNKNOWN", filename.EndsWith("_System-Check.xml") ? true : false);
                }
                throw new Exception("Version not supported.");
            }
            catch (Exception e)
            {
                throw new Exception($"Could not load file {filename}. See inner Exception for more info.", e);
            }
        }
    }
}
