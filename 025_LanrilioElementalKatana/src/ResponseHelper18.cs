/*
 * Turns response messages received over a socket into the program's device-independent model. It
 * classifies a message, maps its error code, and builds Device, QueryReading, Reading and
 * SpectrometerInfo objects from the V18 protocol types. Every public reader first unwraps the
 * message through getMessageAsResponse, which throws unless the item is a V18.Socket.Response.
 * GetResponseType tells which getter fits a response. GetReadingImagesToDownload lists the image
 * names whose downloaded images GetReading can later receive. The class keeps no fields, so calls
 * share no state and may come in any order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Extentions;
using Lanrilio.Elemental.Katana.Universal;

namespace Lanrilio.Elemental.Katana
{
	/// <summary>
	/// Implements IResponse for the V18 message types. It is stateless, so one instance can serve
	/// any number of messages and callers.
	/// </summary>
	public class ResponseHelper18 : IResponse
    {
        public ResponseHelper18()
        {
            
        }

        /// <summary>
        /// Compares the exact runtime type of message.Item with three V18 socket types. A subclass
        /// of one of them does not match and is reported as Unsupported, like any other item.
        /// </summary>
        public MessageType GetMessageType(IMessage message)
        {
            var type = message?.Item?.GetType();

            if (type.Equals(typeof(V18.Socket.Command)))
                return MessageType.Command;
            if (type.Equals(typeof(V18.Socket.Response)))
                return MessageType.Response;
            if (type.Equals(typeof(V18.Socket.Status)))
                return MessageType.Status;

            return MessageType.Unsupported;
        }


        /// <summary>
        /// The checks run in a fixed priority and the first match wins. A response carrying both an
        /// error and settings reports Error, and one with settings and prompts reports Settings.
        /// Scan data alone gives Reading, while scan data plus a resultScanEntry gives
        /// QueryReadingAndReading. A response with none of the checked parts is Empty.
        /// </summary>
        public ResponseType GetResponseType(IMessage message)
        {
            var response = getMessageAsResponse(message);

            // The error value only counts when errorSpecified is set, so that flag, not the enum
            // value, decides.
            if (response.errorSpecified)
                return ResponseType.Error;
            if (response.settings != null)
                return ResponseType.Settings;
            if (response.dataEntryPrompts != null)
                return ResponseType.DataEntryPrompts;
            if (response.resultScanList != null)
                return ResponseType.QueryReading;
            if (response.resultScanData != null && response.resultScanEntry == null)
                return ResponseType.Reading;
            if (response.resultScanData != null && response.resultScanEntry != null)
                return ResponseType.QueryReadingAndReading;
            if (response.spectrometerInfo != null)
                return ResponseType.SpectrometerInfo;
            
            return ResponseType.Empty;
        }

        /// <summary>
        /// errorMesage always receives the enum name of response.error, even when no error is
        /// flagged. Callers must test the return value before trusting the text.
        /// </summary>
        [Obsolete("Please switch to enum version.")]
        public bool IsError(IMessage message, out string errorMesage)
        {
            var response = getMessageAsResponse(message);
            errorMesage = response.error.ToString();
            return response.errorSpecified;
        }

        /// <summary>
        /// Maps each V18 ErrorResponse to the Universal.Error of the same name. With no error
        /// flagged it yields None and returns false. A flagged code that has no case here still
        /// returns true, but with Unsupported.
        /// </summary>
        public bool IsError(IMessage message, out Universal.Error error)
        {
            var response = getMessageAsResponse(message);

            if (!response.errorSpecified)
            {
                error = Universal.Error.None;
                return false;
            }

            switch (response.error)
            {
                case V18.Socket.ErrorResponse.InvalidPassword:
                    error = Universal.Error.InvalidPassword;
                    break;
                case V18.Socket.ErrorResponse.InsufficientPermissions:
                    error = Universal.Error.InsufficientPermissions;
                    break;
                case V18.Socket.ErrorResponse.NoSuchResult:
                    error = Universal.Error.NoSuchResult;
                    break;
                case V18.Socket.ErrorResponse.ErrorFetchingResult:
                    error = Universal.Error.ErrorFetchingResult;
                    break;
                case V18.Socket.ErrorResponse.NoSuchMatrix:
                    error = Universal.Error.NoSuchMatrix;
                    break;
                case V18.Socket.ErrorResponse.NoSuchStandard:
                    error = Universal.Error.NoSuchStandard;
                    break;
                case V18.Socket.ErrorResponse.UnabletoCalibrateMatrix:
                    error = Universal.Error.UnabletoCalibrateMatrix;
                    break;
                case V18.Socket.ErrorResponse.UnknownCommand:
                    error = Universal.Error.UnknownCommand;
                    break;
                case V18.Socket.ErrorResponse.AlreadyStarted:
                    error = Universal.Error.AlreadyStarted;
                    break;
                case V18.Socket.ErrorResponse.UnabletoTakeScan:
                    error = Universal.Error.UnabletoTakeScan;
                    break;
                case V18.Socket.ErrorResponse.LaserError:
                    error = Universal.Error.LaserError;
                    break;
                case V18.Socket.ErrorResponse.WirelessConfigurationError:
                    error = Universal.Error.WirelessConfigurationError;
                    break;
                case V18.Socket.ErrorResponse.NoSuchCalFactorGroup:
                    error = Universal.Error.NoSuchCalFactorGroup;
                    break;
                case V18.Socket.ErrorResponse.NoSuchDataEntryPrompt:
                    error = Universal.Error.NoSuchDataEntryPrompt;
                    break;
                case V18.Socket.ErrorResponse.CanNotDeleteDataEntryPrompt:
                    error = Universal.Error.CanNotDeleteDataEntryPrompt;
                    break;
                case V18.Socket.ErrorResponse.InvalidDataEntryResponse:
                    error = Universal.Error.InvalidDataEntryResponse;
                    break;
                case V18.Socket.ErrorResponse.SystemCommandFailed:
                    error = Universal.Error.SystemCommandFailed;
                    break;
                case V18.Socket.ErrorResponse.UnabletoComputeAverage:
                    error = Universal.Error.UnabletoComputeAverage;
                    break;
                case V18.Socket.ErrorResponse.UnabletoCancelScan:
                    error = Universal.Error.UnabletoCancelScan;
                    break;
                default:
                    error = Universal.Error.Unsupported;
                    break;
            }

            return true;
        }

        /// <summary>
        /// Discards IsError's boolean, so Universal.Error.None is the only sign that no error was
        /// flagged. A message that is not a response still throws.
        /// </summary>
        public Universal.Error GetError(IMessage message)
        {
            Universal.Error error;
            IsError(message, out error);
            return error;
        }

        [Obsolete("Please swith to GetDevice(IMessage message) which returns a Universal.Settings object.")]
        public void GetSettings(IMessage message, out string serialNumber)
        {
            var response = getMessageAsResponse(message);

            if (response.settings == null)
                throw new Exception("No version 1.7 settings in response");
            
            serialNumber = response.settings.serialNumber.Value;
        }
        
                
        /// <summary>
        /// Builds a Device from the settings block, with the serial number as the one required
        /// field. Every other element is read through ?. so a missing element leaves that property
        /// null rather than throwing.
        /// </summary>
        public Device GetDevice(IMessage message)
        {
			var settingsMessage = getMessageAsResponse(message)?.settings;

			if (settingsMessage == null)
				throw new Exception("No version 1.7 settings in response");

			// serialNumber is dereferenced without a null check, so settings without it throw a
			// NullReferenceException.
			var settings = new Device(settingsMessage.serialNumber.Value)
			{
				UniqueId = settingsMessage.uniqueID?.Value,
				LaserCurrent = settingsMessage.laserCurrent?.Value,
				LaserCurrentConversion = settingsMessage.laserCurrentConversion?.Value,
				TecSetPoint = settingsMessage.tecSetPoint?.Value,
				LaserDelay = settingsMessage.laserDelay?.Value,
				ActiveNamingStandard = settingsMessage.activeNamingStandard?.name,
				IntegrationTime = settingsMessage.integrationTime?.Value,
				DarkCorrection= settingsMessage.darkCorrection?.Value,
				UserTag = settingsMessage.userTag?.Value,
				ActiveCalFactorGroup = settingsMessage.activeCalFactorGroup?.Value,
				LaserPulseFrequency = settingsMessage.laserPulseFrequency?.Value,
				DrillDownFrequency = settingsMessage.drillDownFrequency?.Value,
				LaserPulseDuration = settingsMessage.laserPulseDuration?.Value,
				NoSampleThreshold = settingsMessage.noSampleThreshold?.Value,
				BackgroundCorrectionEnabled = settingsMessage.backgroundCorrectionEnabled?.Value
			};

			// When the element is absent the Device keeps its own default baseline method.
			// NOT_SPECIFIED is set only for a present element whose value is neither EWMA nor
			// ModelFreeMinimum.
			if (settingsMessage.baselineRemovalMethod != null)
			{ 
				switch (settingsMessage.baselineRemovalMethod.Value)
				{
                    case V18.Types.BaselineRemovalMethod.EWMA:
						settings.BaselineRemovalMethod = BaselineRemovalMethod.EWMA;
						break;

					case V18.Types.BaselineRemovalMethod.ModelFreeMinimum:
						settings.BaselineRemovalMethod = BaselineRemovalMethod.MODEL_FREE_MINIMUM;
						break;

					default:
						settings.BaselineRemovalMethod = BaselineRemovalMethod.NOT_SPECIFIED;
						break;
				}
			}

			int numAverage;

			// numAverages arrives as text. For example "16" sets NumberOfAverages to 16, while a
			// missing element or text such as "abc" leaves the property untouched instead of
			// failing.
			if (int.TryParse(settingsMessage?.numAverages?.Value, out numAverage))
				settings.NumberOfAverages = numAverage;

			return settings;
		}

		/// <summary>
		/// Needs a resultScanList, or it throws. Each entry becomes a QueryReading stamped with the
		/// given device's serial number and type, and an empty list yields an empty array.
		/// </summary>
		public QueryReading[] GetQueryReadings(IMessage message, Device device)
        {
            var response = getMessageAsResponse(message);

            if (response.resultScanList == null)
                throw new Exception("No version 1.7 settings in response");
            
			// getQueryReading parses the entry id and fileIndex with int.Parse, so a non-integer
			// value in any entry throws FormatException and no array is returned.
			return response.resultScanList.Select(resultScanEntry => getQueryReading(resultScanEntry, device)).ToArray();
        }

		/// <summary>
		/// Throws when the response has no scan data. It returns null, not an empty array, when the
		/// header or its data entries are missing. Otherwise it returns the Value of every
		/// Image-type entry, in document order.
		/// </summary>
		public string[] GetReadingImagesToDownload(IMessage message)
        {
            var response = getMessageAsResponse(message);

            if (response.resultScanData == null)
                throw new Exception("No version 1.7 result in response");

            var dataEntries = response?.resultScanData?.header?.dataEntry;

            if (dataEntries == null)
                return null;
            
            return dataEntries
                .Where(entry => entry.type == V18.Types.DataEntryType.Image)
                .Select(entry => entry.Value).ToArray();
        }

		/// <summary>
		/// Returns null instead of throwing when queryReading is null or the scan data lacks a
		/// header or results. Missing scan data throws. resultScanData.id must be integer text,
		/// since it becomes the reading number through int.Parse.
		/// </summary>
		public Reading GetReading(IMessage message, QueryReading queryReading, Image[] downloadedImages)
        {
            var response = getMessageAsResponse(message);
            
            if (response?.resultScanData == null)
                throw new Exception("No version 1.7 result in response");

            var header = response.resultScanData.header;
            var results = response.resultScanData.results;
            var singleAxisData = response.resultScanData.singleAxisData;

            if (queryReading != null && header != null && results != null)
            {
                // A reading counts as a system check purely by file name. For example
                // "0042_System-Check.xml" matches, while "0042.xml" does not.
                bool isSystemCheck = queryReading.XmlFileName.EndsWith("_System-Check.xml");
                return getReadingFromResultScanData(queryReading, downloadedImages, header, results, singleAxisData, int.Parse(response.resultScanData.id), response.resultScanData.name, isSystemCheck);
            }

            return null;
        }

		/// <summary>
		/// Handles the QueryReadingAndReading case, where the scan entry and its data come in one
		/// response. It derives the QueryReading from that entry and then reuses GetReading, which
		/// unwraps the same message again. resultScanEntry must be present, because getQueryReading
		/// reads its fields directly.
		/// </summary>
		public Reading GetQueryReadingWithReading(IMessage message, Device device, Image[] downloadedImages)
        {
			var response = getMessageAsResponse(message);
            QueryReading queryReading = getQueryReading(response.resultScanEntry, device);
			return GetReading(message, queryReading, downloadedImages);

        }

		/// <summary>
		/// Throws when the prompts are absent. Only enabled Text prompts are returned, so disabled
		/// prompts and non-text types such as Image are dropped.
		/// </summary>
		public string[] GetDataEntryPromts(IMessage message)
        {
            var response = getMessageAsResponse(message);

            if (response.dataEntryPrompts == null)
                throw new Exception("No version 1.7 data entry prompts in response");
            
            return response.dataEntryPrompts.Where(dep => dep.type == V18.Types.DataEntryType.Text && dep.enabled).Select(dep => dep.prompt).ToArray();
        }

		/// <summary>
		/// After the response check this never throws. When spectrometerInfo, its detector or the
		/// pixel count is missing, the fallback text fails to parse and NumberOfPixels keeps its
		/// default.
		/// </summary>
		public SpectrometerInfo GetSpectrometerInfo(IMessage message)
        {
            var response = getMessageAsResponse(message);
            var v18SpectrometerInfo = response?.spectrometerInfo;

            SpectrometerInfo deviceInfo = new SpectrometerInfo();

            if (int.TryParse(v18SpectrometerInfo?.detector?.pixels ?? string.Empty, out int numberOfPixels))
            {
                deviceInfo.NumberOfPixels = numberOfPixels;
            }

            return deviceInfo;
        }

		/// <summary>
		/// Assembles a Reading from the V18 result parts. Device data go into data, answers to user
		/// prompts go into userDataEntries, and each measured element becomes a Reading.Result.
		/// Single-valued entries are added with index -1, while per-item entries such as alloy
		/// matches and calibration orders carry their position.
		/// </summary>
		internal Reading getReadingFromResultScanData(QueryReading queryReading, Image[] images, V18.Result.Header header, V18.Result.Results results, V18.Result.SingleAxisData singleAxisData, int readingNumber, string userName, bool isSystemCheck)
        {
            if (queryReading == null)
                throw new ArgumentNullException("QueryReading must not be null");

            if (header == null)
                throw new ArgumentNullException("Header must not be null");
            
            if (results == null)
                throw new ArgumentNullException("Results must not be null");

			Reading.ReadingType type;

            // A system check takes precedence over an average: a system-check file with isAverage
            // set is still typed DEVICE_SYSTEM_CHECK.
            if (isSystemCheck)
                type = Reading.ReadingType.DEVICE_SYSTEM_CHECK;
            else if (header.isAverage)
                type = Reading.ReadingType.DEVICE_AVERAGE;
            else
                type = Reading.ReadingType.DEVICE_READING;
            
            var environment = header?.environment;
            var dataEntries = header?.dataEntry;
            var laser = header?.laser;
            var spectrometer = header?.spectrometer;

            var alloyMatches = results?.alloyMatches;
            // Only the first composition's components are used. A missing or empty composition
            // array leaves components null, so the reading gets no element results.
            V18.Result.Component[] components = results?.composition?.Any() == true ? results?.composition[0]?.component : null;

            var data = new DataCollection<DataEntry, DataEntryId>();
            // additionalData is never filled here but is still passed to the Reading, so it
            // arrives empty.
            var additionalData = new DataCollection<AdditionalDataEntry, AdditionalDataEntryId>();

            if (queryReading?.User != null)
                data.Add(new DataEntry(DataEntryId.USER_LOGIN, queryReading.User, -1));

            if (userName != null)
                data.Add(new DataEntry(DataEntryId.KATANA_SCAN_NAME, userName, -1));

            if (queryReading?.XmlFileName != null)
                data.Add(new DataEntry(DataEntryId.KATANA_XML_FILE_NAME, queryReading.XmlFileName, -1));

            if (results?.selectedMatrix != null)
                data.Add(new DataEntry(DataEntryId.KATANA_SELECTED_MATRIX, results.selectedMatrix, -1));


            // String units
            data.Add(new DataEntry(DataEntryId.UNIT, Unit.PERCENT, -1));

            if (alloyMatches != null)
            {
                // At most nine matches are kept. With 12 matches, for example, NUMBER_OF_MATCHES
                // is 9 and matches 0 to 8 are added under indices 0 to 8.
                var count = Math.Min(9, alloyMatches.Length);

                data.Add(new DataEntry(DataEntryId.NUMBER_OF_MATCHES, count, -1));

                for (int i = 0; i < count; i++)
                    data.AddArray(getAlloyMatch(alloyMatches[i], i));
            }
            
            if (environment != null)
            {
                data.Add(new DataEntry(DataEntryId.KATANA_ENVIRONMENT_SPECTROMETER_TEMPERATURE, environment.spectrometerTemperature, -1));
                
                // The internal temperature is the only environment value guarded by its Specified
                // flag. The other values are added whatever the device sent.
                if (environment.spectrometerInternalTemperatureSpecified)
                    data.Add(new DataEntry(DataEntryId.KATANA_ENVIRONMENT_SPECTROMETER_INTERNAL_TEMPERATURE, environment.spectrometerInternalTemperature, -1));
                
                data.Add(new DataEntry(DataEntryId.KATANA_ENVIRONMENT_UPWARD_TEMPERATURE, environment.upwardTemperature, -1));
                data.Add(new DataEntry(DataEntryId.KATANA_ENVIRONMENT_AMBIENT_LASER_CENTER_TEMPERATURE, environment.ambientLaserCenterTemperature, -1));
                data.Add(new DataEntry(DataEntryId.KATANA_ENVIRONMENT_AMBIENT_LASER_EDGE_TEMPERATURE, environment.ambientLaserEdgeTemperature, -1));
                data.Add(new DataEntry(DataEntryId.KATANA_ENVIRONMENT_TEC_TEMPERATURE, environment.tecTemperature, -1));
                data.Add(new DataEntry(DataEntryId.KATANA_ENVIRONMENT_TEC_CURRENT, environment.tecCurrent, -1));
            }

            if (laser != null)
            {
                data.Add(new DataEntry(DataEntryId.KATANA_LASER_PUMP_PULSE_DURATION, laser.pumpPulseDuration, -1));
                data.Add(new DataEntry(DataEntryId.KATANA_LASER_PULSE_FREQUENCY, laser.pulseFrequency, -1));
                data.Add(new DataEntry(DataEntryId.KATANA_LASER_CURRENT, laser.current, -1));

                // Drill-down is added only when flagged as specified, and is converted to the
                // generalized DrillDown enum by getDrillDown.
                if (laser.drillDownSpecified)
                    data.Add(new DataEntry(DataEntryId.KATANA_LASER_DRILLDOWN, getDrillDown(laser.drillDown), -1));
            }

            if (spectrometer != null)
            {
                data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SERIAL, spectrometer.serial, -1));

                var detector = spectrometer.detector;
                if (detector != null)
                {
                    data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_DETECTOR_PIXELS, detector.pixels, -1));
                    data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_DETECTOR_TYPE, detector.type, -1));
                }
                
                var settings = spectrometer.settings;
                if (settings != null)
                {
                    // adcBits and numAverages must be integer text, because int.Parse throws and
                    // aborts the whole reading. Range, dark correction and smoothing below use
                    // TryParse and are simply skipped when malformed.
                    data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_ADC_BITS, int.Parse(settings.adcBits), -1));
                    // The device writes the delay with a decimal point, so it is parsed with the
                    // invariant culture, whatever the machine's locale.
                    data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_INTEGRATION_DELAY, float.Parse(settings.integrationDelay, CultureInfo.InvariantCulture), -1));
                    data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_INTEGRATION_TIME, settings.integrationTime, -1));
                    data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_NUM_AVERAGES, int.Parse(settings.numAverages), -1));
                    data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_PRESCAN_ENABLED, settings.prescanEnabled, -1));
                    data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_SATURATION_DETECTION_ENABLED, settings.saturationDetectionEnabled, -1));

                    var range = settings.range;
                    if (range != null)
                    {
                        if (Int32.TryParse(range.min, out int min))
                            data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_RANGE_MIN, min, -1));

                        if (Int32.TryParse(range.max, out int max))
                            data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_RANGE_MAX, max, -1));
                    }

                    var darkCorrection = settings.darkCorrection;
                    // The percentage is recorded only when dark correction is present, switched
                    // on, and has an integer percent. For example, a correction that is switched
                    // off adds nothing even if a percent is given.
                    if (darkCorrection != null && darkCorrection.Value && Int32.TryParse(darkCorrection.percent, out int darkCorrectionPercent))
                    {
                        data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_DARK_CORRECTION_PERCENT, darkCorrectionPercent, -1));
                    }

                    var smoothing = settings.smoothing;
                    if (smoothing != null)
                    {
                        if (smoothing.type != null)
                            data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_SMOOTHING_TYPE, smoothing.type, -1));

                        if (Int32.TryParse(smoothing.pixels, out int smoothingPixels))
                            data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_SETTINGS_SMOOTHING_PIXELS, smoothingPixels, -1));
                    }
                }

                var wavelengthCalibration = spectrometer.wavelengthCalibration;
                if (wavelengthCalibration != null)
                {
                    // First the number of coefficients is stored, then each coefficient is stored
                    // as a float under its position. For example, three coefficients give ORDERS 3
                    // and ORDER entries at indices 0, 1 and 2.
                    if (wavelengthCalibration.coefficients?.Any() == true)
                    {
                        data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_WAVELENGTH_CALIBRATION_ORDERS, wavelengthCalibration.coefficients.Length, -1));

                        wavelengthCalibration.coefficients.For((coefficient, i) =>
                        {
                            data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_WAVELENGTH_CALIBRATION_ORDER, (float)coefficient.Value, i));
                        });
                    }

                    // Correlation and standard deviation are added only when their Specified flags
                    // are set.
                    if (wavelengthCalibration.correlationSpecified)
                        data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_WAVELENGTH_CALIBRATION_CORRELATION, wavelengthCalibration.correlation, -1));

                    if (wavelengthCalibration.stdDevSpecified)
                        data.Add(new DataEntry(DataEntryId.KATANA_SPECTROMETER_WAVELENGTH_CALIBRATION_STD_DEV, wavelengthCalibration.stdDev, -1));
                }
            }
            
            if (singleAxisData != null)
            {
                // Any exception while building or serializing the spectrum is swallowed, so a
                // reading is still returned, just without KATANA_SPECTRA.
                try
                {
                    // Each pixel keeps its wavelength with its original, dark and corrected
                    // intensities, in the order the device sent them.
                    var points = singleAxisData.pixel.Select(pix => new Spectrum.Point(pix.wave, pix.orig, pix.dark, pix.corr)).ToArray();
                    data.Add(new DataEntry(DataEntryId.KATANA_SPECTRA, new Spectrum(points).Serialize(), 0));
                }
                catch (Exception)
                {
                }
            }

            var userDataEntries = new DataCollection<UserDataEntry<string>, string>();

            // Only Numeric and Text data entries become user data. Image entries are not copied;
            // images reach the reading only through the images argument.
            if (dataEntries != null)
                userDataEntries.AddArray(dataEntries.Where(entry => entry.type == V18.Types.DataEntryType.Numeric || entry.type == V18.Types.DataEntryType.Text).Select(entry => getUserDataEntry(entry)).ToArray());
            
            // Only the first downloaded image is attached. Any further images are dropped.
            if (images != null && images.Any())
                data.Add(images.Select(image => new DataEntry(DataEntryId.CAMERA_IMAGE, image, -1)).FirstOrDefault());

            // Starts as an empty array, so a reading without components has zero results rather
            // than null.
            Reading.Result[] readingResults = new Reading.Result[0];

            if (components != null)
                readingResults = components.Select(component => getResult(component)).ToArray();

            // The reading number comes from the scan id, while the timestamp, device type and
            // serial number come from the query reading. Flags are always NONE and the source is
            // always DEVICE.
            return new Reading(readingNumber, queryReading.TimeStamp, queryReading.DeviceType, queryReading.SerialNumber, type, Reading.ReadingFlags.NONE, ReadingSource.DEVICE, data, userDataEntries, additionalData, readingResults);
        }

        /// <summary>
        /// The single gate used by every public reader. A null message, a null item or an item of
        /// another type throws, so no reader ever works on a partial cast.
        /// </summary>
        private V18.Socket.Response getMessageAsResponse(IMessage message)
        {
            var response = message?.Item as V18.Socket.Response;
            
            if (response == null)
                throw new Exception("Could not get the message item as version 1.7 response.");

            return response;
        }

        /// <summary>
        /// Converts the protocol drill-down level to the generalized enum. Any level not listed
        /// maps to DEFAULT rather than throwing.
        /// </summary>
        private DrillDown getDrillDown(V18.Types.DrillDownLevel drillDown)
        {
            switch (drillDown)
            {
                case V18.Types.DrillDownLevel.Light:
                    return DrillDown.LIGHT;

                case V18.Types.DrillDownLevel.Medium:
                    return DrillDown.MEDIUM;

                case V18.Types.DrillDownLevel.Heavy:
                    return DrillDown.HEAVY;

                case V18.Types.DrillDownLevel.None:
                    return DrillDown.NONE;

                default:
                    return DrillDown.DEFAULT;
            }
        }

        private QueryReading getQueryReading(V18.Socket.ResultScanEntry resultScanEntry, Device device)
        {
			// Uses the device for serial number and type, and the entry for everything else. id
			// and fileIndex must be integer text.
			return new QueryReading(int.Parse(resultScanEntry.id), device.SerialNumber, device.DeviceType, resultScanEntry.scanTime, resultScanEntry.user, resultScanEntry.filename, int.Parse(resultScanEntry.fileIndex), resultScanEntry.archived);
        }

        /// <summary>
        /// Builds the entries for one alloy match, all at the given index so they line up with the
        /// other matches' entries. A match without an alloy contributes nothing, and matrix and
        /// naming standard are added only when non-empty.
        /// </summary>
        private DataEntry[] getAlloyMatch(V18.Result.AlloyMatch alloyMatch, int index)
        {
            List<DataEntry> data = new List<DataEntry>();

            var alloy = alloyMatch.alloy;
            if (alloy != null)
            {
                data.Add(new DataEntry(DataEntryId.MATCH_NAMES, getAlloyName(alloy), index));
                data.Add(new DataEntry(DataEntryId.MATCH_QUALITIES, alloyMatch.matchQuality, index));

                if (!String.IsNullOrEmpty(alloy.matrix))
                    data.Add(new DataEntry(DataEntryId.KATANA_MATCH_MATRICES, alloy.matrix, index));

                if (!String.IsNullOrEmpty(alloy.namingStandard))
                    data.Add(new DataEntry(DataEntryId.KATANA_MATCH_NAMING_STANDARDS, alloy.namingStandard, index));
            }

            if (alloy?.Items != null && alloy.Items.Any())
            {
                // The alloy's rules are serialized as a SimpleMaterial under the same display name
                // that MATCH_NAMES uses, so the two entries agree.
                SimpleMaterial material = new SimpleMaterial(getAlloyName(alloy), alloy.Items.Select(item => getElementSpecification(item as V18.Types.SingleRule)).ToList());
                data.Add(new DataEntry(DataEntryId.MATCH_SPECIFICATIONS, material.Serialize(), index));
            }

            return data.ToArray();
        }

        /// <summary>
        /// Reads the paired arrays ItemsElementName and Items, where each name says whether the
        /// value at the same position is a minimum or a maximum. For example, [minimum, maximum]
        /// with [1.5, 3.0] gives 1.5 to 3.0, and a lone maximum of 2 gives 0 to 2. An absent
        /// maximum stays null, which leaves the range open above. A repeated kind overwrites the
        /// earlier value.
        /// </summary>
        private static IElementRangeSpecification getElementSpecification(V18.Types.SingleRule rule)
        {
            var min = default(float);
            float? max = null;

            for(int i = 0; i < rule.ItemsElementName.Length; i++)
            {
                if (rule.ItemsElementName[i] == V18.Types.ItemsChoiceType.minimum)
                    min = rule.Items[i];
                else if (rule.ItemsElementName[i] == V18.Types.ItemsChoiceType.maximum)
                    max = rule.Items[i];
            }

            return new SimpleElementRangeSpecification(new Element(rule.element.ToString()), min, max, Unit.PERCENT);
        }

        private string getAlloyName(V18.Result.Alloy alloy)
        {
            // A null or empty displayName falls back to name.
            if (!string.IsNullOrEmpty(alloy.displayName))
                return alloy.displayName;

            return alloy.name;
        }

        /// <summary>
        /// Converts one measured element into a MinMax result in percent, using the center, minimum
        /// and maximum. Detection and wavelength details travel as extra data.
        /// </summary>
        private Reading.Result.MinMax getResult(V18.Result.Component component)
        {
			DataCollection<Lanrilio.Elemental.Generalized.Data.DataEntry, Lanrilio.Elemental.Generalized.Data.DataEntryId> extraData = new DataCollection<Lanrilio.Elemental.Generalized.Data.DataEntry, Lanrilio.Elemental.Generalized.Data.DataEntryId>()
			{
				new Lanrilio.Elemental.Generalized.Data.DataEntry(Lanrilio.Elemental.Generalized.Data.DataEntryId.KATANA_NON_DETECT, component.nonDetect, -1),
                new Lanrilio.Elemental.Generalized.Data.DataEntry(Lanrilio.Elemental.Generalized.Data.DataEntryId.KATANA_START_WAVELENGTH, component.startWavelength, -1),
                new Lanrilio.Elemental.Generalized.Data.DataEntry(Lanrilio.Elemental.Generalized.Data.DataEntryId.KATANA_STOP_WAVELENGTH, component.stopWavelength, -1),
                new Lanrilio.Elemental.Generalized.Data.DataEntry(Lanrilio.Elemental.Generalized.Data.DataEntryId.KATANA_INTENSITY, component.intensity, -1),
			};

			var ratio = component?.ratio;
			if (ratio != null)
			{
				extraData.Add(new Lanrilio.Elemental.Generalized.Data.DataEntry(Lanrilio.Elemental.Generalized.Data.DataEntryId.KATANA_RATIO, ratio.Value, -1));

				// A ratio error of exactly zero is not recorded, so a missing KATANA_RATIO_ERROR
				// can mean either zero or not sent.
				if (component.ratio.error != 0f)
					extraData.Add(new Lanrilio.Elemental.Generalized.Data.DataEntry(Lanrilio.Elemental.Generalized.Data.DataEntryId.KATANA_RATIO_ERROR, ratio.error, -1));
			}

			return new Reading.Result.MinMax(component.element.ToString(), component.center, component.minimum, component.maximum, Unit.PERCENT, extraData);
        }

        private UserDataEntry<string> getUserDataEntry(V18.Result.DataEntryResponse1 dataEntryResponse)
        {
            // The prompt text becomes the key and the response value is kept as a string, even for
            // Numeric entries.
            return new UserDataEntry<string>(dataEntryResponse.prompt, dataEntryResponse.Value, false);
        }
    }
}
