/*
 * Turns version 1.7 device messages into the program's device-neutral objects: message kind,
 * response kind, error codes, device settings, scan lists, readings, data entry prompts and
 * spectrometer info. Each public method first unwraps the message through getMessageAsResponse,
 * which throws unless the item is a Net.Response, and then reads only the part of the response it
 * needs. GetResponseType says which part is present and so which getter to call next. For a full
 * reading, the caller gets the scan list (GetQueryReadings) and the image names
 * (GetReadingImagesToDownload), downloads the images, and then calls GetReading or
 * GetQueryReadingWithReading. getReadingFromResultScanData does most of the work, copying header,
 * result and spectrum fields into keyed DataEntry collections. The class holds no state, so its
 * methods can be called in any order.
 */
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Elemental.Katana.Helpers;
using Lanrilio.Elemental.Katana.Universal;
using Lanrilio.Extentions;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using Net = Lanrilio.Elemental.Katana.V17.Socket;
using Types = Lanrilio.Elemental.Katana.V17.Types;
using Result = Lanrilio.Elemental.Katana.V17.Result;

namespace Lanrilio.Elemental.Katana
{
    public class ResponseHelper17 : IResponse
    {
        #region Public Constructors

        public ResponseHelper17()
        {
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Compares the exact runtime type of the message item, so a subclass of Command, Response
        /// or Status falls through to Unsupported.
        /// </summary>
        public MessageType GetMessageType(IMessage message)
        {
            Type messageType = message?.Item?.GetType();
            if (messageType.Equals(typeof(Net.Command)))
            {
                return MessageType.Command;
            }
            else if (messageType.Equals(typeof(Net.Response)))
            {
                return MessageType.Response;
            }
            else if (messageType.Equals(typeof(Net.Status)))
            {
                return MessageType.Status;
            }
            else
            {
                return MessageType.Unsupported;
            }
        }

        /// <summary>
        /// The checks run in priority order and the first match wins. A response with
        /// errorSpecified is an Error even if it also carries settings. Scan data with a
        /// resultScanEntry becomes QueryReadingAndReading, and without one it becomes Reading. A
        /// resultScanList is checked before scan data, so a response holding both is reported as
        /// QueryReading.
        /// </summary>
        public ResponseType GetResponseType(IMessage message)
        {
            Net.Response response = getMessageAsResponse(message);
            if (response.errorSpecified)
                return ResponseType.Error;
            else if (response.settings != null)
                return ResponseType.Settings;
            else if (response.dataEntryPrompts != null)
                return ResponseType.DataEntryPrompts;
            else if (response.resultScanList != null)
                return ResponseType.QueryReading;
            else if (response.resultScanData != null && response.resultScanEntry == null)
                return ResponseType.Reading;
            else if (response.resultScanData != null && response.resultScanEntry != null)
                return ResponseType.QueryReadingAndReading;
            else if (response.spectrometerInfo != null)
                return ResponseType.SpectrometerInfo;
            else
                return ResponseType.Empty;
        }

        /// <summary>
        /// The text comes from the enum name of response.error and is set even when no error is
        /// specified. Only the returned flag tells whether the text means anything.
        /// </summary>
        [Obsolete("Please switch to enum version.")]
        public bool IsError(IMessage message, out string errorMesage)
        {
            Net.Response response = getMessageAsResponse(message);
            errorMesage = response.error.ToString();
            return response.errorSpecified;
        }

        /// <summary>
        /// Maps each wire-level error code onto the universal Error enum of the same name. Returns
        /// false with Error.None when the response has no error. Any code without a case here
        /// becomes Error.Unsupported and still returns true, so callers can tell an unknown error
        /// from no error.
        /// </summary>
        public bool IsError(IMessage message, out Universal.Error error)
        {
            Net.Response response = getMessageAsResponse(message);

            if (!response.errorSpecified)
            {
                error = Universal.Error.None;
                return false;
            }
            else
            {
                switch (response.error)
                {
                    case Net.ErrorResponse.InvalidPassword:
                        error = Universal.Error.InvalidPassword;
                        break;

                    case Net.ErrorResponse.InsufficientPermissions:
                        error = Universal.Error.InsufficientPermissions;
                        break;

                    case Net.ErrorResponse.NoSuchResult:
                        error = Universal.Error.NoSuchResult;
                        break;

                    case Net.ErrorResponse.ErrorFetchingResult:
                        error = Universal.Error.ErrorFetchingResult;
                        break;

                    case Net.ErrorResponse.NoSuchMatrix:
                        error = Universal.Error.NoSuchMatrix;
                        break;

                    case Net.ErrorResponse.NoSuchStandard:
                        error = Universal.Error.NoSuchStandard;
                        break;

                    case Net.ErrorResponse.UnabletoCalibrateMatrix:
                        error = Universal.Error.UnabletoCalibrateMatrix;
                        break;

                    case Net.ErrorResponse.UnknownCommand:
                        error = Universal.Error.UnknownCommand;
                        break;

                    case Net.ErrorResponse.AlreadyStarted:
                        error = Universal.Error.AlreadyStarted;
                        break;

                    case Net.ErrorResponse.UnabletoTakeScan:
                        error = Universal.Error.UnabletoTakeScan;
                        break;

                    case Net.ErrorResponse.LaserError:
                        error = Universal.Error.LaserError;
                        break;

                    case Net.ErrorResponse.WirelessConfigurationError:
                        error = Universal.Error.WirelessConfigurationError;
                        break;

                    case Net.ErrorResponse.NoSuchCalFactorGroup:
                        error = Universal.Error.NoSuchCalFactorGroup;
                        break;

                    case Net.ErrorResponse.NoSuchDataEntryPrompt:
                        error = Universal.Error.NoSuchDataEntryPrompt;
                        break;

                    case Net.ErrorResponse.CanNotDeleteDataEntryPrompt:
                        error = Universal.Error.CanNotDeleteDataEntryPrompt;
                        break;

                    case Net.ErrorResponse.InvalidDataEntryResponse:
                        error = Universal.Error.InvalidDataEntryResponse;
                        break;

                    case Net.ErrorResponse.SystemCommandFailed:
                        error = Universal.Error.SystemCommandFailed;
                        break;

                    case Net.ErrorResponse.UnabletoComputeAverage:
                        error = Universal.Error.UnabletoComputeAverage;
                        break;

                    case Net.ErrorResponse.UnabletoCancelScan:
                        error = Universal.Error.UnabletoCancelScan;
                        break;

                    default:
                        error = Universal.Error.Unsupported;
                        break;
                }

                return true;
            }
        }

        /// <summary>
        /// Drops the flag from IsError and returns only the mapped error, which is Error.None for a
        /// response without an error.
        /// </summary>
        public Universal.Error GetError(IMessage message)
        {
            Universal.Error error;
            this.IsError(message, out error);
            return error;
        }

        [Obsolete("Please swith to GetDevice(IMessage message) which returns a Universal.Settings object.")]
        public void GetSettings(IMessage message, out string serialNumber)
        {
            Net.Response response = getMessageAsResponse(message);
            if (response.settings == null)
                throw new Exception("No version 1.7 settings in response");

            serialNumber = response.settings.serialNumber.Value;
        }

        /// <summary>
        /// Builds a Device from the settings block and throws when the block is absent. The serial
        /// number is read without a null check, so it must be present, while every other setting is
        /// optional and becomes null when missing.
        /// </summary>
        public Device GetDevice(IMessage message)
        {
            Net.Response response = getMessageAsResponse(message);
            Net.Settings settings = response?.settings;

            if (settings == null)
                throw new Exception("No version 1.7 settings in response");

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

            // The baseline removal method is set only when the device reports one. Values this
            // switch does not know become NOT_SPECIFIED, and an absent value leaves the Device
            // default untouched.
            if (settings.baselineRemovalMethod?.Value != null)
            {
                switch (settings.baselineRemovalMethod.Value)
                {
                    case Lanrilio.Elemental.Katana.V17.Types.BaselineRemovalMethod.EWMA:
                        device.BaselineRemovalMethod = BaselineRemovalMethod.EWMA;
                        break;

                    case Lanrilio.Elemental.Katana.V17.Types.BaselineRemovalMethod.ModelFreeMinimum:
                        device.BaselineRemovalMethod = BaselineRemovalMethod.MODEL_FREE_MINIMUM;
                        break;

                    default:
                        device.BaselineRemovalMethod = BaselineRemovalMethod.NOT_SPECIFIED;
                        break;
                }
            }

            // The device sends numAverages as text. Text that does not parse, such as an empty
            // string, leaves NumberOfAverages at its default and does not throw.
            if ((settings.numAverages?.Value != null) && int.TryParse(settings.numAverages.Value, out int numAverages))
            {
                device.NumberOfAverages = numAverages;
            }

            return device;
        }

        /// <summary>
        /// Converts each scan list entry into a QueryReading, taking serial number and device type
        /// from the given device, since the entries do not carry them. A missing list throws.
        /// </summary>
        public QueryReading[] GetQueryReadings(IMessage message, Device device)
        {
            Net.Response response = getMessageAsResponse(message);
            if (response.resultScanList == null)
                throw new Exception("No version 1.7 settings in response");

            return response.resultScanList.Select(resultScanEntry => getQueryReading(resultScanEntry, device)).ToArray();
        }

        /// <summary>
        /// Returns the values of the header data entries whose type is Image. These are the image
        /// names the caller must download before calling GetReading. If the scan data has no header
        /// or no data entries, the result is null rather than an empty array.
        /// </summary>
        public string[] GetReadingImagesToDownload(IMessage message)
        {
            Net.Response response = getMessageAsResponse(message);
            if (response.resultScanData == null)
                throw new Exception("No version 1.7 result in response");

            return response?.resultScanData?.header?.dataEntry?.Where(entry => entry.type == Types.DataEntryType.Image).Select(entry => entry.Value).ToArray();
        }

        /// <summary>
        /// Returns null when the query reading, header or results are missing, and throws only when
        /// the scan data itself is absent.
        /// </summary>
        public Lanrilio.Elemental.Generalized.Reading GetReading(IMessage message, QueryReading queryReading, Image[] downloadedImages)
        {
            Net.Response response = getMessageAsResponse(message);

            if (response?.resultScanData == null)
                throw new Exception("No version 1.7 result in response");

            Result.Header resultHeader = response.resultScanData.header;
            Result.Results results = response.resultScanData.results;
            Result.SingleAxisData singleAxisData = response.resultScanData.singleAxisData;

            if (queryReading != null && resultHeader != null && results != null)
            {
                // A system check is recognised only by this file-name suffix, and the match is
                // case-sensitive. It takes precedence over the average flag when the reading type
                // is chosen.
                bool isSystemCheckResult = queryReading.XmlFileName.EndsWith("_System-Check.xml");
                // The scan id is parsed with Int32.Parse, so a non-numeric id throws a
                // FormatException. The scan name is passed on as the user name argument.
                return getReadingFromResultScanData(queryReading, downloadedImages, resultHeader, results, singleAxisData, Int32.Parse(response.resultScanData.id), response.resultScanData.name, isSystemCheckResult);
            }

            return null;
        }

        /// <summary>
        /// For QueryReadingAndReading responses. Builds the QueryReading from the entry inside the
        /// same message and then lets GetReading unwrap the message a second time.
        /// </summary>
        public Lanrilio.Elemental.Generalized.Reading GetQueryReadingWithReading(IMessage message, Device device, Image[] downloadedImages)
        {
            Net.Response response = getMessageAsResponse(message);
            QueryReading queryReading = getQueryReading(response.resultScanEntry, device);
            return GetReading(message, queryReading, downloadedImages);
        }

        /// <summary>
        /// Only enabled prompts of type Text are returned. Disabled prompts and those of other
        /// types, such as Image or Numeric, are left out.
        /// </summary>
        public string[] GetDataEntryPromts(IMessage message)
        {
            Net.Response response = getMessageAsResponse(message);

            if (response.dataEntryPrompts == null)
                throw new Exception("No version 1.7 data entry prompts in response");

            return response.dataEntryPrompts.Where(dep => dep.type == Types.DataEntryType.Text && dep.enabled).Select(dep => dep.prompt).ToArray();
        }

        /// <summary>
        /// Never throws over missing spectrometer info. With no info or detector, the pixel text
        /// becomes empty, TryParse fails, and NumberOfPixels keeps its default. A message that is
        /// not a Response still throws inside getMessageAsResponse.
        /// </summary>
        public Universal.SpectrometerInfo GetSpectrometerInfo(IMessage message)
        {
            Net.SpectrometerInfo spectrometerInfo = getMessageAsResponse(message)?.spectrometerInfo;
            var result = new Universal.SpectrometerInfo();
            string numberOfPixels = spectrometerInfo?.detector?.pixels ?? string.Empty;
            if (int.TryParse(numberOfPixels, out var pixels))
            {
                result.NumberOfPixels = pixels;
            }
            return result;
        }

        /// <summary>
        /// Builds the device-neutral Reading. Fixed fields go into data, keyed by DataEntryId, and
        /// indexed entries handle repeated values. Typed prompt answers go into userData, and one
        /// Result per composition component is created. additionalData is created empty and stays
        /// empty. Header and results must not be null, while every block inside them is optional
        /// and simply skipped when missing.
        /// </summary>
        internal Lanrilio.Elemental.Generalized.Reading getReadingFromResultScanData(QueryReading queryReading, Image[] images, Result.Header header, Result.Results results, Result.SingleAxisData singleAxisData, int readingNumber, string userName, bool isSystemCheck)
        {
            if (queryReading == null)
                throw new ArgumentNullException("QueryReading must not be null");
            if (header == null)
                throw new ArgumentNullException("Header must not be null");
            if (results == null)
                throw new ArgumentNullException("Results must not be null");

            Reading.ReadingType readingType;

            // Precedence: system check first, then average, then a plain reading. An average run
            // that was a system check is still typed as DEVICE_SYSTEM_CHECK.
            if (isSystemCheck)
                readingType = Reading.ReadingType.DEVICE_SYSTEM_CHECK;
            else if (header.isAverage)
                readingType = Reading.ReadingType.DEVICE_AVERAGE;
            else
                readingType = Reading.ReadingType.DEVICE_READING;

            Result.Environment environment = header?.environment;
            Result.DataEntryResponse1[] enteredData = header?.dataEntry;
            Result.Laser laser = header?.laser;
            Result.Spectrometer spectrometer = header?.spectrometer;

            Result.AlloyMatch[] alloyMatches = results?.alloyMatches;
            // Only the first composition set is used, and any further sets in results.composition
            // are ignored. An empty or missing list gives null, which leads to an empty results
            // array below.
            Result.Component[] composition = (results?.composition != null && results?.composition.Any() == true) ? results?.composition[0]?.component : null;


            DataCollection<DataEntry, DataEntryId> data = new DataCollection<DataEntry, DataEntryId>();
            DataCollection<AdditionalDataEntry, AdditionalDataEntryId> additionalData = new DataCollection<AdditionalDataEntry, AdditionalDataEntryId>();

            if (queryReading?.User != null) data.Add(new DataEntry(DataEntryId.USER_LOGIN, queryReading.User));
            if (userName != null) data.Add(new DataEntry(DataEntryId.KATANA_SCAN_NAME, userName));
            if (queryReading?.XmlFileName != null) data.Add(new DataEntry(DataEntryId.KATANA_XML_FILE_NAME, queryReading.XmlFileName));
            if (results?.selectedMatrix != null) data.Add(new DataEntry(DataEntryId.KATANA_SELECTED_MATRIX, results.selectedMatrix));

            // The unit is always percent, matching the Unit.PERCENT used for element
            // specifications and component results.
            data.Add(new DataEntry(DataEntryId.UNIT, Unit.PERCENT));

            if (alloyMatches != null)
            {
                // At most nine matches are kept. For example, 12 matches give NUMBER_OF_MATCHES 9
                // and entries for indices 0 through 8, while 4 matches give 4 and indices 0
                // through 3.
                int alloyMatchesCount = Math.Min(9, alloyMatches.Length);
                data.Add(new DataEntry(DataEntryId.NUMBER_OF_MATCHES, alloyMatchesCount));

                for (int i = 0; i < alloyMatchesCount; i++)
                {
                    // Each match adds its entries under its own index, so names, qualities,
                    // matrices and specifications for the same match line up across the indexed
                    // keys.
                    data.AddArray(getAlloyMatch(alloyMatches[i], i));
                }
            }

            if (environment != null)
            {
               data.Add(new DataEntry(DataEntryId.KATANA_ENVIRONMENT_SPECTROMETER_TEMPERATURE, environment.spectrometerTemperature));
                // The internal temperature is optional in the scan file and is added only when its
                // Specified flag is set. The other environment values are always added once the
                // environment block exists.
                if (environment.spectrometerInternalTemperatureSpecified)
                    data.Add(new DataEntry(DataEntryId.KATANA_ENVIRONMENT_SPECTROMETER_INTERNAL_TEMPERATURE, environment.spectrometerInternalTemperature));
                data.Add(new DataEntry(DataEntryId.KATANA_ENVIRONMENT_UPWARD_TEMPERATURE, environment.upwardTemperature));
                data.Add(new DataEntry(DataEntryId.KATANA_ENVIRONMENT_AMBIENT_LASER_CENTER_TEMPERATURE, environment.ambientLaserCenterTemperature));
                data.Add(new DataEntry(DataEntryId.KATANA_ENVIRONMENT_AMBIENT_LASER_EDGE_TEMPERATURE, environment.ambientLaserEdgeTemperature));
                data.Add(new DataEntry(DataEntryId.KATANA_ENVIRONMENT_TEC_TEMPERATURE, environment.tecTemperature));
                data.Add(new DataEntry(DataEntryId.KATANA_ENVIRONMENT_TEC_CURRENT, environment.tecCurrent));
            }

            if (laser != null)
            {
                data.Add(new DataEntry(DataEntryId.KATANA_LASER_PUMP_PULSE_DURATION, laser.pumpPulseDuration));
                data.Add(new DataEntry(DataEntryId.KATANA_LASER_PULSE_FREQUENCY, laser.pulseFrequency));
                data.Add(new DataEntry(DataEntryId.KATANA_LASER_CURRENT, laser.current));
                // Drill-down is optional on the laser block and is stored as the mapped DrillDown
                // value, not the raw wire enum.
                if (laser.drillDownSpecified)
                {
                    data.Add(new DataEntry(DataEntryId.KATANA_LASER_DRILLDOWN, getDrillDown(laser.drillDown)));
                }
            }

            if (spectrometer != null)
            {
                data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SERIAL, spectrometer.serial));
                
                if (spectrometer.detector != null)
                {
                    data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_DETECTOR_PIXELS, spectrometer.detector.pixels));
                    data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_DETECTOR_TYPE, spectrometer.detector.type));
                }

                if (spectrometer.settings != null)
                {
                    // adcBits and numAverages go through Int32.Parse, so missing or non-numeric
                    // text throws and aborts the whole reading. Range, dark correction and
                    // smoothing below use TryParse and are skipped instead.
                    data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_ADC_BITS, Int32.Parse(spectrometer.settings.adcBits)));
                    // Invariant culture makes a value such as "0.5" parse the same way on machines
                    // whose locale uses a comma as the decimal separator.
                    data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_INTEGRATION_DELAY, Single.Parse(spectrometer.settings.integrationDelay, CultureInfo.InvariantCulture)));
                    data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_INTEGRATION_TIME, spectrometer.settings.integrationTime));
                    data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_NUM_AVERAGES, Int32.Parse(spectrometer.settings.numAverages)));
                    data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_PRESCAN_ENABLED, spectrometer.settings.prescanEnabled));
                    data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_SATURATION_DETECTION_ENABLED, spectrometer.settings.saturationDetectionEnabled));

                    Types.PixelRange range = spectrometer.settings.range;
                    if (range != null)
                    {
                        int rangeStart;
                        // Each bound is added on its own, so a range with a valid min and an
                        // unparseable max records only the min.
                        if (int.TryParse(range.min, out rangeStart))
                            data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_RANGE_MIN, rangeStart));
                        int rangeEnd;
                        if (int.TryParse(range.max, out rangeEnd))
                            data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_RANGE_MAX, rangeEnd));
                    }

                    Result.DarkCorrection darkCorrection = spectrometer.settings.darkCorrection;
                    int darkCorrectionPercentage;
                    // The percentage is recorded only when dark correction is switched on and the
                    // percent text parses as an integer.
                    if (darkCorrection != null && darkCorrection.Value && int.TryParse(darkCorrection.percent, out darkCorrectionPercentage))
                    {
                        data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_DARK_CORRECTION_PERCENT, darkCorrectionPercentage));
                    }

                    Result.Smoothing smoothing = spectrometer.settings.smoothing;
                    if (smoothing != null)
                    {
                        if (smoothing.type != null)
                            data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_SMOOTHING_TYPE, smoothing.type));
                        int smoothingPixels;
                        if(int.TryParse(smoothing.pixels, out smoothingPixels))
                            data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_SMOOTHING_PIXELS, smoothingPixels));
                    }
                }

                Result.WavelengthCalibration calibration = spectrometer.wavelengthCalibration;
                if (calibration != null)
                {
                    // Records the number of polynomial orders and then one ORDER entry per
                    // coefficient, indexed by position. For example, three coefficients give
                    // ORDERS 3 and ORDER entries at indices 0, 1 and 2, each cast to float.
                    if (calibration.coefficients?.Any() ?? false)
                    {
                        data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_WAVELENGTH_CALIBRATION_ORDERS, calibration.coefficients.Length));

                        calibration.coefficients.For((coefficient, i) =>
                        {
                            data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_WAVELENGTH_CALIBRATION_ORDER, (float)coefficient.Value, i));
                        });
                    }

                    if (calibration.correlationSpecified)
                        data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_WAVELENGTH_CALIBRATION_CORRELATION, calibration.correlation));

                    if (calibration.stdDevSpecified)
                        data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_WAVELENGTH_CALIBRATION_STD_DEV, calibration.stdDev));
                }
            }

            if (singleAxisData != null)
            {
                // Any exception while building or serialising the spectrum is swallowed, so a
                // malformed pixel list only drops the KATANA_SPECTRA entry and the rest of the
                // reading is still returned.
                try
                {
                    Spectrum.Point[] points = singleAxisData.pixel.Select(pix => new Spectrum.Point(pix.wave, pix.orig, pix.dark, pix.corr)).ToArray();
                    Spectrum spectrum = new Spectrum(points);
                    data.Add(new DataEntry(DataEntryId.KATANA_SPECTRA, spectrum.Serialize(), 0));
                }
                catch (Exception)
                {
                }
            }

            DataCollection<UserDataEntry<string>, string> userData = new DataCollection<UserDataEntry<string>, string>();

            if (enteredData != null)
            {
                // Only Text and Numeric answers become user data. Image entries are handled
                // through GetReadingImagesToDownload and the downloaded images instead.
                userData.AddArray(enteredData.Where(entry => entry.type == Types.DataEntryType.Text || entry.type == Types.DataEntryType.Numeric).Select(entry => getUserDataEntry(entry)).ToArray());
            }

            if (images != null && images.Any())
            {
                // Only the first downloaded image is stored as CAMERA_IMAGE, and the rest of the
                // array is not recorded.
                data.Add(images.Select(image => new DataEntry(DataEntryId.CAMERA_IMAGE, image)).FirstOrDefault());
            }

            // Starts as an empty array so the Reading always gets a non-null result list, even
            // when the scan has no composition.
            Reading.Result[] lanrilioResultss = new Reading.Result[0];

            if (composition != null)
            {
                Reading.Result[] lanrilioCompositionResults = composition.Select(component => getResult(component)).ToArray();
                lanrilioResultss = lanrilioCompositionResults;
            }

            return new Reading(readingNumber, queryReading.TimeStamp, queryReading.DeviceType, queryReading.SerialNumber, readingType, Reading.ReadingFlags.NONE, ReadingSource.DEVICE, data, userData, additionalData, lanrilioResultss);
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// The as-cast yields null both for a null message or item and for an item of another type,
        /// such as Command or Status. Every case becomes the same general Exception.
        /// </summary>
        private Net.Response getMessageAsResponse(IMessage message)
        {
            Net.Response response = (message?.Item as Net.Response);
            if (response == null)
                throw new Exception("Could not get the message item as version 1.7 response.");
            return response;
        }

        /// <summary>
        /// Levels this mapping does not know map to Default rather than throwing.
        /// </summary>
        private DrillDown getDrillDown(Types.DrillDownLevel drillDown)
        {
            switch (drillDown)
            {
                case (Types.DrillDownLevel.Light):
                    return DrillDown.LIGHT;

                case (Types.DrillDownLevel.Medium):
                    return DrillDown.MEDIUM;

                case (Types.DrillDownLevel.Heavy):
                    return DrillDown.HEAVY;

                case (Types.DrillDownLevel.None):
                    return DrillDown.NONE;

                default:
                    return DrillDown.DEFAULT;
            }
        }

        /// <summary>
        /// id and fileIndex are parsed with Int32.Parse and throw on non-numeric text. Serial
        /// number and device type come from the given device, not from the scan entry.
        /// </summary>
        private QueryReading getQueryReading(Net.ResultScanEntry resultScanEntry, Device device)
        {
            return new QueryReading(Int32.Parse(resultScanEntry.id), device.SerialNumber, device.DeviceType, resultScanEntry.scanTime, resultScanEntry.user, resultScanEntry.filename, Int32.Parse(resultScanEntry.fileIndex), resultScanEntry.archived);
        }

        /// <summary>
        /// Returns the entries for one alloy match, all tagged with the match index. When the match
        /// has no alloy, the result is an empty array. Matrix and naming standard are added only
        /// when non-empty.
        /// </summary>
        private DataEntry[] getAlloyMatch(Result.AlloyMatch alloyMatch, int index)
        {
            List<DataEntry> dataEntries = new List<DataEntry>();

            Result.Alloy alloy = alloyMatch.alloy;
            if (alloy != null)
            {
                dataEntries.Add(new DataEntry(DataEntryId.MATCH_NAMES, getAlloyName(alloy), index));
                dataEntries.Add(new DataEntry(DataEntryId.MATCH_QUALITIES, alloyMatch.matchQuality, index));
                if (!String.IsNullOrEmpty(alloy.matrix)) dataEntries.Add(new DataEntry(DataEntryId.KATANA_MATCH_MATRICES, alloy.matrix, index));
                if (!String.IsNullOrEmpty(alloy.namingStandard)) dataEntries.Add(new DataEntry(DataEntryId.KATANA_MATCH_NAMING_STANDARDS, alloy.namingStandard, index));
            }

            if (alloy?.Items != null && alloy.Items.Any())
            {
                // Each alloy item is turned into an element range, and the specification is stored
                // as a serialised SimpleMaterial string under the same index as the match name.
                var alloyMaterial = new SimpleMaterial(getAlloyName(alloy), alloy.Items.Select(item => getElementSpecification(item as Types.SingleRule)).ToList());
                dataEntries.Add(new DataEntry(DataEntryId.MATCH_SPECIFICATIONS, alloyMaterial.Serialize(), index));
            }

            return dataEntries.ToArray();
        }

        private static IElementRangeSpecification getElementSpecification(Types.SingleRule rule)
        {
            // A minimum the rule does not state stays 0, a maximum null. If a rule repeats a bound,
            // the last value in the list wins.
            float min = 0;
            float? max = null;
            // ItemsElementName and Items are parallel arrays: the name at position i says whether
            // Items[i] is a minimum or a maximum. For example, names [minimum, maximum] with items
            // [1.5, 3.0] give min 1.5 and max 3.0. Names that are neither are skipped.
            for (var i = 0; i < rule.ItemsElementName.Length; i++)
            {
                if (rule.ItemsElementName[i] == Types.ItemsChoiceType.minimum)
                {
                    min = rule.Items[i];
                }
                else if (rule.ItemsElementName[i] == Types.ItemsChoiceType.maximum)
                {
                    max = rule.Items[i];
                }
            }

            return new SimpleElementRangeSpecification(new Element(rule.element.ToString()), min, max, Unit.PERCENT);
        }

        /// <summary>
        /// Prefers the display name. When it is null or empty, the plain name is returned as it is,
        /// which may itself be null.
        /// </summary>
        private string getAlloyName(Result.Alloy alloy)
        {
            if (!String.IsNullOrEmpty(alloy.displayName))
                return alloy.displayName;
            else
                return alloy.name;
        }

        /// <summary>
        /// Turns one composition component into a min/max result in percent, keyed by the element
        /// name. Detection and wavelength details travel in the result's own data collection.
        /// </summary>
        private Reading.Result.MinMax getResult(Result.Component component)
        {
            var data = new DataCollection<DataEntry, DataEntryId>();

            data.Add(new DataEntry(DataEntryId.KATANA_NON_DETECT, component.nonDetect));
            data.Add(new DataEntry(DataEntryId.KATANA_START_WAVELENGTH, component.startWavelength));
            data.Add(new DataEntry(DataEntryId.KATANA_STOP_WAVELENGTH, component.stopWavelength));
            data.Add(new DataEntry(DataEntryId.KATANA_INTENSITY, component.intensity));

            var ratio = component?.ratio;
            if (ratio != null)
            {
                data.Add(new DataEntry(DataEntryId.KATANA_RATIO, ratio.Value));
                // A ratio error of exactly 0 is treated as absent and is not recorded, while the
                // ratio value itself is always added once a ratio exists.
                if(component.ratio.error != 0)
                    data.Add(new DataEntry(DataEntryId.KATANA_RATIO_ERROR, ratio.error));
            }

            return new Reading.Result.MinMax(component.element.ToString(), component.center, component.minimum, component.maximum, Unit.PERCENT, data);
        }

        /// <summary>
        /// Uses the prompt text as the key and the entered value as the data.
        /// </summary>
        private UserDataEntry<string> getUserDataEntry(Result.DataEntryResponse1 dataEntryResponse)
        {
            return new UserDataEntry<string>(dataEntryResponse.prompt, dataEntryResponse.Value, false);
        }

        #endregion Private Methods
    }
}
