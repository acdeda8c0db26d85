/*
 * Reads an .xbdf XML export and fills the inherited Device and Readings with generalized objects.
 * The constructor loads the file and hands the root to loadXbdf. loadXbdf finds the Results
 * section, builds the device from DeviceProperties, then turns every ResultFileEntry with a usable
 * ReadingNo into a reading through getReading. Camera and user images sit in a separate ImageData
 * section and are joined to readings by the same ReadingNo attribute. Structural and device
 * failures are logged and rethrown inside a general Exception, so the real cause is found through
 * InnerException.
 */
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using NLog;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Lanrilio.Elemental.XL23D
{
    public class XbdfFile : BarracudaFile
    {
        /// <summary>
        /// Opens an .xbdf file.
        /// </summary>
        /// <param name="file">Path to file</param>
        public XbdfFile(string file)
        {
            // Any failure here is wrapped once more with the file path. That includes errors
            // loadXbdf has already wrapped, so structural errors reach the caller two inner
            // exceptions deep.
            try
            {
                var root = XElement.Load(file);
                loadXbdf(root);
            }
            catch(Exception ex)
            {
                logger.Error(ex, $"Unable to load xbdf file '{file ?? "NULL"}'.");
                throw new Exception($"Unable to load xbdf file '{file ?? "NULL"}'. Check inner exception for more info.", ex);
            }
        }

        protected void loadXbdf(XElement xbdfRoot)
        {
            XElement deviceProperties;
            IEnumerable<XElement> rawMeasurementNodes;
            IEnumerable<XElement> deviceImages;
            IEnumerable<XElement> images;
            try
            {
                // The null-conditional lookups all run before the checks below, and the explicit
                // throws are caught by this same try and wrapped. ImageData is optional: without
                // it, deviceImages and images stay null and readings get no pictures.
                var resultsNode = xbdfRoot.Element("Results");
                deviceProperties = resultsNode?.Element("DeviceProperties");
                rawMeasurementNodes = resultsNode?.Elements("ResultFileEntry");
                var imageData = resultsNode?.Element("ImageData");
                deviceImages = imageData?.Elements("DeviceCameraImage");
                images = imageData?.Elements("Image");

                if(resultsNode == null)
                {
                    throw new NullReferenceException("Results xml element not found.");
                }

                if (deviceProperties == null)
                {
                    throw new NullReferenceException("Device xml properties not found.");
                }

                if (rawMeasurementNodes == null)
                {
                    throw new NullReferenceException("Readings xml element not found.");
                }
            }
            catch(Exception ex)
            {
                logger.Error(ex, "Unable to get basic file structure.");
                throw new Exception("Unable to get basic file structure. Check inner exception for more info.", ex);
            }

            try
            {
                // Device must be set before the reading loop, because getReading copies its
                // DeviceType and SerialNumber into every reading.
                Device = getDevice(deviceProperties);
            }
            catch(Exception ex)
            {
                logger.Error(ex, "Unable to get the device info.");
                throw new Exception("Unable to get the device info. Check inner exception for more info.", ex);
            }

            var readings = new List<Generalized.Reading>();
            // Exceptions from getReading are not caught here, so one malformed entry, such as
            // invalid base64 in a user image, aborts the whole load.
            foreach(var rawMeasurement in rawMeasurementNodes)
            {
                var readingNumber = getReadingNumberFromAttribute(rawMeasurement);
                // Entries whose ReadingNo is missing, non-numeric or negative are skipped; -1 is
                // the value getReadingNumberFromAttribute returns for unusable input.
                if(readingNumber >= 0)
                {
                    var reading = getReading(readingNumber, rawMeasurement, deviceImages, images);
                    if(reading != null)
                    {
                        readings.Add(reading);
                    }
                }
            }
            Readings = readings.ToArray();
        }

        protected Generalized.Reading getReading(int readingNumber, XElement readingElement, IEnumerable<XElement> deviceImages, IEnumerable<XElement> images)
        {
            // The first image element with the same ReadingNo is used; later ones with that number
            // are ignored.
            var deviceImage = deviceImages?.FirstOrDefault(xElement => getReadingNumberFromAttribute(xElement) == readingNumber);
            var image = images?.FirstOrDefault(xElement => getReadingNumberFromAttribute(xElement) == readingNumber);

            var userEntries = readingElement.Element("UserEntries")?.Elements("UserEntry");
            var rawValues = readingElement?.Elements("ElementResult");

            var anyElementHasEnergy = false;
            var dataEntries = new DataCollection<DataEntry, DataEntryId>();
            var additionalDataEntries = new DataCollection<AdditionalDataEntry, AdditionalDataEntryId>();
            var userData = new DataCollection<UserDataEntry<string>, string>();
            var results = new List<Generalized.Reading.Result>();

            var timeStamp = readingElement?.Attribute("ReadingTime")?.Value?.Trim();
            // Parsed with the invariant culture and taken as local time when no zone is given; a
            // missing or unparsable value becomes DateTime.MinValue instead of failing the
            // reading.
            if(timeStamp == null || !DateTime.TryParse(timeStamp, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out DateTime time))
            {
                time = DateTime.MinValue;
            }

            var duration = readingElement?.Attribute("Duration")?.Value?.Trim();
            // A missing or invalid Duration becomes 0, and this one value is stored as both live
            // time and real time.
            if(duration == null || !float.TryParse(duration, NumberStyles.Float, CultureInfo.InvariantCulture, out float realTime))
            {
                realTime = 0f;
            }
            dataEntries.Add(new DataEntry(DataEntryId.XRF_LIVE_TIME, realTime));
            dataEntries.Add(new DataEntry(DataEntryId.XRF_REAL_TIME, realTime));

            var material1 = readingElement?.Attribute("Match1")?.Value?.Trim(MATERIAL_TRIM_CHARS.ToCharArray());
            var material2 = readingElement?.Attribute("Match2")?.Value?.Trim(MATERIAL_TRIM_CHARS.ToCharArray());
            var rawMode = readingElement?.Attribute("Mode")?.Value?.Trim();
            var mode = Mode.NOT_SPECIFIED;
            // Any integer is cast to Mode, even one with no named member. The mode entry is
            // written only when parsing succeeds; otherwise mode stays NOT_SPECIFIED for the calls
            // below.
            if(rawMode != null && int.TryParse(rawMode, out int deviceMode))
            {
                mode = (Mode)deviceMode;
                dataEntries.Add(new DataEntry(DataEntryId.XL23D_READING_MODE, mode, -1));
            }

            var rawUnit = readingElement?.Attribute("Unit")?.Value?.Trim();
            var unit = getGeneralizedUnit(rawUnit, dataEntries);

            var rawSigma = readingElement?.Attribute("Sigma")?.Value?.Trim();
            // Sigma falls back to 0 and is passed to every element result of this reading.
            if(rawSigma == null || !int.TryParse(rawSigma, out int sigma))
            {
                sigma = 0;
            }

            // User entries must be handled before assignModeSpecificData, because assignUserData
            // can set anyElementHasEnergy through ref and that flag is read next. Entries with a
            // blank name are dropped; their value may still be empty.
            if (userEntries != null)
            {
                foreach(var userEntry in userEntries)
                {
                    var name     = userEntry?.Attribute("Name")?.Value?.Trim();
                    var value    = userEntry?.Value?.Trim();
                    if (!string.IsNullOrWhiteSpace(name))
                    {
                        assignUserData(name, value, mode, dataEntries, userData, ref anyElementHasEnergy);
                    }
                }
            }

            // Derives the reading type, flag and message from the two match names, the mode and
            // the energy flag; message is not used later in this method.
            assignModeSpecificData(material1, material2, mode, anyElementHasEnergy, dataEntries, out Generalized.Reading.ReadingType readingType, out Generalized.Reading.ReadingFlags flag, out string message);

            //Generate the results.
            foreach (var value in rawValues)
            {
                var elementName = value?.Attribute("Name")?.Value?.Trim();
                var rawWeightPercent = value?.Attribute("Value")?.Value?.Trim();
                var rawKEpsilon = value?.Attribute("Err")?.Value?.Trim(); //No clue what this exactly is for.

                // An element result needs a name and a Value that parses as an invariant-culture
                // float, so "12.5" is read, while "12,5" fails and the element is skipped.
                if (!string.IsNullOrWhiteSpace(elementName) && !string.IsNullOrWhiteSpace(rawWeightPercent)
                    && float.TryParse(rawWeightPercent, NumberStyles.Float, CultureInfo.InvariantCulture, out float weightPercent))
                {
                    float kEpsilon;
                    // A missing or unparsable Err falls back to 0 rather than dropping the
                    // element.
                    if (string.IsNullOrWhiteSpace(rawKEpsilon) || !float.TryParse(rawKEpsilon, NumberStyles.Float, CultureInfo.InvariantCulture, out kEpsilon))
                    {
                        kEpsilon = 0f;
                    }

                    var result = getResult(elementName, weightPercent, kEpsilon, sigma, unit, mode);
                    if (result != null)
                    {
                        results.Add(result);
                    }
                }
            }

            if (deviceImage != null)
            {
                // A camera image that fails to decode is only logged as a warning, and the reading
                // is still returned without it.
                try
                {
                    // Assign the image taken with the device camera
                    var imageData = new Lanrilio.Elemental.Generalized.Data.Image(Convert.FromBase64String(deviceImage.Value));
                    dataEntries.Add(new DataEntry(DataEntryId.CAMERA_IMAGE, imageData));
                }
                catch (Exception ex)
                {
                    logger.Warn(ex, "Could not get device image from data.");
                }
            }

            if (image != null)
            {
                // Only add if not the same as the device camera image
                if (deviceImage == null || !image.Value.Equals(deviceImage.Value))
                {
                    var imageData = new Lanrilio.Elemental.Generalized.Data.Image(Convert.FromBase64String(image.Value));
                    additionalDataEntries.Add(new AdditionalDataEntry(AdditionalDataEntryId.USER_IMAGE, imageData.Data, 0));
                }
            }
            
            // Every reading is marked as an import and takes the device's type and serial number,
            // not values from its own entry.
            return new Generalized.Reading(readingNumber, time, Device.DeviceType, Device.SerialNumber, readingType, flag, ReadingSource.IMPORT, dataEntries, userData, additionalDataEntries, results.ToArray());
        }

        protected int getReadingNumberFromAttribute(XElement xElement)
        {
            // A null element, a missing attribute or non-numeric text all give -1; this
            // int.TryParse overload uses the current culture, unlike the invariant parsing
            // elsewhere.
            if(int.TryParse(xElement?.Attribute("ReadingNo")?.Value, out int readingNumber))
            {
                return readingNumber;
            }
            return -1;
        }

        protected Generalized.Device getDevice(XElement devicePropertiesElement)
        {
            var serialNr = devicePropertiesElement?.Attribute("FullSerialNumber")?.Value?.Trim();
            var modelNumber = devicePropertiesElement?.Attribute("Name")?.Value?.Trim();
            var type = devicePropertiesElement?.Attribute("DeviceType")?.Value?.Trim();  //This is a XL2 or XL3 indicator and not the indicator for XRF or LIBS.
            DeviceType? deviceType = null;

            // Only XL2, XL3 and DXL are accepted, compared case-sensitively; anything else,
            // including a missing attribute, throws NotSupportedException, which loadXbdf wraps.
            switch (type)
            {
                case "XL2":
                    // Case-sensitive search, so a Name such as "XL2 Plus" gives XL2PLUS while "XL2
                    // plus" gives XL2; a missing Name throws NullReferenceException here.
                    if (modelNumber.Contains("Plus"))
                    {
                        deviceType = DeviceType.XL2PLUS;
                    }
                    else
                    {
                        deviceType = DeviceType.XL2;
                    }
                    break;
                case "XL3":
                    deviceType = DeviceType.XL3;
                    break;
                case "DXL":
                    deviceType = DeviceType.DXL;
                    break;
                default:
                    throw new NotSupportedException($"Device type '{type ?? "NULL"}' is not supported.");
            }

            var data = new DataCollection<DataEntry, DataEntryId>
            {
                new DataEntry(DataEntryId.XL23D_MODEL_NUMBER, devicePropertiesElement.Attribute("Name").Value)
            };
            var installedModesRaw = devicePropertiesElement?.Attribute("InstalledModes")?.Value?.Trim();
            // InstalledModes is optional; when it parses as an integer it is cast to Feature, and
            // otherwise no features entry is added.
            if(int.TryParse(installedModesRaw, out int installedModes))
            {
                var installedFeatures = (Feature)installedModes;
                data.Add(new DataEntry(DataEntryId.XL23D_FEATURES, installedFeatures));
            }

            // deviceType always has a value here because the default case throws; null is passed
            // for the additional data collection.
            return new Generalized.Device(serialNr, deviceType.Value, data, null);
        }

        /// <summary>
        /// One logger shared by all instances; it records load errors and image warnings.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();
    }
}
