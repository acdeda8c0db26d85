/*
 * Converts version 1.5.2 device protocol messages into the library's generalized types. It
 * classifies a message and a response, maps protocol errors, reads device settings, and builds
 * query readings and full readings. Every method that reads a response first goes through
 * getMessageAsResponse, which throws unless the message item is a Response. A caller normally
 * checks GetMessageType, then GetResponseType, then calls the matching extractor. For readings,
 * the names from GetReadingImagesToDownload are fetched by the caller, and the resulting images
 * are passed to GetReading, which delegates assembly to getReadingFromResultScanData. The class
 * holds no fields, so calls share no state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Element = Lanrilio.Elemental.Element;
using Lanrilio.Extentions;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Elemental.Katana.V152.Result;
using Lanrilio.Elemental.Katana.V152.Socket;
using Lanrilio.Elemental.Katana.V152.Types;
using Type = System.Type;
using Environment = Lanrilio.Elemental.Katana.V152.Result.Environment;
using WavelengthCalibration = Lanrilio.Elemental.Katana.V152.Result.WavelengthCalibration;

namespace Lanrilio.Elemental.Katana
{
    /// <summary>
    /// Has no fields, so one instance can handle messages in any order without carrying state
    /// between calls.
    /// </summary>
    public class ResponseHelper152 : IResponse
    {
        /// <summary>
        /// Compares the exact runtime type of message.Item with Type.Equals, so a subclass of
        /// Command, Response or Status is reported as Unsupported. A null message or a null item
        /// also gives Unsupported.
        /// </summary>
        public MessageType GetMessageType(IMessage message)
        {
            Type type = message?.Item?.GetType();

            if (type == null)
                return MessageType.Unsupported;

            if (type.Equals(typeof(Command)))
                return MessageType.Command;

            if (type.Equals(typeof(Response)))
                return MessageType.Response;

            if (type.Equals(typeof(Status)))
                return MessageType.Status;

            return MessageType.Unsupported;
        }

        /// <summary>
        /// The checks run in a fixed order and the first match wins. A response that flags an error
        /// and also carries settings reports Error, and settings outrank prompts, scan lists, scan
        /// data and spectrometer info. A message whose item is not a Response throws instead of
        /// returning Empty.
        /// </summary>
        public ResponseType GetResponseType(IMessage message)
        {
            var item = getMessageAsResponse(message);

            if (item.errorSpecified)
                return ResponseType.Error;

            if (item.settings != null)
                return ResponseType.Settings;

            if (item.dataEntryPrompts != null)
                return ResponseType.DataEntryPrompts;

            if (item.resultScanList != null)
                return ResponseType.QueryReading;

            // The presence of resultScanEntry separates a plain reading from a combined one. Scan
            // data alone gives Reading, and scan data plus an entry gives QueryReadingAndReading,
            // which GetQueryReadingWithReading handles.
            if (item.resultScanData != null && item.resultScanEntry == null)
                return ResponseType.Reading;

            if (item.resultScanData != null && item.resultScanEntry != null)
                return ResponseType.QueryReadingAndReading;

            if (item.spectrometerInfo != null)
                return ResponseType.SpectrometerInfo;

            return ResponseType.Empty;
        }

        /// <summary>
        /// The out string is the enum name of item.error. It is assigned even when errorSpecified
        /// is false, in which case it holds the name of whatever value the error field has by
        /// default.
        /// </summary>
        [Obsolete("Please switch to enum version.")]
        public bool IsError(IMessage message, out string errorMesage)
        {
            var item = getMessageAsResponse(message);

            errorMesage = item.error.ToString();

            return item.errorSpecified;
        }

        /// <summary>
        /// Maps each listed protocol error to the Universal.Error of the same name. Any other value
        /// becomes Unsupported. When no error is flagged, it returns false and sets error to None,
        /// so the out value is always assigned.
        /// </summary>
        public bool IsError(IMessage message, out Universal.Error error)
        {
            var item = getMessageAsResponse(message);

            if (!item.errorSpecified)
            {
                error = Universal.Error.None;

                return false;
            }

            switch (item.error)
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
                default:
                    error = Universal.Error.Unsupported;
                    break;
            }

            return true;
        }

        /// <summary>
        /// Ignores the bool result because None already signals that the response carries no error.
        /// </summary>
        public Universal.Error GetError(IMessage message)
        {
            this.IsError(message, out Universal.Error error);

            return error;
        }

        [Obsolete("Please swith to GetDevice(IMessage message) which returns a Universal.Settings object.")]
        public void GetSettings(IMessage message, out string serialNumber)
        {
            var item = getMessageAsResponse(message);

            if (item.settings == null)
                throw new Exception("No version 1.5.2 settings in response");

            serialNumber = item.settings.serialNumber.Value;
        }

        /// <summary>
        /// The serial number is the only value passed to the Device constructor. Every other
        /// setting is copied through a null-conditional, so an element the device omits stays null
        /// on the Device instead of throwing.
        /// </summary>
        public Device GetDevice(IMessage message)
        {
            var item = getMessageAsResponse(message)?.settings;

            if (item == null)
                throw new Exception("No version 1.5.2 settings in response");

            Device settings = new Device(item.serialNumber.Value)
            {
                UniqueId = item.uniqueID?.Value,
                LaserCurrent = item.laserCurrent?.Value,
                LaserCurrentConversion = item.laserCurrentConversion?.Value,
                TecSetPoint = item.tecSetPoint?.Value,
                LaserDelay = item.laserDelay?.Value,
                ActiveNamingStandard = item.activeNamingStandard?.name,
                IntegrationTime = item.integrationTime?.Value,
                DarkCorrection = item.darkCorrection?.Value,
                UserTag = item.userTag?.Value,
                ActiveCalFactorGroup = item.activeCalFactorGroup?.Value,
                LaserPulseFrequency = item.laserPulseFrequency?.Value,
                DrillDownFrequency = item.drillDownFrequency?.Value,
                LaserPulseDuration = item.laserPulseDuration?.Value,
                NoSampleThreshold = item.noSampleThreshold?.Value,
                BackgroundCorrectionEnabled = item.backgroundCorrectionEnabled
            };

            // The baseline method is only assigned when the device reports one. Unknown values map
            // to NOT_SPECIFIED rather than throwing.
            if (item.baselineRemovalMethod?.Value != null)
            {
                switch (item.baselineRemovalMethod.Value)
                {
                    case V152.Types.BaselineRemovalMethod.EWMA:
                        settings.BaselineRemovalMethod = BaselineRemovalMethod.EWMA;
                        break;

                    case V152.Types.BaselineRemovalMethod.ModelFreeMinimum:
                        settings.BaselineRemovalMethod = BaselineRemovalMethod.MODEL_FREE_MINIMUM;
                        break;

                    default:
                        settings.BaselineRemovalMethod = BaselineRemovalMethod.NOT_SPECIFIED;
                        break;
                }
            }

            // The average count arrives as a string and is set only when it parses. For example,
            // "16" sets NumberOfAverages to 16, while "abc" leaves it untouched.
            if (item.numAverages?.Value != null && int.TryParse(item.numAverages.Value, out int numberOfAverages))
                settings.NumberOfAverages = numberOfAverages;

            return settings;
        }

        /// <summary>
        /// Builds one QueryReading per entry in resultScanList, in list order. Each one takes its
        /// serial number and device type from the device argument, because getQueryReading reads
        /// nothing of the kind from the entry.
        /// </summary>
        public QueryReading[] GetQueryReadings(IMessage message, Device device)
        {
            var item = getMessageAsResponse(message);

            if (item.resultScanList == null)
                throw new Exception("No version 1.5.2 settings in response");

            return item.resultScanList.Select((resultScanEntry) =>
            {
                return getQueryReading(resultScanEntry, device);
            }).ToArray();
        }

        /// <summary>
        /// A missing resultScanData throws, but a missing header or dataEntry array yields null
        /// through the null-conditional chain rather than an empty array. Only entries of type
        /// Image contribute, and their Value is what gets returned.
        /// </summary>
        public string[] GetReadingImagesToDownload(IMessage message)
        {
            var item = getMessageAsResponse(message);

            if (item.resultScanData == null)
                throw new Exception("No version 1.5.2 result in response");

            return item?.resultScanData?.header?.dataEntry
                ?.Where((entry) => entry.type == V152.Types.DataEntryType.Image)
                .Select((entry) => entry.Value).ToArray();
        }

        /// <summary>
        /// The explicit cast throws InvalidCastException if resultScanData.Item holds another type,
        /// while a null Item passes through as null and simply skips the spectrum. The method
        /// returns null when queryReading, header or results is missing.
        /// </summary>
        public Reading GetReading(IMessage message, QueryReading queryReading, Generalized.Data.Image[] downloadedImages)
        {
            var item = getMessageAsResponse(message);

            if (item?.resultScanData == null)
                throw new Exception("No version 1.5.2 result in response");

            var header = item.resultScanData.header;
            var results = item.resultScanData.results;
            var singleAxisData = (SingleAxisData)item.resultScanData.Item;

            if (queryReading != null && header != null && results != null)
            {
                // The reading number is parsed from the scan id, and the scan name is passed as
                // userName. A file name ending in "_System-Check.xml", such as
                // "scan_7_System-Check.xml", marks the reading as a system check. A null
                // XmlFileName would throw here.
                return getReadingFromResultScanData(
                    queryReading,
                    downloadedImages,
                    header,
                    results,
                    singleAxisData,
                    int.Parse(item.resultScanData.id),
                    item.resultScanData.name,
                    queryReading.XmlFileName.EndsWith("_System-Check.xml")
                );
            }

            return null;
        }

        /// <summary>
        /// Builds the query reading from resultScanEntry of the same message, then reparses the
        /// message in GetReading. If resultScanEntry is null, getQueryReading dereferences it and a
        /// NullReferenceException results.
        /// </summary>
        public Reading GetQueryReadingWithReading(IMessage message, Device device, Generalized.Data.Image[] downloadedImages)
        {
            var item = getMessageAsResponse(message);

            var queryReading = getQueryReading(item.resultScanEntry, device);

            return GetReading(message, queryReading, downloadedImages);
        }

        /// <summary>
        /// Returns the prompt texts of text prompts that are enabled. Disabled prompts and prompts
        /// of any other type are dropped.
        /// </summary>
        public string[] GetDataEntryPromts(IMessage message)
        {
            var item = getMessageAsResponse(message);

            if (item.dataEntryPrompts == null)
                throw new Exception("No version 1.5.2 data entry prompts in response");

            return item.dataEntryPrompts.Where((dep) => dep.type == DataEntryType.Text && dep.enabled).Select((dep) => dep.prompt).ToArray();
        }

        /// <summary>
        /// Any missing step in the chain, or a pixel count that does not parse, leaves
        /// NumberOfPixels at its default. Only a non-Response message throws.
        /// </summary>
        public Universal.SpectrometerInfo GetSpectrometerInfo(IMessage message)
        {
            var item = getMessageAsResponse(message)?.spectrometerInfo;

            Universal.SpectrometerInfo Info = new Universal.SpectrometerInfo();


            string numberOfPixels = item?.detector?.pixels ?? string.Empty;
            if (Int32.TryParse(numberOfPixels, out int numberOfPixels_int))
                Info.NumberOfPixels = numberOfPixels_int;

            return Info;
        }

        /// <summary>
        /// Assembles a Reading from the header, results and spectrum parts of a scan. The data
        /// collection is filled in a fixed order: identity entries, unit, alloy matches,
        /// environment, laser, spectrometer, spectrum, then at most one image. User prompts go into
        /// a separate collection, and additionalDataEntries is passed on without anything added
        /// here.
        /// </summary>
        internal Reading getReadingFromResultScanData(
                QueryReading queryReading,
                Generalized.Data.Image[] images,
                Header header,
                Results results,
                SingleAxisData singleAxisData,
                int readingNumber, // Reconstructed from fileindex and ID - Not the same as DB Reading ID!
                string userName,
                bool isSystemCheck
            )
        {
            // These three are required; everything else below is guarded and simply skipped when
            // absent.
            if (queryReading == null)
                throw new ArgumentNullException("QueryReading must not be null");

            if (header == null)
                throw new ArgumentNullException("Header must not be null");

            if (results == null)
                throw new ArgumentNullException("Results must not be null");

            //Reading type
            Reading.ReadingType readingType;

            if (isSystemCheck)
            {
                readingType = Reading.ReadingType.DEVICE_SYSTEM_CHECK;
            }
            else
            {
                readingType = Reading.ReadingType.DEVICE_READING;
            }

            //Device settings are retrieved from the Environment and the Laser, but not the Spectrometer...
            Environment environment = header?.environment;
            DataEntryResponse1[] dataEntries = header?.dataEntry;

            Laser laser = header?.laser;

            Spectrometer spectrometer = header?.spectrometer;

            //This is one way of getting the main alloy...
            AlloyMatch[] alloyMatches = results?.alloyMatches;

            //Components can be gotten from either the primary AlloyMatch, or the CompositionResult
            Component[] components = results?.composition?.Any() == true ? results?.composition[0]?.component : null;

            // Many entries below carry an index argument so that several values under one id, such
            // as per-match names or per-order coefficients, stay distinguishable.
            DataCollection<DataEntry, DataEntryId> dataCollection = new DataCollection<DataEntry, DataEntryId>();
            DataCollection<AdditionalDataEntry, AdditionalDataEntryId> additionalDataEntries = new DataCollection<AdditionalDataEntry, AdditionalDataEntryId>();

            if (queryReading?.User != null)
                dataCollection.Add(new DataEntry(DataEntryId.USER_LOGIN, queryReading.User));

            if (userName != null)
                dataCollection.Add(new DataEntry(DataEntryId.KATANA_SCAN_NAME, userName));

            if (queryReading?.XmlFileName != null)
                dataCollection.Add(new DataEntry(DataEntryId.KATANA_XML_FILE_NAME, queryReading.XmlFileName));

            if (results?.selectedMatrix != null)
                dataCollection.Add(new DataEntry(DataEntryId.KATANA_SELECTED_MATRIX, results.selectedMatrix));

            // The unit entry is added unconditionally as percent, the same unit used for element
            // results and alloy specifications.
            dataCollection.Add(new DataEntry(DataEntryId.UNIT, Unit.PERCENT, -1));

            //these can change between readings
            if (alloyMatches != null)
            {
                // Caps the matches at nine. For example, 12 matches give NUMBER_OF_MATCHES 9 and
                // entries for indices 0 to 8 only, while 4 matches give 4 and indices 0 to 3.
                int numberOfAlloyMatches = Math.Min(9, alloyMatches.Length);

                dataCollection.Add(new DataEntry(DataEntryId.NUMBER_OF_MATCHES, numberOfAlloyMatches));

                for (int i = 0; i < numberOfAlloyMatches; i++)
                    dataCollection.AddArray(this.getAlloyMatch(alloyMatches[i], i));
            }

            if (environment != null)
            {
                // The environment values are added unconditionally once the environment exists.
                // Only the internal spectrometer temperature is gated by its Specified flag.
                dataCollection.Add(new DataEntry(DataEntryId.KATANA_ENVIRONMENT_SPECTROMETER_TEMPERATURE, environment.spectrometerTemperature));

                if (environment.spectrometerInternalTemperatureSpecified)
                    dataCollection.Add(new DataEntry(DataEntryId.KATANA_ENVIRONMENT_SPECTROMETER_INTERNAL_TEMPERATURE, environment.spectrometerInternalTemperature));

                dataCollection.Add(new DataEntry(DataEntryId.KATANA_ENVIRONMENT_UPWARD_TEMPERATURE, environment.upwardTemperature));
                dataCollection.Add(new DataEntry(DataEntryId.KATANA_ENVIRONMENT_AMBIENT_LASER_CENTER_TEMPERATURE, environment.ambientLaserCenterTemperature));
                dataCollection.Add(new DataEntry(DataEntryId.KATANA_ENVIRONMENT_AMBIENT_LASER_EDGE_TEMPERATURE, environment.ambientLaserEdgeTemperature));
                dataCollection.Add(new DataEntry(DataEntryId.KATANA_ENVIRONMENT_TEC_TEMPERATURE, environment.tecTemperature));
                dataCollection.Add(new DataEntry(DataEntryId.KATANA_ENVIRONMENT_TEC_CURRENT, environment.tecCurrent));
            }

            if (laser != null)
            {
                dataCollection.Add(new DataEntry(DataEntryId.KATANA_LASER_PUMP_PULSE_DURATION, laser.pumpPulseDuration));
                dataCollection.Add(new DataEntry(DataEntryId.KATANA_LASER_PULSE_FREQUENCY, laser.pulseFrequency));
                dataCollection.Add(new DataEntry(DataEntryId.KATANA_LASER_CURRENT, laser.current));

                // Drill-down is optional in the laser section. When present, it is translated to
                // the generalized DrillDown enum by getDrillDown.
                if (laser.drillDownSpecified)
                    dataCollection.Add(new DataEntry(DataEntryId.KATANA_LASER_DRILLDOWN, this.getDrillDown(laser.drillDown)));
            }

            //from v. 1.5.2 these are included in ResultScanData
            if (spectrometer != null)
            {
                dataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SERIAL, spectrometer.serial));

                //spectrometer.detector
                if (spectrometer.detector != null)
                {
                    dataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_DETECTOR_PIXELS, spectrometer.detector.pixels));
                    dataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_DETECTOR_TYPE, spectrometer.detector.type));
                }

                var settings = spectrometer.settings;

                //performance settings...
                //these are set to "0" on KlasUI readings, which does not indicate what was used during measurement...
                if (settings != null)
                {
                    // The ADC bits, integration delay and averages must parse, or the whole
                    // reading fails. The delay is parsed with the invariant culture, as the device
                    // writes it with a decimal point.
                    dataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_ADC_BITS, int.Parse(settings.adcBits)));
                    dataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_INTEGRATION_DELAY, float.Parse(settings.integrationDelay, CultureInfo.InvariantCulture)));
                    dataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_INTEGRATION_TIME, settings.integrationTime));
                    dataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_NUM_AVERAGES, int.Parse(settings.numAverages)));
                    dataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_PRESCAN_ENABLED, settings.prescanEnabled));
                    dataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_SATURATION_DETECTION_ENABLED, settings.saturationDetectionEnabled));

                    if (settings.range != null)
                    {
                        // The range bounds use TryParse, unlike the parses above, so an unparsable
                        // bound is omitted rather than failing the reading.
                        if (int.TryParse(settings.range.min, out int min))
                            dataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_RANGE_MIN, min));

                        if (int.TryParse(settings.range.max, out int max))
                            dataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_RANGE_MAX, max));
                    }

                    // The dark correction percent is recorded only when dark correction is enabled
                    // and the percent parses as an integer.
                    if (settings.darkCorrection != null && settings.darkCorrection.Value && int.TryParse(settings.darkCorrection.percent, out int darkCorrectionPixels))
                        dataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_DARK_CORRECTION_PERCENT, darkCorrectionPixels));

                    if (settings.smoothing != null)
                    {
                        // The smoothing type and pixel count are independent: either can be
                        // recorded without the other.
                        if (settings.smoothing.type != null)
                            dataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_SMOOTHING_TYPE, settings.smoothing.type));

                        if (int.TryParse(settings.smoothing.pixels, out int smoothingPixels))
                            dataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_SMOOTHING_PIXELS, smoothingPixels));
                    }
                }


                //wavelength calibration parameters..
                //X = C[0] + C[1]P + C[2]P^2 + ... + C[N - 1]P^N - 1
                WavelengthCalibration wavelengthCalibration = spectrometer.wavelengthCalibration;

                // Records the coefficient count under ORDERS, then one ORDER entry per
                // coefficient, cast to float and indexed by position. For example, three
                // coefficients give ORDERS 3 and ORDER entries with indices 0, 1 and 2.
                if (wavelengthCalibration != null)
                {
                    if (wavelengthCalibration.coefficients?.Any() == true)
                    {
                        dataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_WAVELENGTH_CALIBRATION_ORDERS, wavelengthCalibration.coefficients.Length));
                        wavelengthCalibration.coefficients.For((coefficient, i) =>
                        {
                            dataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_WAVELENGTH_CALIBRATION_ORDER, (float)coefficient.Value, i));
                        });
                    }

                    // Correlation and standard deviation are added only when their Specified flags
                    // are set.
                    if (wavelengthCalibration.correlationSpecified)
                        dataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_WAVELENGTH_CALIBRATION_CORRELATION, wavelengthCalibration.correlation));

                    if (wavelengthCalibration.stdDevSpecified)
                        dataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_WAVELENGTH_CALIBRATION_STD_DEV, wavelengthCalibration.stdDev));
                }
            }

            //Single axis data...
            //This is very slow inside of the DSL. So instead return an object instead of an array and let the c# code do the looping!
            if (singleAxisData != null)
            {
                // Each pixel becomes a point of wavelength, original, dark and corrected values,
                // and the spectrum is stored serialized at index 0. If the conversion throws, for
                // example on a null pixel array, the exception is caught and the reading is built
                // without a KATANA_SPECTRA entry.
                try
                {
                    Spectrum.Point[] points = singleAxisData.pixel.Select((pix) =>
                    {
                        return new Spectrum.Point(pix.wave, pix.orig, pix.dark, pix.corr);
                    }).ToArray();

                    dataCollection.Add(new DataEntry(DataEntryId.KATANA_SPECTRA, new Spectrum(points).Serialize(), 0));
                }
                catch (Exception)
                {

                }
            }

            DataCollection<UserDataEntry<string>, string> userDataEntries = new DataCollection<UserDataEntry<string>, string>();

            //user data entries...
            if (dataEntries != null)
            {
                // Only text and numeric header entries become user data. Image entries are left
                // out here and reach the reading through the images argument instead.
                userDataEntries.AddArray(dataEntries.Where((entry) =>
                {
                    return entry.type == DataEntryType.Text || entry.type == DataEntryType.Numeric;
                }).Select((DataEntryResponse1 entry) =>
                {
                    return this.getUserDataEntry(entry);
                }).ToArray());
            }

            if (images != null && images.Any())
            {
                // Only the first downloaded image is stored as CAMERA_IMAGE, even when several are
                // passed in.
                dataCollection.Add(images.Select((Generalized.Data.Image image) => new DataEntry(DataEntryId.CAMERA_IMAGE, image)).FirstOrDefault());
            }

            // Starts empty so that the Reading receives an empty array, not null, when there is no
            // composition.
            Reading.Result[] resultArray = new Reading.Result[] { };

            // Components come only from the first composition result. One MinMax result is built
            // per component, in order.
            if (components != null)
            {
                var resultArrayList = components.Select((component) =>
                {
                    return this.getResult(component);
                }).ToArray();

                resultArray = resultArrayList;
            }


            // The timestamp, device type and serial number come from the query reading, not from
            // the scan data. Flags are always NONE and the source is always DEVICE here.
            Reading reading = new Reading(
                deviceReadingNumber: readingNumber,
                deviceTimeStamp: queryReading.TimeStamp,
                device: queryReading.DeviceType,
                serialNumber: queryReading.SerialNumber,
                type: readingType,
                flags: Reading.ReadingFlags.NONE,
                source: ReadingSource.DEVICE,

                data: dataCollection,
                userData: userDataEntries,
                additionalData: additionalDataEntries,
                results: resultArray
            );

            return reading;
        }


        #region Helper Methods


        /// <summary>
        /// Never returns null: a null message, a null item or an item of another type all throw.
        /// </summary>
        private Response getMessageAsResponse(IMessage message)
        {
            if (message?.Item is Response item)
                return item;

            throw new Exception("Could not get the message item as version 1.5.2 response.");
        }


        /// <summary>
        /// Any value not listed, including values added to the protocol enum later, maps to
        /// DrillDown.DEFAULT.
        /// </summary>
        private DrillDown getDrillDown(LaserDrillDown drillDown)
        {
            switch (drillDown)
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
        /// The scan id and file index are strings parsed with int.Parse, so a non-numeric value
        /// throws FormatException. The serial number and device type come from the device argument.
        /// </summary>
        private QueryReading getQueryReading(ResultScanEntry resultScanEntry, Device device)
        {
            return new QueryReading(
                int.Parse(resultScanEntry.id),
                device.SerialNumber,
                device.DeviceType,
                resultScanEntry.scanTime,
                resultScanEntry.user,
                resultScanEntry.filename,
                int.Parse(resultScanEntry.fileIndex),
                resultScanEntry.archived
            );
        }

        /// <summary>
        /// Every entry carries the match index, so names, qualities, matrices, naming standards and
        /// specifications for the same match line up. The name and quality are added only when the
        /// alloy exists, and the matrix and naming standard only when non-empty.
        /// </summary>
        private DataEntry[] getAlloyMatch(AlloyMatch alloyMatch, int index)
        {
            List<DataEntry> entries = new List<DataEntry>();

            var alloy = alloyMatch.alloy;
            if (alloy != null)
            {
                entries.Add(new DataEntry(DataEntryId.MATCH_NAMES, getAlloyName(alloy), index));
                entries.Add(new DataEntry(DataEntryId.MATCH_QUALITIES, alloyMatch.matchQuality, index));

                if (!string.IsNullOrEmpty(alloy.matrix))
                    entries.Add(new DataEntry(DataEntryId.KATANA_MATCH_MATRICES, alloy.matrix, index));

                if (!string.IsNullOrEmpty(alloy.namingStandard))
                    entries.Add(new DataEntry(DataEntryId.KATANA_MATCH_NAMING_STANDARDS, alloy.namingStandard, index));
            }

            //get the rules and convert to a SimpleMaterial...
            if (alloy?.Items != null && alloy.Items.Any())
            {
                // Items are cast with as, so an item that is not a SingleRule reaches
                // getElementSpecification as null. The material uses the same display name as the
                // MATCH_NAMES entry.
                SimpleMaterial material = new SimpleMaterial(
                    getAlloyName(alloy),
                    alloy.Items.Select((item) => getElementSpecification(item as SingleRule)).ToList()
                );

                entries.Add(new DataEntry(DataEntryId.MATCH_SPECIFICATIONS, material.Serialize(), index));
            }

            return entries.ToArray();
        }

        private static IElementRangeSpecification getElementSpecification(SingleRule rule)
        {
            // A minimum the rule does not give stays 0, a maximum null. For example, a rule with
            // only a maximum of 2.5 becomes the range 0 to 2.5.
            float minValue = 0;
            float? maxValue = null;

            // ItemsElementName and Items are parallel arrays, with the name at position i telling
            // whether Items[i] is a minimum or a maximum. A later duplicate overwrites an earlier
            // one. For example, names [minimum, maximum] with items [0.1, 0.5] give the range 0.1
            // to 0.5.
            for (int i = 0; i < rule.ItemsElementName.Length; i++)
            {
                if (rule.ItemsElementName[i] == V152.Types.ItemsChoiceType.minimum)
                    minValue = rule.Items[i];
                else if (rule.ItemsElementName[i] == V152.Types.ItemsChoiceType.maximum)
                    maxValue = rule.Items[i];
            }

            return new SimpleElementRangeSpecification(
                new Element(rule.element.ToString()),
                minValue,
                maxValue,
                Unit.PERCENT
            );
        }

        /// <summary>
        /// Prefers displayName and falls back to name when displayName is null or empty.
        /// </summary>
        private string getAlloyName(Alloy alloy)
        {
            if (!string.IsNullOrEmpty(alloy.displayName))
                return alloy.displayName;

            return alloy.name;
        }


        /// <summary>
        /// Wraps one composition component as a percent MinMax result named after the component's
        /// element. The non-detect flag, wavelength window and intensity are attached as extra
        /// data.
        /// </summary>
        private Reading.Result.MinMax getResult(Component component)
        {
            DataCollection<DataEntry, DataEntryId> dataCollection = new DataCollection<DataEntry, DataEntryId>();

            dataCollection.Add(new DataEntry(DataEntryId.KATANA_NON_DETECT, component.nonDetect));
            dataCollection.Add(new DataEntry(DataEntryId.KATANA_START_WAVELENGTH, component.startWavelength));
            dataCollection.Add(new DataEntry(DataEntryId.KATANA_STOP_WAVELENGTH, component.stopWavelength));
            dataCollection.Add(new DataEntry(DataEntryId.KATANA_INTENSITY, component.intensity));

            //If there is a specified ratio
            ComponentRatio ratio = component?.ratio;
            if (ratio != null)
            {
                dataCollection.Add(new DataEntry(DataEntryId.KATANA_RATIO, ratio.Value));

                // A ratio error of exactly 0 is not recorded, so a reader cannot tell a zero error
                // from a missing one.
                if (component.ratio.error != 0)
                    dataCollection.Add(new DataEntry(DataEntryId.KATANA_RATIO_ERROR, ratio.error));
            }

            return new Reading.Result.MinMax(
                component.element.ToString(),
                component.center,
                component.minimum,
                component.maximum,
                Unit.PERCENT,
                dataCollection
            );
        }


        /// <summary>
        /// Uses the prompt text as the entry's name and the response Value as its value.
        /// </summary>
        private UserDataEntry<string> getUserDataEntry(DataEntryResponse1 dataEntryResponse)
        {
            return new UserDataEntry<string>(dataEntryResponse.prompt, dataEntryResponse.Value, false);
        }

        #endregion
    }
}
