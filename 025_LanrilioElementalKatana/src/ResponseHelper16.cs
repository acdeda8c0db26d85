/*
 * Converts version 1.6 device messages into the Universal model: message and response
 * classification, error codes, device settings, scan lists, full readings, data entry prompts and
 * spectrometer info. The class keeps no state, so its public methods are independent and can be
 * called in any order. Every method except GetMessageType first unwraps the message item as a
 * Response through getMessageAsResponse, which throws when the item is anything else.
 * GetResponseType reports which part of the response is filled in, and callers then use the
 * matching extractor. Readings take two steps: GetReadingImagesToDownload lists the image values
 * in the scan header, and the downloaded images are then passed to GetReading, which fills data
 * collections and per-element results through getReadingFromResultScanData.
 */
using Lanrilio.Elemental.Katana.Helpers;
using Lanrilio.Elemental.Katana.Universal;
using Lanrilio.Elemental.Katana.V16.Result;
using Lanrilio.Elemental.Katana.V16.Socket;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Extentions;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using Lanrilio.Elemental.Katana.V16.Types;

namespace Lanrilio.Elemental.Katana
{
    /// <summary>
    /// Implements IResponse for the 1.6 message format and has no fields, so one instance can serve
    /// any number of messages.
    /// </summary>
    public class ResponseHelper16: IResponse
    {
        public ResponseHelper16()
        {
        }

        /// <summary>
        /// Compares the exact runtime type of the message item, so a subclass of Command, Response
        /// or Status is reported as Unsupported, as is any other item type.
        /// </summary>
        public MessageType GetMessageType(IMessage message)
        {
            var type = message?.Item?.GetType();

            if (type.Equals(typeof(Command)))
                return MessageType.Command;
            if (type.Equals(typeof(Response)))
                return MessageType.Response;
            if (type.Equals(typeof(Status)))
                return MessageType.Status;

            return MessageType.Unsupported;
        }

        /// <summary>
        /// The checks run in a fixed order and the first match wins. An error flag beats any
        /// payload, and a scan list beats scan data. Scan data together with a scan entry becomes
        /// QueryReadingAndReading, and scan data alone becomes Reading. Spectrometer info is only
        /// reported when none of the earlier parts are present, and Empty is returned when nothing
        /// is set.
        /// </summary>
        public ResponseType GetResponseType(IMessage message) 
        {
            var response16 = getMessageAsResponse(message);

            if (response16.errorSpecified)
                return ResponseType.Error;
            else if (response16.settings != null)
                return ResponseType.Settings;
            else if (response16.dataEntryPrompts != null)
                return ResponseType.DataEntryPrompts;
            else if (response16.resultScanList != null)
                return ResponseType.QueryReading;
            else if(response16.resultScanData != null && response16.resultScanEntry == null)
                return ResponseType.Reading;
            else if (response16.resultScanData != null && response16.resultScanEntry != null)
                return ResponseType.QueryReadingAndReading;
            else if (response16.spectrometerInfo != null)
                return ResponseType.SpectrometerInfo;
            return ResponseType.Empty;
        }

        [Obsolete("Please switch to enum version.")]
        public bool IsError(IMessage message, out string errorMesage)
        {
            var response16 = getMessageAsResponse(message);

            errorMesage = response16.error.ToString();
            return response16.errorSpecified;
        }

        /// <summary>
        /// When the error flag is not set this returns false with Universal.Error.None. Otherwise
        /// it always returns true and maps each known 1.6 error code to the Universal value of the
        /// same name.
        /// </summary>
        public bool IsError(IMessage message, out Universal.Error error)
        {
            var response16 = getMessageAsResponse(message);

            if (!response16.errorSpecified)
            {
                error = Universal.Error.None;
                return false;
            }

            switch (response16.error)
            {
                case ErrorResponse.InvalidPassword:
                    error = Universal.Error.InvalidPassword;
                    break;
                case ErrorResponse.InsufficientPermissions:
                    error = Universal.Error.InsufficientPermissions;
                    break;
                case ErrorResponse.NoSuchResult:
                    error = Universal.Error.NoSuchResult;
                    break;
                case ErrorResponse.ErrorFetchingResult:
                    error = Universal.Error.ErrorFetchingResult;
                    break;
                case ErrorResponse.NoSuchMatrix:
                    error = Universal.Error.NoSuchMatrix;
                    break;
                case ErrorResponse.NoSuchStandard:
                    error = Universal.Error.NoSuchStandard;
                    break;
                case ErrorResponse.UnabletoCalibrateMatrix:
                    error = Universal.Error.UnabletoCalibrateMatrix;
                    break;
                case ErrorResponse.UnknownCommand:
                    error = Universal.Error.UnknownCommand;
                    break;
                case ErrorResponse.AlreadyStarted:
                    error = Universal.Error.AlreadyStarted;
                    break;
                case ErrorResponse.UnabletoTakeScan:
                    error = Universal.Error.UnabletoTakeScan;
                    break;
                case ErrorResponse.LaserError:
                    error = Universal.Error.LaserError;
                    break;
                case ErrorResponse.WirelessConfigurationError:
                    error = Universal.Error.WirelessConfigurationError;
                    break;
                case ErrorResponse.NoSuchCalFactorGroup:
                    error = Universal.Error.NoSuchCalFactorGroup;
                    break;
                case ErrorResponse.NoSuchDataEntryPrompt:
                    error = Universal.Error.NoSuchDataEntryPrompt;
                    break;
                case ErrorResponse.CanNotDeleteDataEntryPrompt:
                    error = Universal.Error.CanNotDeleteDataEntryPrompt;
                    break;
                case ErrorResponse.InvalidDataEntryResponse:
                    error = Universal.Error.InvalidDataEntryResponse;
                    break;
                case ErrorResponse.SystemCommandFailed:
                    error = Universal.Error.SystemCommandFailed;
                    break;
                case ErrorResponse.UnabletoComputeAverage:
                    error = Universal.Error.UnabletoComputeAverage;
                    break;
                case ErrorResponse.UnabletoCancelScan:
                    error = Universal.Error.UnabletoCancelScan;
                    break;
                // Codes with no Universal counterpart still count as errors; they are reported as
                // Unsupported instead of being dropped.
                default:
                    error = Universal.Error.Unsupported;
                    break;
            }

            return true;
        }

        /// <summary>
        /// Ignores IsError's boolean result and returns the mapped error alone, which is None when
        /// the response carries no error.
        /// </summary>
        public Universal.Error GetError(IMessage message)
        {
            Universal.Error error;
            IsError(message, out error);
            return error;
        }

        /// <summary>
        /// Extracts only the serial number; GetDevice returns the full settings.
        /// </summary>
        [Obsolete("Please swith to GetDevice(IMessage message) which returns a Universal.Settings object.")]
        public void GetSettings(IMessage message, out string serialNumber)
        {
            var response16 = getMessageAsResponse(message);

            if (response16.settings == null)
                throw new Exception("No version 1.6 settings in response");

            var settings = response16.settings;

            // The serial number is read without a null guard, so the settings must contain one.
            serialNumber = settings.serialNumber.Value;
        }
        
        /// <summary>
        /// Builds a Device from the settings part. The serial number is required and goes to the
        /// constructor. Every other field is read through null-conditional access, so a setting
        /// missing from the reply leaves the matching Device property null instead of failing.
        /// </summary>
        public Device GetDevice(IMessage message)
        {
            var settings = getMessageAsResponse(message)?.settings;

            if (settings == null)
                throw new Exception("No version 1.6 settings in response");

            Device device = new Device(settings.serialNumber.Value)
            {
                UniqueId = settings.uniqueID?.Value,
                LaserCurrent = settings.laserCurrent?.Value,
                LaserCurrentConversion = settings.laserCurrentConversion?.Value,
                TecSetPoint = settings.tecSetPoint?.Value,
                LaserDelay = settings.laserDelay?.Value,
                ActiveNamingStandard = settings.activeNamingStandard?.name,
                IntegrationTime = settings.integrationTime?.Value,
                DarkCorrection = settings.darkCorrection?.Value,
                UserTag = settings.userTag?.Value,
                ActiveCalFactorGroup = settings.activeCalFactorGroup?.Value,
                LaserPulseFrequency = settings.laserPulseFrequency?.Value,
                DrillDownFrequency = settings.drillDownFrequency?.Value,
                LaserPulseDuration = settings.laserPulseDuration?.Value,
                NoSampleThreshold = settings.noSampleThreshold?.Value,
                BackgroundCorrectionEnabled = settings.backgroundCorrectionEnabled?.Value
            };

            // The baseline removal method stays unset when the reply omits it; a value with no
            // counterpart becomes NOT_SPECIFIED.
            if (settings.baselineRemovalMethod?.Value != null)
            {
                switch (settings.baselineRemovalMethod.Value)
                {
                    case Lanrilio.Elemental.Katana.V16.Types.BaselineRemovalMethod.EWMA:
                        device.BaselineRemovalMethod = BaselineRemovalMethod.EWMA;
                        break;
                    case Lanrilio.Elemental.Katana.V16.Types.BaselineRemovalMethod.ModelFreeMinimum:
                        device.BaselineRemovalMethod = BaselineRemovalMethod.MODEL_FREE_MINIMUM;
                        break;
                    default:
                        device.BaselineRemovalMethod = BaselineRemovalMethod.NOT_SPECIFIED;
                        break;
                }
            }

            // The average count arrives as text; it is only copied when it parses as an int, so
            // "4" sets 4 while a missing or non-numeric value leaves NumberOfAverages untouched.
            int numAverages;

            if (settings.numAverages?.Value != null && int.TryParse(settings.numAverages.Value, out numAverages))
                device.NumberOfAverages = numAverages;
            
            return device;
        }
        
        /// <summary>
        /// Builds one QueryReading per entry in the scan list, in list order. The serial number and
        /// device type come from the Device argument, not from the response, so the caller must
        /// pass the device that answered.
        /// </summary>
        public QueryReading[] GetQueryReadings(IMessage message, Device device)
        {
            var response16 = getMessageAsResponse(message);

            if (response16.resultScanList == null)
                throw new Exception("No version 1.6 settings in response");

            return response16.resultScanList.Select((resultScanEntry) =>
            {
                return getQueryReading(resultScanEntry, device);
            }).ToArray();
        }

        /// <summary>
        /// Returns the values of the header data entries typed as Image, in header order. Two
        /// different empties are possible: null when the header has no data entries at all, and an
        /// empty array when there are entries but none are images.
        /// </summary>
        public string[] GetReadingImagesToDownload(IMessage message)
        {
            var response16 = getMessageAsResponse(message);

            if (response16.resultScanData == null)
                throw new Exception("No version 1.6 result in response");

            var dataEntries = response16?.resultScanData?.header?.dataEntry;
            if (dataEntries == null)
                return null;

            return dataEntries
                .Where((entry) => { return entry.type == DataEntryType.Image; })
                .Select((entry) => { return entry.Value; }).ToArray();
        }

        /// <summary>
        /// Returns null instead of throwing when queryReading, the header or the results are
        /// missing, so callers must check the result.
        /// </summary>
        public Reading GetReading(IMessage message, QueryReading queryReading, Image[] downloadedImages)
        {
            var response16 = getMessageAsResponse(message);
            if (response16?.resultScanData == null)
                throw new Exception("No version 1.6 result in response");

            var header = response16.resultScanData.header;
            var results = response16.resultScanData.results;
            // A direct cast: a null item gives null spectrum data, but an item of any other type
            // throws.
            var singleAxisData = (SingleAxisData)response16.resultScanData.Item;

            // The reading number comes from parsing the scan id as an int, and the scan name is
            // used as the user name. A reading counts as a system check only when the XML file
            // name ends with "_System-Check.xml"; for example, "0042_System-Check.xml" matches
            // while "0042.xml" does not.
            if(queryReading != null && header != null && results != null)
                return getReadingFromResultScanData(queryReading, downloadedImages, header, results, singleAxisData, int.Parse(response16.resultScanData.id), response16.resultScanData.name, (queryReading.XmlFileName.EndsWith("_System-Check.xml")));

            return null;
        }

        /// <summary>
        /// Used for responses that carry both the scan entry and its data. The entry supplies the
        /// QueryReading, and the work is then handed to GetReading on the same message. The scan
        /// entry must be present, because getQueryReading reads its fields directly.
        /// </summary>
        public Reading GetQueryReadingWithReading(IMessage message, Device device, Image[] downloadedImages)
        {
            var response16 = getMessageAsResponse(message);

            var queryReading = getQueryReading(response16.resultScanEntry, device);

            return GetReading(message, queryReading, downloadedImages);
        }

        /// <summary>
        /// Returns the prompt text of every data entry prompt that is both of Text type and
        /// enabled. Image and numeric prompts, and disabled ones, are skipped.
        /// </summary>
        public string[] GetDataEntryPromts(IMessage message)
        {
            var response16 = getMessageAsResponse(message);

            if (response16.dataEntryPrompts == null)
                throw new Exception("No version 1.6 data entry prompts in response");

            return response16.dataEntryPrompts.Where((dep) => { return dep.type == DataEntryType.Text && dep.enabled; }).Select((dep) => { return dep.prompt; }).ToArray();
        }

        /// <summary>
        /// Unlike the other extractors this does not throw when the spectrometer info part is
        /// missing. It returns a default SpectrometerInfo instead; it still throws when the item is
        /// not a Response.
        /// </summary>
        public Universal.SpectrometerInfo GetSpectrometerInfo(IMessage message)
        {
            var spectrometerInfo16 = getMessageAsResponse(message)?.spectrometerInfo;
            Universal.SpectrometerInfo spectrometerInfo = new Universal.SpectrometerInfo();

            int n;
            // A missing detector or pixel count falls back to an empty string, which fails to
            // parse, so NumberOfPixels keeps its default. Only a valid integer such as "2048" is
            // copied.
            if (int.TryParse(spectrometerInfo16?.detector?.pixels ?? string.Empty, out n))
                spectrometerInfo.NumberOfPixels = n;

            return spectrometerInfo;
        }
        
        /// <summary>
        /// Assembles a Reading from the parts of a scan. Device data goes into the data collection,
        /// text and numeric header entries into the user collection, and each composition component
        /// becomes a result. The additional data collection is created but left empty. Entries that
        /// are not part of a series use index -1, while alloy matches, calibration orders and the
        /// spectrum pass their position.
        /// </summary>
        internal Reading getReadingFromResultScanData(QueryReading queryReading, Image[] images, Header header, Results results, SingleAxisData singleAxisData, int readingNumber, string userName, bool isSystemCheck)
        {
            if (queryReading == null)
                throw new ArgumentNullException("QueryReading must not be null");

            if (header == null)
                throw new ArgumentNullException("Header must not be null");

            if (results == null)
                throw new ArgumentNullException("Results must not be null");

            // Precedence is system check first, then average, then a plain device reading, so an
            // averaged system-check scan is still typed DEVICE_SYSTEM_CHECK.
            var readingType = (isSystemCheck) ? Reading.ReadingType.DEVICE_SYSTEM_CHECK : (header.isAverage) ? Reading.ReadingType.DEVICE_AVERAGE : Reading.ReadingType.DEVICE_READING;

            V16.Result.Environment environment = header?.environment;
            DataEntryResponse1[] dataEntries = header?.dataEntry;
            Laser laser = header?.laser;
            Spectrometer spectrometer = header?.spectrometer;
            AlloyMatch[] alloyMatches = results?.alloyMatches;
            // Only the components of the first composition are used; a missing or empty
            // composition list leaves the reading with no results.
            Component[] components = results?.composition?.Any() == true ? results?.composition[0].component : null;

            DataCollection<DataEntry, DataEntryId> dataDataCollection = new DataCollection<DataEntry, DataEntryId>();
            DataCollection<AdditionalDataEntry, AdditionalDataEntryId> additionalDataCollection = new DataCollection<AdditionalDataEntry, AdditionalDataEntryId>();
            DataCollection<UserDataEntry<string>, string> userDataCollection = new DataCollection<UserDataEntry<string>, string>();

            if (queryReading?.User != null)
                dataDataCollection.Add(new DataEntry(DataEntryId.USER_LOGIN, queryReading.User, -1));

            if (userName != null)
                dataDataCollection.Add(new DataEntry(DataEntryId.KATANA_SCAN_NAME, userName, -1));

            if(queryReading?.XmlFileName != null)
                dataDataCollection.Add(new DataEntry(DataEntryId.KATANA_XML_FILE_NAME, queryReading.XmlFileName, -1));

            if(results?.selectedMatrix != null)
                dataDataCollection.Add(new DataEntry(DataEntryId.KATANA_SELECTED_MATRIX, results.selectedMatrix, -1));

            // The unit entry is always added as percent, matching the unit given to every element
            // result and range below.
            dataDataCollection.Add(new DataEntry(DataEntryId.UNIT, Unit.PERCENT, -1));

            if (alloyMatches != null)
            {
                // At most nine alloy matches are kept. For example, with 12 matches
                // NUMBER_OF_MATCHES is 9 and matches 0 to 8 are added with their index.
                int alloysMax = Math.Min(9, alloyMatches.Length);
                dataDataCollection.Add(new DataEntry(DataEntryId.NUMBER_OF_MATCHES, alloysMax, -1));

                for (int i = 0; i < alloysMax; i++)
                    dataDataCollection.AddArray(getAlloyMatch(alloyMatches[i], i));
            }

            if (environment != null)
            {
                dataDataCollection.Add(new DataEntry(DataEntryId.KATANA_ENVIRONMENT_SPECTROMETER_TEMPERATURE, environment.spectrometerTemperature, -1));

                // The internal temperature is optional in the 1.6 data, so its Specified flag
                // decides whether it is recorded; the other environment values are always added.
                if(environment.spectrometerInternalTemperatureSpecified)
                    dataDataCollection.Add(new DataEntry(DataEntryId.KATANA_ENVIRONMENT_SPECTROMETER_INTERNAL_TEMPERATURE, environment.spectrometerInternalTemperature, -1));

                dataDataCollection.Add(new DataEntry(DataEntryId.KATANA_ENVIRONMENT_UPWARD_TEMPERATURE, environment.upwardTemperature, -1));
                dataDataCollection.Add(new DataEntry(DataEntryId.KATANA_ENVIRONMENT_AMBIENT_LASER_CENTER_TEMPERATURE, environment.ambientLaserCenterTemperature, -1));
                dataDataCollection.Add(new DataEntry(DataEntryId.KATANA_ENVIRONMENT_AMBIENT_LASER_EDGE_TEMPERATURE, environment.ambientLaserEdgeTemperature, -1));
                dataDataCollection.Add(new DataEntry(DataEntryId.KATANA_ENVIRONMENT_TEC_TEMPERATURE, environment.tecTemperature, -1));
                dataDataCollection.Add(new DataEntry(DataEntryId.KATANA_ENVIRONMENT_TEC_CURRENT, environment.tecCurrent, -1));
            }

            if (laser != null)
            {
                dataDataCollection.Add(new DataEntry(DataEntryId.KATANA_LASER_PUMP_PULSE_DURATION, laser.pumpPulseDuration, -1));
                dataDataCollection.Add(new DataEntry(DataEntryId.KATANA_LASER_PULSE_FREQUENCY, laser.pulseFrequency, -1));
                dataDataCollection.Add(new DataEntry(DataEntryId.KATANA_LASER_CURRENT, laser.current, -1));

                // Drill-down is optional and only added when its Specified flag is set, after
                // mapping it to the Universal DrillDown value.
                if (laser.drillDownSpecified)
                    dataDataCollection.Add(new DataEntry(DataEntryId.KATANA_LASER_DRILLDOWN, getDrillDown(laser.drillDown), -1));
            }

            if (spectrometer != null)
            {
                dataDataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SERIAL, spectrometer.serial, -1));

                if (spectrometer.detector != null)
                {
                    dataDataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_DETECTOR_PIXELS, spectrometer.detector.pixels, -1));
                    dataDataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_DETECTOR_TYPE, spectrometer.detector.type, -1));
                }

                if (spectrometer.settings != null)
                {
                    // The ADC bits and average count use int.Parse and throw on missing or
                    // non-numeric text. The integration delay is parsed with the invariant
                    // culture, so "0.5" reads the same on any machine locale.
                    dataDataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_ADC_BITS, int.Parse(spectrometer.settings.adcBits), -1));
                    dataDataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_INTEGRATION_DELAY, float.Parse(spectrometer.settings.integrationDelay, CultureInfo.InvariantCulture), -1));
                    dataDataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_INTEGRATION_TIME, spectrometer.settings.integrationTime, -1));
                    dataDataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_NUM_AVERAGES, int.Parse(spectrometer.settings.numAverages), -1));
                    dataDataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_PRESCAN_ENABLED, spectrometer.settings.prescanEnabled, -1));
                    dataDataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_SATURATION_DETECTION_ENABLED, spectrometer.settings.saturationDetectionEnabled, -1));

                    PixelRange pixelRange = spectrometer.settings.range;
                    if (pixelRange != null)
                    {
                        int min, max;
                        // Each range bound is added only when it parses, so one bad bound does not
                        // drop the other.
                        if (int.TryParse(pixelRange.min, out min))
                            dataDataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_RANGE_MIN, min, -1));
                        if (int.TryParse(pixelRange.max, out max))
                            dataDataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_RANGE_MAX, max, -1));
                    }

                    var darkCorrection = spectrometer.settings.darkCorrection;

                    // The dark correction percent is only recorded when correction is switched on
                    // and the percent parses as an int.
                    if (darkCorrection != null && darkCorrection.Value)
                    {
                        int percent;
                        if (int.TryParse(darkCorrection.percent, out percent))
                            dataDataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_DARK_CORRECTION_PERCENT, percent, -1));
                    }

                    var smoothing = spectrometer.settings.smoothing;

                    if (smoothing != null)
                    {
                        if (smoothing.type != null)
                            dataDataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_SMOOTHING_TYPE, smoothing.type, -1));

                        int pixels;
                        if (int.TryParse(smoothing.pixels, out pixels))
                            dataDataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_SMOOTHING_PIXELS, pixels, -1));
                    }
                }

                var wavelengthCalibration = spectrometer.wavelengthCalibration;
                if (wavelengthCalibration != null)
                {
                    // The number of orders is stored first, then each coefficient narrowed to
                    // float with its position as the index. Three coefficients give ORDERS 3 and
                    // ORDER entries at indexes 0, 1 and 2.
                    if (wavelengthCalibration.coefficients?.Any() == true)
                    {
                        dataDataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_WAVELENGTH_CALIBRATION_ORDERS, wavelengthCalibration.coefficients.Length, -1));
                        wavelengthCalibration.coefficients.For((coefficient, i) =>
                        {
                            dataDataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_WAVELENGTH_CALIBRATION_ORDER, (float)coefficient.Value, i));
                        });
                    }

                    if(wavelengthCalibration.correlationSpecified)
                        dataDataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_WAVELENGTH_CALIBRATION_CORRELATION, wavelengthCalibration.correlation, -1));

                    if (wavelengthCalibration.stdDevSpecified)
                        dataDataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_WAVELENGTH_CALIBRATION_STD_DEV, wavelengthCalibration.stdDev, -1));
                }
            }

            if (singleAxisData != null)
            {
                // Any failure while building or serializing the spectrum is swallowed, so missing
                // or malformed pixel data only leaves out the KATANA_SPECTRA entry and the rest of
                // the reading is still built.
                try
                {
                    var spectrum = singleAxisData.pixel.Select(pix => { return new Spectrum.Point(pix.wave, pix.orig, pix.dark, pix.corr); }).ToArray();
                    dataDataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTRA, new Spectrum(spectrum).Serialize(), 0));
                }
                catch (Exception) { }
            }

            // Only text and numeric header entries become user data, each keyed by its prompt;
            // image entries are handled through the downloaded images instead.
            if (dataEntries != null)
                userDataCollection.AddArray(dataEntries.Where((entry) => { return entry.type == DataEntryType.Text || entry.type == DataEntryType.Numeric; }).Select((entry) => { return getUserDataEntry(entry); }).ToArray());

            // Only the first downloaded image is stored, even when several are passed in.
            if (images != null && images.Any())
                dataDataCollection.Add(images.Select((image) => { return new DataEntry(DataEntryId.CAMERA_IMAGE, image, -1); }).FirstOrDefault());

            // Starts as an empty array, so a reading with no components has zero results rather
            // than null.
            Reading.Result[] readingResults = new Reading.Result[] { };
            if (components != null)
            {
                var allResults = components.Select((component) => { return getResult(component); }).ToArray();
                readingResults = allResults;
            }

            // Every reading built here gets no flags and DEVICE as its source. Timestamp, device
            // type and serial number come from the QueryReading, not from the scan data.
            return new Reading(readingNumber, queryReading.TimeStamp, queryReading.DeviceType, queryReading.SerialNumber, readingType, Reading.ReadingFlags.NONE, ReadingSource.DEVICE, dataDataCollection, userDataCollection, additionalDataCollection, readingResults);
        }

        /// <summary>
        /// Shared entry point for all extractors. The as cast gives null for a null message, a null
        /// item or a non-Response item, and each of these cases throws here.
        /// </summary>
        private Response getMessageAsResponse(IMessage message)
        {
            Response response16 = message?.Item as Response;

            if (response16 == null)
                throw new Exception("Could not get the message item as version 1.6 response.");

            return response16;
        }

        /// <summary>
        /// Maps the 1.6 drill-down levels to the Universal ones by name; any value not listed
        /// becomes DEFAULT.
        /// </summary>
        private DrillDown getDrillDown(LaserDrillDown drillDown)
        {
            switch(drillDown)
            {
                case LaserDrillDown.Light:
                    return DrillDown.LIGHT;
                case LaserDrillDown.Medium:
                    return DrillDown.MEDIUM;
                case LaserDrillDown.Heavy:
                    return DrillDown.HEAVY;
                case LaserDrillDown.None:
                    return DrillDown.NONE;
                default:
                    return DrillDown.DEFAULT;
            }
        }

        /// <summary>
        /// Scan id and file index arrive as text and are parsed with int.Parse, so non-numeric
        /// values throw. The serial number and device type come from the Device argument.
        /// </summary>
        private QueryReading getQueryReading(ResultScanEntry resultScanEntry, Device device)
        {
            return new QueryReading(int.Parse(resultScanEntry.id), device.SerialNumber, device.DeviceType, resultScanEntry.scanTime, resultScanEntry.user, resultScanEntry.filename, int.Parse(resultScanEntry.fileIndex), resultScanEntry.archived);
        }

        /// <summary>
        /// Builds the indexed entries for one alloy match. A match with no alloy yields an empty
        /// array. Matrix and naming standard entries are only added when they are non-empty. The
        /// same index ties all entries of one match together.
        /// </summary>
        private DataEntry[] getAlloyMatch(AlloyMatch alloyMatch, int index)
        {
            List<DataEntry> dataEntries = new List<DataEntry>();
            Alloy alloy = alloyMatch.alloy;

            if (alloy != null)
            {
                dataEntries.Add(new DataEntry(DataEntryId.MATCH_NAMES, getAlloyName(alloy), index));
                dataEntries.Add(new DataEntry(DataEntryId.MATCH_QUALITIES, alloyMatch.matchQuality, index));

                if(!string.IsNullOrEmpty(alloy.matrix))
                    dataEntries.Add(new DataEntry(DataEntryId.KATANA_MATCH_MATRICES, alloy.matrix, index));

                if(!string.IsNullOrEmpty(alloy.namingStandard))
                    dataEntries.Add(new DataEntry(DataEntryId.KATANA_MATCH_NAMING_STANDARDS, alloy.namingStandard, index));
            }

            // Grade rules are only serialized when the alloy has at least one, and each rule
            // becomes one element range in a SimpleMaterial that carries the alloy's name.
            if (alloy?.Items != null && alloy.Items.Any())
            {
                SimpleMaterial material = new SimpleMaterial(getAlloyName(alloy), alloy.Items.Select((item) => { return getElementSpecification(item as SingleRule); }).ToList());
                dataEntries.Add(new DataEntry(DataEntryId.MATCH_SPECIFICATIONS, material.Serialize(), index));
            }

            return dataEntries.ToArray();
        }
        
        /// <summary>
        /// Walks the parallel ItemsElementName and Items arrays, where each name says whether the
        /// value at the same position is a minimum or a maximum. The minimum defaults to 0 and the
        /// maximum stays null when absent. For example, names [minimum, maximum] with values [1.5,
        /// 3.0] give 1.5 to 3.0, while [maximum] with [0.05] gives 0 to 0.05; a repeated kind keeps
        /// the later value.
        /// </summary>
        private static IElementRangeSpecification getElementSpecification(SingleRule rule)
        {
            float min = 0;
            float? max = null;
            for (var i = 0; i < rule.ItemsElementName.Length; i++)
            {
                if (rule.ItemsElementName[i] == ItemsChoiceType.minimum)
                    min = rule.Items[i];
                else if (rule.ItemsElementName[i] == ItemsChoiceType.maximum)
                    max = rule.Items[i];
            }

            return new SimpleElementRangeSpecification(new Element(rule.element.ToString()), min, max, Unit.PERCENT);
        }

        /// <summary>
        /// Prefers the display name and falls back to the internal name only when the display name
        /// is null or empty.
        /// </summary>
        private string getAlloyName(Alloy alloy)
        {
            if (!string.IsNullOrEmpty(alloy.displayName))
                return alloy.displayName;

            return alloy.name;
        }

        /// <summary>
        /// Turns one composition component into a min/max result for its element, with center,
        /// minimum and maximum in percent. The non-detect flag, wavelength window and intensity are
        /// always attached as extra data.
        /// </summary>
        private Reading.Result.MinMax getResult(Component component)
        {
            DataCollection<DataEntry, DataEntryId> dataCollection = new DataCollection<DataEntry, DataEntryId>
            {
                new DataEntry(DataEntryId.KATANA_NON_DETECT, component.nonDetect, -1),
                new DataEntry(DataEntryId.KATANA_START_WAVELENGTH, component.startWavelength, -1),
                new DataEntry(DataEntryId.KATANA_STOP_WAVELENGTH, component.stopWavelength, -1),
                new DataEntry(DataEntryId.KATANA_INTENSITY, component.intensity, -1)
            };

            var ratio = component?.ratio;
            if(ratio != null)
            {
                dataCollection.Add(new DataEntry(DataEntryId.KATANA_RATIO, ratio.Value, -1));

                // A ratio error of exactly zero is left out; any other value is recorded next to
                // the ratio.
                if (component.ratio.error != 0.0f)
                    dataCollection.Add(new DataEntry(DataEntryId.KATANA_RATIO_ERROR, ratio.error, -1));
            }

            return new Reading.Result.MinMax(component.element.ToString(), component.center, component.minimum, component.maximum, Unit.PERCENT, dataCollection);
        }

        /// <summary>
        /// Uses the entry's prompt as the key and its value as the text.
        /// </summary>
        private UserDataEntry<string> getUserDataEntry(DataEntryResponse1 dataEntryResponse)
        {
            return new UserDataEntry<string>(dataEntryResponse.prompt, dataEntryResponse.Value, false);
        }
    }
}
