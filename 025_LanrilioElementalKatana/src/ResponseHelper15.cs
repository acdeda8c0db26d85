/*
 * Translates version 1.5 socket messages into the generalized model. It classifies a message and
 * maps device error codes, then builds device, query-reading, prompt, spectrometer-info and
 * reading objects from the response payload. Most public methods first unwrap the message item
 * through getMessageAsResponse, which throws when the item is not a V15 response, so callers
 * usually check GetMessageType and GetResponseType before calling the extractors. A reading is
 * assembled in steps: GetQueryReadings, or the scan entry inside a combined response, supplies
 * QueryReading metadata, and GetReadingImagesToDownload names the images to fetch. GetReading then
 * merges that metadata, the downloaded images and the scan data through
 * getReadingFromResultScanData. The class declares no fields, so no state carries over from one
 * call to the next.
 */
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Elemental.Katana.V15.Result;
using Lanrilio.Elemental.Katana.V15.Socket;
using Lanrilio.Elemental.Katana.V15.Types;
using Lanrilio.Extentions;
using ResultScanEntry = Lanrilio.Elemental.Katana.V15.Socket.ResultScanEntry;
using Alloy = Lanrilio.Elemental.Katana.V15.Result.Alloy;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Lanrilio.Elemental.Katana
{
    /// <summary>
    /// Helper class for response
    /// </summary>
    public class ResponseHelper15 : IResponse
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ResponseHelper15" /> class
        /// </summary>
        public ResponseHelper15()
        {
        }

        #region Public methods

        /// <summary>
        /// Gets the type of the message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>A messagetype</returns>
        public MessageType GetMessageType(IMessage message)
        {
            // Type.Equals compares exact runtime types, so an instance of a class derived from
            // Command, Response or Status does not match any branch and falls through to
            // Unsupported.
            var type = message?.Item?.GetType();
            if (type.Equals(typeof(Command)))
                return MessageType.Command;

            if (type.Equals(typeof(V15.Socket.Response)))
                return MessageType.Response;

            if (type.Equals(typeof(Lanrilio.Elemental.Katana.V15.Socket.Status)))
                return MessageType.Status;

            return MessageType.Unsupported;
        }

        /// <summary>
        /// Gets the type of the response.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>A responsetype</returns>
        public ResponseType GetResponseType(IMessage message)
        {
            // The checks run in a fixed priority, so a response carrying several payloads is
            // reported by the first match. The error flag wins over any payload, and settings,
            // prompts and the scan list are all tested before scan data.
            var response = getMessageAsResponse(message);
            if (response.errorSpecified) return ResponseType.Error;
            if (response.settings != null) return ResponseType.Settings;
            if (response.dataEntryPrompts != null) return ResponseType.DataEntryPrompts;
            if (response.resultScanList != null) return ResponseType.QueryReading;
            // Scan data without a scan entry is a plain reading. Scan data together with its scan
            // entry is the combined case that GetQueryReadingWithReading handles. A response that
            // also has a scan list never reaches these checks.
            if (response.resultScanData != null && response.resultScanEntry == null) return ResponseType.Reading;
            if (response.resultScanData != null && response.resultScanEntry != null) return ResponseType.QueryReadingAndReading;
            if (response.spectrometerInfo != null) return ResponseType.SpectrometerInfo;
            return ResponseType.Empty;
        }

        /// <summary>
        /// Determines whether the specified message is is error.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="errorMesage">The error mesage.</param>
        /// <returns>A bool</returns>
        [Obsolete("Please switch to enum version.")]
        public bool IsError(IMessage message, out string errorMesage)
        {
            var response = getMessageAsResponse(message);
            // The text is the enum member name of the error field. It is filled in even when
            // errorSpecified is false, so only the return value tells whether the text describes a
            // real error.
            errorMesage = response.error.ToString();
            return response.errorSpecified;
        }

        /// <summary>
        /// Determines whether the specified message is is error.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="error">The error.</param>
        /// <returns>A bool</returns>
        public bool IsError(IMessage message, out Universal.Error error)
        {
            var response = getMessageAsResponse(message);
            // errorSpecified gates the error field. When it is false the error value is ignored,
            // None is reported and the method returns false.
            if (!response.errorSpecified)
            {
                error = Universal.Error.None;
                return false;
            }

            // Each device error code maps to the universal code of the same name. Any code not
            // listed becomes Unsupported, and the method still returns true because the device did
            // flag an error.
            switch (response.error)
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
        /// Gets the error.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>
        /// A Error enum object
        /// </returns>
        public Universal.Error GetError(IMessage message)
        {
            // The boolean result is discarded, so a response without an error yields Error.None. A
            // message that is not a V15 response throws from getMessageAsResponse instead.
            IsError(message, out Universal.Error error);
            return error;
        }

        /// <summary>
        /// Gets the settings.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="serialNumber">The serial number.</param>
        [Obsolete("Please swith to GetDevice(IMessage message) which returns a Universal.Settings object.")]
        public void GetSettings(IMessage message, out string serialNumber)
        {
            var response = getMessageAsResponse(message);
            // A response without a settings block throws, so this method is only meaningful for
            // Settings responses.
            if (response.settings is null) throw new Exception("No version 1.5 settings in response");
            serialNumber = response.settings.serialNumber.Value;
        }

        /// <summary>
        /// Gets the device.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>A device object</returns>
        public Device GetDevice(IMessage message)
        {
            // The null-conditional here never sees a null response, because getMessageAsResponse
            // throws rather than returning null.
            var settings = getMessageAsResponse(message)?.settings;
            if (settings is null) throw new Exception("No version 1.5 settings in response");
            // serialNumber is dereferenced without ?., so the settings block must carry it or a
            // NullReferenceException follows. Every other property uses ?. and stays null when the
            // device omits it.
            var device = new Device(settings.serialNumber.Value)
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
                BackgroundCorrectionEnabled = settings.backgroundCorrectionEnabled
            };
            // numAverages arrives as text, and NumberOfAverages is set only when it parses as an
            // int. For example "16" gives 16, while an empty or non-numeric value leaves the
            // property unset.
            if (settings.numAverages?.Value != null && int.TryParse(settings.numAverages.Value, out var averages))
                device.NumberOfAverages = averages;
            return device;
        }

        /// <summary>
        /// Gets the query readings.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="device">The device.</param>
        /// <returns>
        /// A query reading
        /// </returns>
        /// <exception cref="Exception">No version 1.5 settings in response</exception>
        public QueryReading[] GetQueryReadings(IMessage message, Device device)
        {
            // Each scan-list entry becomes one QueryReading stamped with the given device's serial
            // number and type, in list order. An empty list yields an empty array, and a missing
            // list throws.
            var response = getMessageAsResponse(message);
            if (response.resultScanList is null) throw new Exception("No version 1.5 settings in response");
            return response.resultScanList.Select(resultScanEntry => getQueryReading(resultScanEntry, device)).ToArray();
        }

        /// <summary>
        /// Gets the reading images to download.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>
        /// An array with strings
        /// </returns>
        /// <exception cref="Exception">No version 1.5 result in response</exception>
        public string[] GetReadingImagesToDownload(IMessage message)
        {
            var response = getMessageAsResponse(message);
            if (response.resultScanData is null) throw new Exception("No version 1.5 result in response");
            // Returns null when the header or its data entries are absent. Otherwise it returns
            // the Value of each Image-type entry in header order, which callers download and pass
            // back to GetReading.
            var entries = response?.resultScanData?.header?.dataEntry;
            return entries?.Where(entry => entry.type == DataEntryType.Image)
                .Select(entry => entry.Value).ToArray();
        }


        /// <summary>
        /// Gets the reading.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="queryReading">The query reading.</param>
        /// <param name="downloadedImages">The downloaded images.</param>
        /// <returns>
        /// A Reading
        /// </returns>
        /// <exception cref="Exception">No version 1.5 result in response</exception>
        public Elemental.Generalized.Reading GetReading(IMessage message, QueryReading queryReading, Elemental.Generalized.Data.Image[] downloadedImages)
        {
            var response = getMessageAsResponse(message);
            if (response?.resultScanData is null) throw new Exception("No version 1.5 result in response");

            var header = response.resultScanData.header;
            var results = response.resultScanData.results;
            // The scan's Item is cast directly, so a non-null item that is not SingleAxisData
            // throws InvalidCastException here. A null item passes through as null and only the
            // spectrum is skipped later.
            var singleAxisData = (SingleAxisData)response.resultScanData.Item;

            // When the query reading, header or results are missing, the method returns null
            // rather than throwing.
            if (queryReading != null && header != null && results != null)
            {
                // The scan id must parse as an int because it becomes the reading number, and the
                // scan name is passed in as the user-name argument. A file name ending in
                // _System-Check.xml marks the reading as a system check rather than an ordinary
                // device reading.
                return getReadingFromResultScanData(queryReading, downloadedImages, header, results, singleAxisData,
                    int.Parse(response.resultScanData.id), response.resultScanData.name, queryReading.XmlFileName.EndsWith("_System-Check.xml"));
            }
            return null;
        }

        /// <summary>
        /// Gets the query reading with reading.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="device">The device.</param>
        /// <param name="downloadedImages">The downloaded images.</param>
        /// <returns>
        /// A Reading
        /// </returns>
        public Elemental.Generalized.Reading GetQueryReadingWithReading(IMessage message, Device device, Elemental.Generalized.Data.Image[] downloadedImages)
        {
            var response = getMessageAsResponse(message);
            // A combined response carries its own scan entry, so the query metadata is built from
            // that entry rather than from an earlier scan list. The same message is then handed to
            // GetReading for the scan data.
            var queryReading = getQueryReading(response.resultScanEntry, device);
            return GetReading(message, queryReading, downloadedImages);
        }

        /// <summary>
        /// Gets the data entry promts.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>
        /// An array with strings
        /// </returns>
        /// <exception cref="Exception">No version 1.5 data entry prompts in response</exception>
        public string[] GetDataEntryPromts(IMessage message)
        {
            var response = getMessageAsResponse(message);
            if (response.dataEntryPrompts == null) throw new Exception("No version 1.5 data entry prompts in response");
            // Only enabled prompts of the Text type are returned, as their prompt strings, so
            // numeric, image or disabled prompts are dropped.
            return response.dataEntryPrompts.Where(dep => dep.type == DataEntryType.Text && dep.enabled)
                .Select(dep => dep.prompt).ToArray();
        }

        /// <summary>
        /// Gets the spectrometer information.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>
        /// A SpectrometerInfo object
        /// </returns>
        public Universal.SpectrometerInfo GetSpectrometerInfo(IMessage message)
        {
            // Missing spectrometer info, a missing detector or an unparseable pixel count all
            // leave NumberOfPixels at its default instead of throwing. The empty-string fallback
            // makes TryParse fail cleanly when there is no value.
            var spec = getMessageAsResponse(message)?.spectrometerInfo;
            var info = new Universal.SpectrometerInfo();
            if (int.TryParse(spec?.detector?.pixels ?? string.Empty, out var pixels)) info.NumberOfPixels = pixels;
            return info;
        }

        #endregion Public methods

        #region Internal methods

        /// <summary>
        /// Gets the reading from result scan data.
        /// </summary>
        /// <param name="queryReading">The query reading.</param>
        /// <param name="images">The images.</param>
        /// <param name="header">The header.</param>
        /// <param name="results">The results.</param>
        /// <param name="singleAxisData">The single axis data.</param>
        /// <param name="readingNumber">The reading number.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="isSystemCheck">if set to <c>true</c> [is system check].</param>
        /// <returns>
        /// A Reading
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// QueryReading must not be null
        /// or
        /// Header must not be null
        /// or
        /// Results must not be null
        /// </exception>
        internal Elemental.Generalized.Reading getReadingFromResultScanData(QueryReading queryReading, Elemental.Generalized.Data.Image[] images, Header header, Results results, SingleAxisData singleAxisData,
            int readingNumber, string userName, bool isSystemCheck)
        {
            // The internal entry point checks its own required inputs, so it also rejects a
            // missing query reading, header or results when called directly rather than through
            // GetReading.
            if (queryReading == null)
                throw new ArgumentNullException("QueryReading must not be null");
            if (header == null)
                throw new ArgumentNullException("Header must not be null");
            if (results == null)
                throw new ArgumentNullException("Results must not be null");

            var type = isSystemCheck ?
                Elemental.Generalized.Reading.ReadingType.DEVICE_SYSTEM_CHECK :
                Elemental.Generalized.Reading.ReadingType.DEVICE_READING;

            var environment = header?.environment;
            var dataEntries = header?.dataEntry;
            var laser = header?.laser;
            var spectrometer = header?.spectrometer;
            var alloyMatches = results?.alloyMatches;
            // Only the first composition block is read, and components of any further blocks are
            // not used. A missing or empty composition leaves compositionComponents null, so the
            // reading gets no element results.
            var compositionComponents = results?.composition?.Any() == true ? results?.composition[0].component : null;

            // data holds device and scan metadata keyed by DataEntryId, and userData holds
            // operator answers keyed by prompt text. arrayData is handed to the Reading exactly as
            // constructed here.
            var data = new DataCollection<DataEntry, DataEntryId>();
            var arrayData = new DataCollection<AdditionalDataEntry, AdditionalDataEntryId>();
            var userData = new DataCollection<UserDataEntry<string>, string>();

            if (queryReading?.User != null)
                data.Add(new DataEntry(DataEntryId.USER_LOGIN, queryReading.User));
            if (userName != null)
                data.Add(new DataEntry(DataEntryId.KATANA_SCAN_NAME, userName));
            if (queryReading?.XmlFileName != null)
                data.Add(new DataEntry(DataEntryId.KATANA_XML_FILE_NAME, queryReading.XmlFileName));
            if (results?.selectedMatrix != null)
                data.Add(new DataEntry(DataEntryId.KATANA_SELECTED_MATRIX, results.selectedMatrix));
            // The unit entry is always added, marking the composition values and alloy
            // specifications below as percentages.
            data.Add(new DataEntry(DataEntryId.UNIT, Unit.PERCENT));

            if (alloyMatches != null)
            {
                // At most nine matches are kept. With 12 matches from the device,
                // NUMBER_OF_MATCHES is 9 and indexes 0 to 8 are added; with 3 matches, all three
                // are added.
                var alloyMatchesCount = Math.Min(9, alloyMatches.Length);
                data.Add(new DataEntry(DataEntryId.NUMBER_OF_MATCHES, alloyMatchesCount));
                for (int i = 0; i < alloyMatchesCount; i++)
                    data.AddArray(getAlloyMatch(alloyMatches[i], i));
            }

            if (environment != null)
            {
                data.Add(new DataEntry(DataEntryId.KATANA_ENVIRONMENT_SPECTROMETER_TEMPERATURE, environment.spectrometerTemperature));
                // Values paired with a Specified flag are written only when the flag is set. The
                // remaining temperatures and the TEC current are always written whenever an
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
                // Drill-down is optional in the laser block and, when present, is translated into
                // the generalized enum by getDrillDown.
                if (laser.drillDownSpecified)
                    data.Add(new DataEntry(DataEntryId.KATANA_LASER_DRILLDOWN, getDrillDown(laser.drillDown)));
            }

            if (spectrometer != null)
            {
                data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SERIAL, spectrometer.serial));
                var detector = spectrometer.detector;
                if (detector != null)
                {
                    data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_DETECTOR_PIXELS, detector.pixels));
                    data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_DETECTOR_TYPE, detector.type));
                }

                var settings = spectrometer.settings;

                if (settings != null)
                {
                    // adcBits and numAverages use int.Parse, and integrationDelay uses float.Parse
                    // with the invariant culture, so each must be present and well formed or the
                    // whole reading fails. The range, dark-correction and smoothing values below
                    // are skipped instead when they do not parse.
                    data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_ADC_BITS, int.Parse(settings.adcBits)));
                    data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_INTEGRATION_DELAY, float.Parse(settings.integrationDelay, CultureInfo.InvariantCulture)));
                    data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_INTEGRATION_TIME, settings.integrationTime));
                    data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_NUM_AVERAGES, int.Parse(settings.numAverages)));
                    data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_PRESCAN_ENABLED, settings.prescanEnabled));
                    data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_SATURATION_DETECTION_ENABLED, settings.saturationDetectionEnabled));

                    // Range bounds are added independently, so a settings block with only a
                    // parseable minimum records just RANGE_MIN.
                    if (settings.range?.min != null && int.TryParse(settings.range.min, out int rangeMin))
                        data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_RANGE_MIN, rangeMin));
                    if (settings.range?.max != null && int.TryParse(settings.range.max, out int rangeMax))
                        data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_RANGE_MAX, rangeMax));

                    // The dark-correction percentage is recorded only when dark correction is
                    // switched on and its percent text parses as an int.
                    if (settings.darkCorrection?.Value == true && int.TryParse(settings.darkCorrection.percent, out int darkCorrectionPercent))
                        data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_DARK_CORRECTION_PERCENT, darkCorrectionPercent));

                    if (settings.smoothing != null)
                    {
                        if (settings.smoothing.type != null)
                            data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_SMOOTHING_TYPE, settings.smoothing.type));
                        // The smoothing pixel count is added only when it parses, whether or not a
                        // smoothing type was given.
                        if (int.TryParse(settings.smoothing.pixels, out int smoothingPixels))
                            data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_SMOOTHING_PIXELS, smoothingPixels));
                    }
                }

                var wlCalibration = spectrometer.wavelengthCalibration;
                if (wlCalibration != null)
                {
                    if (wlCalibration.coefficients?.Any() == true)
                    {
                        // The number of coefficients is stored as the count of orders. Each
                        // coefficient is then added as a float, indexed by the i that the For
                        // extension passes in, so three coefficients give ORDERS 3 plus three
                        // ORDER entries.
                        data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_WAVELENGTH_CALIBRATION_ORDERS, wlCalibration.coefficients.Length));
                        wlCalibration.coefficients.For((coefficient, i) =>
                            data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_WAVELENGTH_CALIBRATION_ORDER, (float)coefficient.Value, i)));
                    }

                    // Correlation and standard deviation are optional and are written only when
                    // their Specified flags are set.
                    if (wlCalibration.correlationSpecified)
                        data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_WAVELENGTH_CALIBRATION_CORRELATION, wlCalibration.correlation));
                    if (wlCalibration.stdDevSpecified)
                        data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_WAVELENGTH_CALIBRATION_STD_DEV, wlCalibration.stdDev));
                }
            }

            // The spectrum is built only when axis data exists. Each pixel becomes a point of
            // wavelength, original, dark and corrected values, and the serialized spectrum is
            // stored at index 0.
            if (singleAxisData != null && results != null)
            {
                // An exception while building or serializing the spectrum leaves out only the
                // spectrum entry; the rest of the reading is still returned.
                try
                {
                    var points = singleAxisData.pixel.Select(pix => new Spectrum.Point(pix.wave, pix.orig, pix.dark, pix.corr)).ToArray();
                    var spectrum = new Spectrum(points);
                    data.Add(new DataEntry(DataEntryId.KATANA_SPECTRA, spectrum.Serialize(), 0));
                }
                catch (Exception)
                {
                }
            }

            // Only Text and Numeric header entries become user data, each keyed by its prompt.
            // Image entries are represented through the downloaded images instead.
            if (dataEntries != null)
                userData.AddArray(dataEntries.Where(entry => entry.type == DataEntryType.Text || entry.type == DataEntryType.Numeric)
                    .Select(entry => getUserDataEntry(entry)).ToArray());

            // Only the first downloaded image is attached as CAMERA_IMAGE, even when several are
            // passed in.
            if (images != null && images.Any())
                data.Add(images.Select(image => new DataEntry(DataEntryId.CAMERA_IMAGE, image)).FirstOrDefault());

            // Starts as an empty array so the Reading always receives a non-null result list, even
            // when there is no composition.
            var readingResults = new Elemental.Generalized.Reading.Result[0];
            if (compositionComponents != null)
            {
                var resultMinMax = compositionComponents.Select(component => getResult(component)).ToArray();
                readingResults = resultMinMax;
            }

            // Flags are always NONE and the source always DEVICE. The time stamp, device type and
            // serial number come from the query reading, not from the scan data.
            return new Elemental.Generalized.Reading(
                readingNumber, queryReading.TimeStamp, queryReading.DeviceType, queryReading.SerialNumber,
                type, Elemental.Generalized.Reading.ReadingFlags.NONE,
                Elemental.Generalized.ReadingSource.DEVICE, data, userData, arrayData, readingResults);
        }

        #endregion Internal methods

        #region Private methods

        /// <summary>
        /// Gets the message as response.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>A Response based on V15.Socket.Response</returns>
        /// <exception cref="Exception">Could not get the message item as version 1.5 response.</exception>
        private V15.Socket.Response getMessageAsResponse(IMessage message)
        {
            // The pattern match fails for a null message, a null item or an item of any other
            // type. All three cases throw the same exception, so callers receive either a Response
            // or an exception, never null.
            if (!(message?.Item is V15.Socket.Response response))
                throw new Exception("Could not get the message item as version 1.5 response.");
            return response;
        }

        /// <summary>
        /// Gets the drill down.
        /// </summary>
        /// <param name="drillDown">The drill down.</param>
        /// <returns>
        /// A drilldown enum object
        /// </returns>
        private DrillDown getDrillDown(LaserDrillDown drillDown)
        {
            // Each laser drill-down level maps to the generalized level of the same name. An
            // unlisted value returns 0, the zero value of DrillDown.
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
                    return 0;
            }
        }

        /// <summary>
        /// Gets the query reading.
        /// </summary>
        /// <param name="resultScanEntry">The result scan entry.</param>
        /// <param name="device">The device.</param>
        /// <returns>A querry reading of a given device</returns>
        private QueryReading getQueryReading(ResultScanEntry resultScanEntry, Device device)
        {
            // The id and fileIndex arrive as text and go through int.Parse, so non-numeric values
            // throw FormatException. The serial number and device type come from the device
            // argument, not from the entry.
            return new QueryReading(int.Parse(resultScanEntry.id), device.SerialNumber, device.DeviceType,
                                    resultScanEntry.scanTime, resultScanEntry.user, resultScanEntry.filename,
                                    int.Parse(resultScanEntry.fileIndex), resultScanEntry.archived);
        }

        /// <summary>
        /// Gets the alloy match.
        /// </summary>
        /// <param name="alloyMatch">The alloy match.</param>
        /// <param name="index">The index.</param>
        /// <returns>A list of data entries</returns>
        private DataEntry[] getAlloyMatch(AlloyMatch alloyMatch, int index)
        {
            var dataEntries = new List<DataEntry>();

            // The name, quality, matrix and naming standard are written only when the match has an
            // alloy. Matrix and naming standard are additionally skipped when they are empty.
            var alloy = alloyMatch.alloy;
            if (alloy != null)
            {
                dataEntries.Add(new DataEntry(DataEntryId.MATCH_NAMES, getAlloyName(alloy), index));
                dataEntries.Add(new DataEntry(DataEntryId.MATCH_QUALITIES, alloyMatch.matchQuality, index));
                if (!string.IsNullOrEmpty(alloy.matrix))
                    dataEntries.Add(new DataEntry(DataEntryId.KATANA_MATCH_MATRICES, alloy.matrix, index));
                if (!string.IsNullOrEmpty(alloy.namingStandard))
                    dataEntries.Add(new DataEntry(DataEntryId.KATANA_MATCH_NAMING_STANDARDS, alloy.namingStandard, index));
            }

            // Alloy rules are turned into a material whose element ranges are serialized into a
            // single MATCH_SPECIFICATIONS entry under the same index as the match. The material
            // uses the same label as MATCH_NAMES.
            if (alloy?.Items?.Any() == true)
            {
                var alloyMaterial = new SimpleMaterial(getAlloyName(alloy), alloy.Items.Select(item => getElementSpecification(item as SingleRule)).ToList());
                dataEntries.Add(new DataEntry(DataEntryId.MATCH_SPECIFICATIONS, alloyMaterial.Serialize(), index));
            }

            return dataEntries.ToArray();
        }

        /// <summary>
        /// Gets the element specification.
        /// </summary>
        /// <param name="rule">The rule.</param>
        /// <returns>A Generalized element range specification</returns>
        private static Elemental.Generalized.IElementRangeSpecification getElementSpecification(SingleRule rule)
        {
            // The rule holds two parallel arrays: ItemsElementName says whether each Items value
            // is a minimum or a maximum. A minimum the rule does not give stays 0, a maximum null.
            // If a bound appears twice, the last occurrence wins.
            float? min = 0;
            float? max = null;
            for (int i = 0; i < rule.ItemsElementName.Length; i++)
            {
                if (rule.ItemsElementName[i] == ItemsChoiceType.minimum)
                    min = rule.Items[i];
                else if (rule.ItemsElementName[i] == ItemsChoiceType.maximum)
                    max = rule.Items[i];
            }
            // The element label comes from the rule's element enum via ToString, and the resulting
            // limits are expressed in percent.
            return new SimpleElementRangeSpecification(new Element(rule.element.ToString()), min, max, Unit.PERCENT);
        }

        /// <summary>
        /// Gets the name of the alloy.
        /// </summary>
        /// <param name="alloy">The alloy.</param>
        /// <returns>The display name of the alloy</returns>
        private string getAlloyName(Alloy alloy)
        {
            // Falls back to the internal name when the display name is null or empty, so a match
            // always shows one label, whichever field the device filled.
            if (!string.IsNullOrEmpty(alloy.displayName))
                return alloy.displayName;
            return alloy.name;
        }

        /// <summary>
        /// Gets the result.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <returns>A Generalized Reading Result MinMax object</returns>
        private Elemental.Generalized.Reading.Result.MinMax getResult(V15.Result.Component component)
        {
            var data = new DataCollection<DataEntry, DataEntryId>();
            // Each element result carries its own detail collection. The non-detect flag,
            // wavelength window and intensity are always added.
            data.Add(new DataEntry(DataEntryId.KATANA_NON_DETECT, component.nonDetect));
            data.Add(new DataEntry(DataEntryId.KATANA_START_WAVELENGTH, component.startWavelength));
            data.Add(new DataEntry(DataEntryId.KATANA_STOP_WAVELENGTH, component.stopWavelength));
            data.Add(new DataEntry(DataEntryId.KATANA_INTENSITY, component.intensity));
            var ratio = component?.ratio;
            if (ratio != null)
            {
                data.Add(new DataEntry(DataEntryId.KATANA_RATIO, ratio.Value));
                // A ratio error of exactly 0 is not recorded, while any other value is added
                // alongside the ratio.
                if (component.ratio.error != 0)
                    data.Add(new DataEntry(DataEntryId.KATANA_RATIO_ERROR, ratio.error));
            }
            // Center, minimum and maximum become the MinMax value and its bounds in percent, named
            // by the element enum's ToString.
            return new Elemental.Generalized.Reading.Result.MinMax(
                component.element.ToString(), component.center, component.minimum, component.maximum, Unit.PERCENT, data);
        }

        /// <summary>
        /// Gets the user data entry.
        /// </summary>
        /// <param name="dataEntryResponse">The data entry response.</param>
        /// <returns>A Generalized User data entry</returns>
        private Elemental.Generalized.Data.UserDataEntry<string> getUserDataEntry(DataEntryResponse1 dataEntryResponse)
        {
            // The prompt text becomes the key and the operator's answer the value, with false as
            // the third argument for every entry built here.
            return new Elemental.Generalized.Data.UserDataEntry<string>(dataEntryResponse.prompt, dataEntryResponse.Value, false);
        }

        #endregion Private methods
    }
}
