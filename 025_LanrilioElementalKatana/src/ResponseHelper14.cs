/*
 * Turns version 1.4 socket messages from a spectrometer device into the shared Device,
 * QueryReading, Reading, SpectrometerInfo and Error types. Every public method except
 * GetMessageType unwraps the message through getMessageAsResponse, which throws unless the item is
 * a Response. Callers classify a message with GetMessageType and GetResponseType, then call the
 * matching getter, and most getters throw when the section they need is absent. Readings follow a
 * sequence: GetQueryReadings lists the scans, GetReadingImagesToDownload names the header images
 * to fetch, and GetReading (or GetQueryReadingWithReading) passes the pieces to
 * getReadingFromResultScanData, which assembles the Reading. The class has no fields, so one
 * instance can serve any number of messages.
 */
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Katana.V14.Result;
using Lanrilio.Elemental.Katana.V14.Types;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanrilio.Extentions;
using Lanrilio.Elemental.Katana.V14.Socket;
using Lanrilio.Elemental.Generalized.Data;
using Error = Lanrilio.Elemental.Katana.Universal.Error;
using SpectrometerInfo = Lanrilio.Elemental.Katana.Universal.SpectrometerInfo;
using Logger = NLog.Logger;
using LogManager = NLog.LogManager;
using ResultScanEntry = Lanrilio.Elemental.Katana.V14.Socket.ResultScanEntry;

namespace Lanrilio.Elemental.Katana
{
    /// <summary>
    /// IResponse implementation for protocol version 1.4; every conversion depends only on the
    /// message and arguments passed in.
    /// </summary>
    public class ResponseHelper14 : IResponse
    {

        public ResponseHelper14()
        {
        }

        /// <summary>
        /// Compares the exact runtime type of the message item with the three socket types, so a
        /// derived type would not match any branch and would be reported as Unsupported.
        /// </summary>
        public MessageType GetMessageType(IMessage message)
        {
            var type = message?.Item?.GetType();

            if (type.Equals(typeof(Lanrilio.Elemental.Katana.V14.Socket.Command)))
                return MessageType.Command;
            else if (type.Equals(typeof(Lanrilio.Elemental.Katana.V14.Socket.Response)))
                return MessageType.Response;
            else if (type.Equals(typeof(Lanrilio.Elemental.Katana.V14.Socket.Status)))
                return MessageType.Status;
            else
                return MessageType.Unsupported;
        }

        /// <summary>
        /// The checks run top to bottom and the first match wins, so order decides overlaps. A
        /// response with errorSpecified set is Error even if it also carries settings. One with
        /// resultScanList is QueryReading even if resultScanData is also present. resultScanData
        /// together with resultScanEntry gives QueryReadingAndReading, which is the case
        /// GetQueryReadingWithReading handles. A response with none of these set is Empty.
        /// </summary>
        public ResponseType GetResponseType(IMessage message)
        {
            var responseItem = getMessageAsResponse(message);

            if (responseItem.errorSpecified)
                return ResponseType.Error;
            else if (responseItem.settings != null)
                return ResponseType.Settings;
            else if (responseItem.dataEntryPrompts != null)
                return ResponseType.DataEntryPrompts;
            else if (responseItem.resultScanList != null)
                return ResponseType.QueryReading;
            else if (responseItem.resultScanData != null && responseItem.resultScanEntry == null)
                return ResponseType.Reading;
            else if (responseItem.resultScanData != null && responseItem.resultScanEntry != null)
                return ResponseType.QueryReadingAndReading;
            else if (responseItem.spectrometerInfo != null)
                return ResponseType.SpectrometerInfo;
            else
                return ResponseType.Empty;
        }

        [Obsolete("Please switch to enum version.")]
        public bool IsError(IMessage message, out string errorMesage)
        {
            var responseItem = getMessageAsResponse(message);

            // The error text comes from the enum's ToString and is filled in whether or not
            // errorSpecified is set, so callers should look at the returned flag first.
            errorMesage = responseItem.error.ToString();
            return responseItem.errorSpecified;
        }

        /// <summary>
        /// Returns false with Error.None when errorSpecified is clear. Otherwise it maps each
        /// listed ErrorResponse member to the universal Error of the same name and returns true.
        /// </summary>
        public bool IsError(IMessage message, out Error error)
        {
            var responseItem = getMessageAsResponse(message);

            if (!responseItem.errorSpecified)
            {
                error = Error.None;
                return false;
            }

            switch (responseItem.error)
            {
                case ErrorResponse.InvalidPassword:
                    error = Error.InvalidPassword;
                    break;
                case ErrorResponse.InsufficientPermissions:
                    error = Error.InsufficientPermissions;
                    break;
                case ErrorResponse.NoSuchResult:
                    error = Error.NoSuchResult;
                    break;
                case ErrorResponse.ErrorFetchingResult:
                    error = Error.ErrorFetchingResult;
                    break;
                case ErrorResponse.NoSuchMatrix:
                    error = Error.NoSuchMatrix;
                    break;
                case ErrorResponse.NoSuchStandard:
                    error = Error.NoSuchStandard;
                    break;
                case ErrorResponse.UnabletoCalibrateMatrix:
                    error = Error.UnabletoCalibrateMatrix;
                    break;
                case ErrorResponse.UnknownCommand:
                    error = Error.UnknownCommand;
                    break;
                case ErrorResponse.AlreadyStarted:
                    error = Error.AlreadyStarted;
                    break;
                case ErrorResponse.UnabletoTakeScan:
                    error = Error.UnabletoTakeScan;
                    break;
                case ErrorResponse.LaserError:
                    error = Error.LaserError;
                    break;
                case ErrorResponse.WirelessConfigurationError:
                    error = Error.WirelessConfigurationError;
                    break;
                case ErrorResponse.NoSuchCalFactorGroup:
                    error = Error.NoSuchCalFactorGroup;
                    break;
                case ErrorResponse.NoSuchDataEntryPrompt:
                    error = Error.NoSuchDataEntryPrompt;
                    break;
                case ErrorResponse.CanNotDeleteDataEntryPrompt:
                    error = Error.CanNotDeleteDataEntryPrompt;
                    break;
                case ErrorResponse.InvalidDataEntryResponse:
                    error = Error.InvalidDataEntryResponse;
                    break;
                case ErrorResponse.SystemCommandFailed:
                    error = Error.SystemCommandFailed;
                    break;
                // An error code with no universal counterpart is still reported as an error, as
                // Unsupported, so the method returns true for every response whose errorSpecified
                // is set.
                default:
                    error = Error.Unsupported;
                    break;
            }

            return true;
        }

        /// <summary>
        /// Drops IsError's flag and relies on Error.None meaning no error, so the caller gets a
        /// single value to switch on.
        /// </summary>
        public Universal.Error GetError(IMessage message)
        {
            Error error;
            IsError(message, out error);
            return error;
        }

        /// <summary>
        /// Extracts only the serial number, read as settings.serialNumber.Value without a null
        /// check, and throws when the response has no settings.
        /// </summary>
        [Obsolete("Please swith to GetDevice(IMessage message) which returns a Universal.Settings object.")]
        public void GetSettings(IMessage message, out string serialNumber)
        {

            var responseItem = getMessageAsResponse(message);
            if (responseItem.settings == null)
                throw new Exception("No version 1.4 settings in response");

            var settings = responseItem.settings;
            serialNumber = settings.serialNumber.Value;
        }

        /// <summary>
        /// The serial number is required and is read without a null check. Every other setting is
        /// copied through ?. so an element missing from the XML leaves that property null instead
        /// of failing. BackgroundCorrectionEnabled is copied directly.
        /// </summary>
        public Device GetDevice(IMessage message)
        {
            var responseItem = getMessageAsResponse(message);
            if (responseItem.settings == null)
                throw new Exception("No version 1.4 settings in response");
            var settings = responseItem.settings;

            var Device = new Device(settings.serialNumber.Value)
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

            int numAverages;
            // numAverages arrives as text and is copied only when it parses as an int. For example
            // "16" sets NumberOfAverages to 16, while "abc" or a missing element leaves the
            // property unassigned.
            if (settings.numAverages?.Value != null && int.TryParse(settings.numAverages.Value, out numAverages))
                Device.NumberOfAverages = numAverages;

            return Device;
        }

        /// <summary>
        /// Produces one QueryReading per result scan entry, in list order. Serial number and device
        /// type come from the device argument, not from the message. Each entry's id and fileIndex
        /// go through int.Parse in getQueryReading, so a non-numeric value fails the whole call.
        /// </summary>
        public QueryReading[] GetQueryReadings(IMessage message, Device device)
        {
            var responseItem = getMessageAsResponse(message);

            if (responseItem.resultScanList == null)
                throw new Exception("No version 1.4 settings in response");

            return responseItem.resultScanList.Select(resultScanEntry => getQueryReading(resultScanEntry, device)).ToArray();

        }

        /// <summary>
        /// Returns the Value of each header data entry of type Image, in header order. These are
        /// the images the caller downloads and then passes to GetReading. When the header or its
        /// dataEntry list is absent, the result is null rather than an empty array.
        /// </summary>
        public string[] GetReadingImagesToDownload(IMessage message)
        {
            var responseItem = getMessageAsResponse(message);

            if (responseItem.resultScanData == null)
                throw new Exception("No version 1.4 result in response");

            var dataEntriesResponse = responseItem?.resultScanData?.header?.dataEntry;

            return dataEntriesResponse?.Where(entry => entry.type == DataEntryType.Image).Select(entry => entry.Value).ToArray();

        }

        public Lanrilio.Elemental.Generalized.Reading GetReading(IMessage message, QueryReading queryReading, Image[] downloadedImages)
        {
            var responseItem = getMessageAsResponse(message);

            if (responseItem?.resultScanData == null)
                throw new Exception("No version 1.4 result in response");

            var header = responseItem.resultScanData.header;
            var results = responseItem.resultScanData.results;
            // A direct cast, so an Item of some other type throws InvalidCastException here,
            // before any other checks.
            var singleAxisData = (SingleAxisData)responseItem.resultScanData.Item;
            // The reading is treated as a system check purely by file name. For example
            // "scan_07_System-Check.xml" matches, while "scan_07.xml" does not.
            var isSystemCheck = queryReading != null && queryReading.XmlFileName.EndsWith("_System-Check.xml");

            // Without a query reading, header or results the method returns null rather than
            // throwing. The scan id is parsed with int.Parse to become the reading number, and the
            // scan name is passed as the user name, which is later stored under KATANA_SCAN_NAME.
            if (queryReading != null && header != null && results != null)
                return getReadingFromResultScanData(queryReading, downloadedImages, header, results, singleAxisData, int.Parse(responseItem.resultScanData.id), responseItem.resultScanData.name, isSystemCheck);

            return null;

        }

        /// <summary>
        /// For a QueryReadingAndReading response, the query reading is built from the message's own
        /// resultScanEntry and the same message is then parsed as a reading. This saves the
        /// separate list request that GetQueryReadings would need.
        /// </summary>
        public Lanrilio.Elemental.Generalized.Reading GetQueryReadingWithReading(IMessage message, Device device, Image[] downloadedImages)
        {
            var responseItem = getMessageAsResponse(message);
            var queryReading = getQueryReading(responseItem.resultScanEntry, device);

            return GetReading(message, queryReading, downloadedImages);


        }

        public string[] GetDataEntryPromts(IMessage message)
        {
            var responseItem = getMessageAsResponse(message);

            if (responseItem.dataEntryPrompts == null)
                throw new Exception("No version 1.4 data entry prompts in response");

            // Keeps only prompts whose numeric type is 0 and that are enabled, and returns their
            // prompt text in the order received.
            return responseItem.dataEntryPrompts.Where(dep => dep.type == 0 && dep.enabled).Select(dep => dep.prompt).ToArray();
        }

        /// <summary>
        /// Unlike the other getters, this one does not throw when spectrometerInfo or its detector
        /// is missing. The ?? turns a missing pixel count into an empty string, which TryParse
        /// rejects, so NumberOfPixels then keeps its default.
        /// </summary>
        public SpectrometerInfo GetSpectrometerInfo(IMessage message)
        {
            var info = getMessageAsResponse(message)?.spectrometerInfo;
            var universalSpectrometerInfo = new SpectrometerInfo();

            int numberOfPixels;
            if (int.TryParse((info?.detector?.pixels) ?? string.Empty, out numberOfPixels))
                universalSpectrometerInfo.NumberOfPixels = numberOfPixels;

            return universalSpectrometerInfo;
        }

        #region Internal Functions

        /// <summary>
        /// Builds a Reading from parts already extracted from a response. It collects device-side
        /// data entries (identity, alloy matches, environment, laser, spectrometer settings,
        /// spectrum, first camera image), user data entries from the header, and one MinMax result
        /// per component. The additional data entry collection is created empty and passed through
        /// unchanged. The three null checks come first because queryReading's timestamp, device
        /// type and serial number are used in the final constructor call.
        /// </summary>
        internal Lanrilio.Elemental.Generalized.Reading getReadingFromResultScanData(QueryReading queryReading, Image[] images, Header header, Results results, SingleAxisData singleAxisData, int readingNumber, string userName, bool isSystemCheck)
        {
            if (queryReading == null)
                throw new ArgumentNullException("QueryReading must not be null");

            if (header == null)
                throw new ArgumentNullException("Header must not be null");

            if (results == null)
                throw new ArgumentNullException("Results must not be null");

            Lanrilio.Elemental.Generalized.Reading.ReadingType readingType = isSystemCheck ? Reading.ReadingType.DEVICE_SYSTEM_CHECK : Reading.ReadingType.DEVICE_READING;

            var environment = header?.environment;

            var dataEntriesResponse = header?.dataEntry;

            var laser = header?.laser;

            var spectrometer = header?.spectrometer;

            var alloyMatches = results?.alloyMatches;

            // Only the components of the first composition are used. When composition is null or
            // empty, components stays null and the reading gets an empty result list.
            var components = results?.composition?.Any() == true ? results?.composition[0]?.component : null;

            var dataEntries = new DataCollection<DataEntry, DataEntryId>();
            var additionalDataEntries = new DataCollection<AdditionalDataEntry, AdditionalDataEntryId>();

            // Identity entries are added only when their source value is present. The unit entry
            // below is always added as percent, which matches the unit given to every element
            // result and specification.
            if (queryReading?.User != null)
                dataEntries.Add(new DataEntry(DataEntryId.USER_LOGIN, queryReading.User));
            if (userName != null)
                dataEntries.Add(new DataEntry(DataEntryId.KATANA_SCAN_NAME, userName));
            if (queryReading?.XmlFileName != null)
                dataEntries.Add(new DataEntry(DataEntryId.KATANA_XML_FILE_NAME, queryReading.XmlFileName));
            if (results?.selectedMatrix != null)
                dataEntries.Add(new DataEntry(DataEntryId.KATANA_SELECTED_MATRIX, results.selectedMatrix));
            dataEntries.Add(new DataEntry(DataEntryId.UNIT, Lanrilio.Elemental.Unit.PERCENT));


            if (alloyMatches != null)
            {
                // Matches are capped at nine. With 12 alloy matches, NUMBER_OF_MATCHES is 9 and
                // entries exist for indexes 0 to 8; with 3 matches, the count is 3. Each match's
                // entries carry its index i, so names, qualities and specifications line up by
                // position.
                var count = Math.Min(9, alloyMatches.Length);
                dataEntries.Add(new DataEntry(DataEntryId.NUMBER_OF_MATCHES, count));

                for (int i = 0; i < count; i++)
                    dataEntries.AddArray(getAlloyMatch(alloyMatches[i], i));
            }

            if (environment != null)
            {
                // The environment readings are added whenever environment exists. The internal
                // temperature is optional and is added only when its Specified flag is set,
                // following the XmlSerializer pattern for optional value types.
                dataEntries.Add(new DataEntry(DataEntryId.KATANA_ENVIRONMENT_SPECTROMETER_TEMPERATURE, environment.spectrometerTemperature));
                if (environment.spectrometerInternalTemperatureSpecified)
                    dataEntries.Add(new DataEntry(DataEntryId.KATANA_ENVIRONMENT_SPECTROMETER_INTERNAL_TEMPERATURE, environment.spectrometerInternalTemperature));
                dataEntries.Add(new DataEntry(DataEntryId.KATANA_ENVIRONMENT_UPWARD_TEMPERATURE, environment.upwardTemperature));
                dataEntries.Add(new DataEntry(DataEntryId.KATANA_ENVIRONMENT_AMBIENT_LASER_CENTER_TEMPERATURE, environment.ambientLaserCenterTemperature));
                dataEntries.Add(new DataEntry(DataEntryId.KATANA_ENVIRONMENT_AMBIENT_LASER_EDGE_TEMPERATURE, environment.ambientLaserEdgeTemperature));
                dataEntries.Add(new DataEntry(DataEntryId.KATANA_ENVIRONMENT_TEC_TEMPERATURE, environment.tecTemperature));
                dataEntries.Add(new DataEntry(DataEntryId.KATANA_ENVIRONMENT_TEC_CURRENT, environment.tecCurrent));
            }

            if (laser != null)
            {
                dataEntries.Add(new DataEntry(DataEntryId.KATANA_LASER_PUMP_PULSE_DURATION, laser.pumpPulseDuration));
                dataEntries.Add(new DataEntry(DataEntryId.KATANA_LASER_PULSE_FREQUENCY, laser.pulseFrequency));
                dataEntries.Add(new DataEntry(DataEntryId.KATANA_LASER_CURRENT, laser.current));
                // Drill-down is added only when specified and is translated through getDrillDown,
                // so an unlisted value becomes DEFAULT.
                if (laser.drillDownSpecified)
                    dataEntries.Add(new DataEntry(DataEntryId.KATANA_LASER_DRILLDOWN, getDrillDown(laser.drillDown)));
            }

            if (spectrometer != null)
            {
                dataEntries.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SERIAL, spectrometer.serial));
                var detector = spectrometer.detector;
                if (detector != null)
                {
                    dataEntries.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_DETECTOR_PIXELS, detector.pixels));
                    dataEntries.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_DETECTOR_TYPE, detector.type));
                }

                var settings = spectrometer.settings;
                if (settings != null)
                {
                    // adcBits, integrationDelay and numAverages are parsed with Parse rather than
                    // TryParse, so a missing or malformed value throws and the whole reading
                    // fails. integrationDelay is parsed with the invariant culture, as the device
                    // writes it with a decimal point.
                    dataEntries.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_ADC_BITS, int.Parse(settings.adcBits)));
                    dataEntries.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_INTEGRATION_DELAY, float.Parse(settings.integrationDelay, CultureInfo.InvariantCulture)));
                    dataEntries.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_INTEGRATION_TIME, settings.integrationTime));
                    dataEntries.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_NUM_AVERAGES, int.Parse(settings.numAverages)));
                    dataEntries.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_PRESCAN_ENABLED, settings.prescanEnabled));
                    dataEntries.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_SATURATION_DETECTION_ENABLED, settings.saturationDetectionEnabled));
                    // Unlike adcBits and numAverages above, range bounds use TryParse, so a
                    // missing or non-numeric min or max is simply left out.
                    var range = settings.range;
                    if (range != null)
                    {
                        int min;
                        if (int.TryParse(range.min, out min))
                            dataEntries.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_RANGE_MIN, min));
                        int max;
                        if (int.TryParse(range.max, out max))
                            dataEntries.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_RANGE_MAX, max));
                    }

                    var darkCorrection = settings.darkCorrection;
                    int percent;
                    // The percent is recorded only when dark correction is present, enabled and
                    // numeric. Enabled with "10" gives 10; disabled gives no entry at all, not 0.
                    if (darkCorrection != null && darkCorrection.Value && int.TryParse(darkCorrection.percent, out percent))
                        dataEntries.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_DARK_CORRECTION_PERCENT, percent));

                    var smoothing = settings.smoothing;
                    if (smoothing != null)
                    {
                        if (smoothing.type != null)
                            dataEntries.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_SMOOTHING_TYPE, smoothing.type));
                        int pixels;
                        // Smoothing pixels are parsed leniently, while the smoothing type is
                        // copied as text whenever it is set.
                        if (int.TryParse(smoothing.pixels, out pixels))
                            dataEntries.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_SMOOTHING_PIXELS, pixels));
                    }

                }

                var wavelengthCalibration = spectrometer.wavelengthCalibration;
                if (wavelengthCalibration != null)
                {
                    // ORDERS records how many coefficients there are. Each coefficient is then
                    // stored as a float under ORDER, with the lambda's i as its index.
                    if (wavelengthCalibration.coefficients?.Any() == true)
                    {
                        dataEntries.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_WAVELENGTH_CALIBRATION_ORDERS, wavelengthCalibration.coefficients.Length));
                        wavelengthCalibration.coefficients.For((coefficient, i) =>
                        {
                            dataEntries.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_WAVELENGTH_CALIBRATION_ORDER, (float)coefficient.Value, i));
                        });
                    }
                    // Correlation and standard deviation are optional value types, so they are
                    // added only when their Specified flags are set.
                    if (wavelengthCalibration.correlationSpecified)
                        dataEntries.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_WAVELENGTH_CALIBRATION_CORRELATION, wavelengthCalibration.correlation));
                    if (wavelengthCalibration.stdDevSpecified)
                        dataEntries.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_WAVELENGTH_CALIBRATION_STD_DEV, wavelengthCalibration.stdDev));

                }

            }

            // The pixel points (wavelength, original, dark, corrected) are serialized into a
            // single KATANA_SPECTRA entry at index 0. Any exception while building or serializing
            // is caught and ignored, so a bad spectrum leaves the reading without spectra instead
            // of failing it.
            if (singleAxisData != null)
                try
                {
                    dataEntries.Add(new DataEntry(DataEntryId.KATANA_SPECTRA, new Spectrum(singleAxisData.pixel.Select(pix => new Spectrum.Point(pix.wave, pix.orig, pix.dark, pix.corr)).ToArray()).Serialize(), 0));
                }
                catch (Exception)
                {
                }

            // User-entered header values are kept apart from device data entries, in a collection
            // keyed by string.
            var userDataEntries = new DataCollection<UserDataEntry<string>, string>();

            // Only header entries whose type value is 0 or that are Numeric become user data
            // entries. Image entries are excluded here because the downloaded images are attached
            // separately below.
            if (dataEntriesResponse != null)
                userDataEntries.AddArray(
                    dataEntriesResponse.Where(entry => (int)entry.type == 0 || entry.type == DataEntryType.Numeric)
                        .Select(entry => getUserDataEntry(entry)).ToArray());

            // Only the first downloaded image is attached as CAMERA_IMAGE; any further images are
            // not stored. A null or empty array adds nothing.
            if (images != null && images.Any())
            {
                dataEntries.Add(images.Select(image => new DataEntry(DataEntryId.CAMERA_IMAGE, image)).FirstOrDefault());
            }


            // Starts as an empty array so the Reading always receives a results array, even when
            // no components were found.
            Reading.Result[] readingResults = new Reading.Result[] { };

            if (components != null) {
                readingResults = components.Select(component => getResult(component)).ToArray();
            }

            // Readings from this protocol always carry no flags and are sourced from the device.
            return new Reading(readingNumber, queryReading.TimeStamp, queryReading.DeviceType, queryReading.SerialNumber, readingType, Reading.ReadingFlags.NONE, ReadingSource.DEVICE, dataEntries, userDataEntries, additionalDataEntries, readingResults);

        }
        #endregion

        #region Private Functions
        private Response getMessageAsResponse(IMessage message)
        {

            // Because of as, a null message, a null item and an item of another type all end in
            // the same exception. GetResponseType and every getter rely on this to reject
            // non-Response messages.
            var responseItem = message?.Item as Response;
            if (responseItem == null)
                throw new Exception("Could not get the message item as version 1.4 response.");
            else
                return responseItem;

        }

        /// <summary>
        /// Any drill-down value not listed maps to Default instead of throwing.
        /// </summary>
        private Lanrilio.Elemental.Katana.DrillDown getDrillDown(LaserDrillDown drillDown)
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
        /// id and fileIndex arrive as strings and go through int.Parse, so a non-numeric value
        /// throws FormatException. Serial number and device type come from the caller's device,
        /// because the scan entry does not carry them.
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
                resultScanEntry.archived);
        }

        /// <summary>
        /// Returns the entries for one alloy match, all tagged with the same index so they line up
        /// with the other matches. Name and quality are added only when the alloy is present, and
        /// matrix and naming standard are skipped when empty.
        /// </summary>
        private DataEntry[] getAlloyMatch(AlloyMatch alloyMatch, int index)
        {
            var dataEntries = new List<DataEntry>();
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

            //SimpleMaterial
            if (alloy?.Items != null && alloy.Items.Any())
            {
                var simpleMaterial = new SimpleMaterial(getAlloyName(alloy), alloy.Items.Select(item => getElementSpecification(item as V14.Types.SingleRule)).ToList());

                dataEntries.Add(new DataEntry(DataEntryId.MATCH_SPECIFICATIONS, simpleMaterial.Serialize(), index));
            }

            return dataEntries.ToArray();
        }

        /// <summary>
        /// Turns one alloy rule into a percent range for its element, named by the element enum's
        /// ToString. If a bound appears more than once in the rule, the later entry wins, because
        /// each pass of the loop overwrites it.
        /// </summary>
        private static IElementRangeSpecification getElementSpecification(SingleRule rule)
        {
            var min = 0f;
            float? max = null;
            // ItemsElementName and Items are parallel arrays: entry i says whether Items[i] is the
            // minimum or the maximum. A minimum that is not present stays 0, so a rule with only a
            // maximum of 5 becomes the range 0 to 5 percent; a maximum that is not present stays null.
            for (int i = 0; i < rule.ItemsElementName.Length; i++)
            {
                if (rule.ItemsElementName[i] == ItemsChoiceType.minimum)
                    min = rule.Items[i];
                else if (rule.ItemsElementName[i] == ItemsChoiceType.maximum)
                    max = rule.Items[i];
            }
            return new SimpleElementRangeSpecification(new Element(rule.element.ToString()), min, max, Unit.PERCENT);
        }

        /// <summary>
        /// Prefers the display name and falls back to name when the display name is null or empty,
        /// so match names and material names agree.
        /// </summary>
        private string getAlloyName(Alloy alloy)
        {
            if (!string.IsNullOrEmpty(alloy.displayName))
                return alloy.displayName;
            else
                return alloy.name;
        }

        /// <summary>
        /// Builds one element result from a component: center, minimum and maximum in percent,
        /// named by the element enum's ToString. The non-detect flag, start and stop wavelengths
        /// and intensity are always attached as detail entries.
        /// </summary>
        private Lanrilio.Elemental.Generalized.Reading.Result.MinMax getResult(Component component)
        {

            var componentResults = new DataCollection<DataEntry, DataEntryId>()
            {
                new DataEntry(DataEntryId.KATANA_NON_DETECT, component.nonDetect),
                new DataEntry(DataEntryId.KATANA_START_WAVELENGTH, component.startWavelength),
                new DataEntry(DataEntryId.KATANA_STOP_WAVELENGTH, component.stopWavelength),
                new DataEntry(DataEntryId.KATANA_INTENSITY, component.intensity)
            };

            var ratio = component?.ratio;
            // The ratio is attached when present, and its error only when nonzero, so a ratio
            // error of exactly 0 leaves no KATANA_RATIO_ERROR entry.
            if (ratio != null)
            {
                componentResults.Add(new DataEntry(DataEntryId.KATANA_RATIO, ratio.Value));
                if (component.ratio.error != 0)
                    componentResults.Add(new DataEntry(DataEntryId.KATANA_RATIO_ERROR, ratio.error));
            }

            return new Lanrilio.Elemental.Generalized.Reading.Result.MinMax(
                            component.element.ToString(),
                            component.center,
                            component.minimum,
                            component.maximum,
                            Lanrilio.Elemental.Unit.PERCENT,
                            componentResults);
        }

        /// <summary>
        /// Pairs a header entry's prompt with the value entered for it. The entry's type is not
        /// carried over, so text and numeric entries look the same after conversion.
        /// </summary>
        private UserDataEntry<string> getUserDataEntry(DataEntryResponse1 dataEntryResponse)
        {
            return new UserDataEntry<string>(dataEntryResponse.prompt, dataEntryResponse.Value, false);
        }

        #endregion

    }
}
