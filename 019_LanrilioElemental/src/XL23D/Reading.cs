/*
 * Decodes one binary reading record from an XL2, XL3 or DXL analyser into typed properties, and
 * converts it into the library's generalized reading. The constructor reads a header of block
 * offsets, then fills the time/health block, the match strings, the misc block with element
 * results, the spectra table, the user fields and an optional camera image. GetGeneralisedReading
 * then builds a DataCollection from these properties. Mode decides which match, test-result, depth
 * or calibration entries are derived from the match strings and quality floats. The nested Result
 * and Spectrum structs each turn their own part into generalized entries. The private add* helpers
 * write into the caller's collection and depend on the properties the constructor set.
 */
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Lanrilio.Elemental.XL23D
{
	/// <summary>
	/// Immutable view of one reading: every property is assigned once in the constructor from the
	/// byte array and is never changed afterwards, so GetGeneralisedReading and ToString can be
	/// called any number of times and give the same output.
	/// </summary>
	public class Reading
    {
		/// <summary>
		/// Number is the reading number passed to the generalized reading; Sigma is read from the
		/// misc block and handed to every element result as its error multiplier.
		/// </summary>
		public short Number { get; private set; }
		public short Sigma { get; private set; }

		/// <summary>
		/// Acquisition times, read as consecutive 4-byte floats starting 8 bytes into the time
		/// block.
		/// </summary>
		public float RealTime { get; private set; }
		public float DeadTime { get; private set; }
		public float LiveTime { get; private set; }

		/// <summary>
		/// The health and high-voltage block that follows continues in 4-byte steps up to
		/// timeOffset + 120; each value is copied one to one into an XL23D_* data entry.
		/// </summary>
		public float InstrumentTemperature { get; private set; }
		public float DetectorTemperature { get; private set; }

		public float MainHvMonitor { get; private set; }
		public float MainAcMonitor { get; private set; }

		public float BatteryVoltage { get; private set; }
		public float CoolingVoltage { get; private set; }

		public float PreampTemperature { get; private set; }
		public float TubeTemperature { get; private set; }

		public float BiasE1 { get; private set; }
		public float SubBias { get; private set; }
		public float Fast { get; private set; }
		public float Slow { get; private set; }
		public float MainAcSet { get; private set; }
		public float MainHvSet { get; private set; }

		public float LowHvMonitor { get; private set; }
		public float LowAcMonitor { get; private set; }
		public float LowAcSet { get; private set; }
		public float LowHvSet { get; private set; }

		public float HighHvMonitor { get; private set; }
		public float HighAcMonitor { get; private set; }
		public float HighAcSet { get; private set; }
		public float HighHvSet { get; private set; }

		public float LightHvMonitor { get; private set; }
		public float LightAcMonitor { get; private set; }
		public float LightAcSet { get; private set; }
		public float LightHvSet { get; private set; }

		/// <summary>
		/// These three floats are reused by mode: in SHUTTER_CAL they carry detector resolution,
		/// escale and shaping time. The sign of FlagsValue2 is the verdict in ALLOY_PASS_FAIL.
		/// MatchQuality2 is the depth index in paint/KL modes and a rounded test code in the
		/// CD-in-plastic modes.
		/// </summary>
		public float MatchQuality1 { get; private set; }
		public float MatchQuality2 { get; private set; }
		public float FlagsValue2 { get; private set; }

		/// <summary>
		/// Fixed 32-byte strings from the match block; Match1 and Match2 feed match names and
		/// test-result words, while FlagsValue1 carries the spot-size, No Al, weld and user-mode
		/// markers scanned in GetGeneralisedReading.
		/// </summary>
		public string Alloy1 { get; private set; }
		public string Alloy2 { get; private set; }
		public string Flags { get; private set; }
		public string Match1 { get; private set; }
		public string Match2 { get; private set; }
		public string FlagsValue1 { get; private set; }
		/// <summary>
		/// Only set when Unit is USER; otherwise null.
		/// </summary>
		public string UserUnit { get; private set; }

		/// <summary>
		/// Sequence fields are exported only for FILTER_37_MODE and FILTER_WIPE_MODE.
		/// </summary>
		public byte NumberOfReadingsInSequence { get; private set; }
		public byte SequenceNumber { get; private set; }
		public int CurrentAverageSequence { get; private set; }

		/// <summary>
		/// Drives nearly every branch of GetGeneralisedReading: reading flags, reading type, which
		/// match helper runs and whether factory-calibration user fields are recognised.
		/// </summary>
		public Mode Mode { get; private set; }

		public DateTime TimeStamp { get; private set; }
        public Result[] Results { get; private set; }
		public Unit Unit { get; private set; }
		public Filter FiltersUsed { get; private set; }
		public Spectrum[] Spectra { get; private set; }
		public UserField[] UserFields { get; private set; }
		/// <summary>
		/// Null when the view offset is not positive or the stored image length is not positive.
		/// </summary>
		public Image CameraImage { get; private set; }

		//PASS_INDICATORS, INCONCLUSIVE_INDICATORS and FAIL_INDICATORS are sorted by language.
		private readonly string[] PASS_INDICATORS = new string[] { "Negative", "Pass", "Bon", "Aprobado", "Permissao", "i.O.", "Conforme", "DobrÃ½" };
		/// <summary>
		/// Compared by whole-string equality in addTestResultFromStrings, so a longer word that
		/// contains an indicator does not match it.
		/// </summary>
		private readonly string[] INCONCLUSIVE_INDICATORS = new string[] { "Inconclusive", "Inconclusif", "Inconcluso", "Nicht eindeutig", "Inconclusivo" };
		private readonly string[] FAIL_INDICATORS = new string[] { "Positive", "Fail", "Mauvais", "Reprobado", "n.i.O.", "Non Conf." };
		/// <summary>
		/// Two spellings of the same marker, with and without a space; a hit in FlagsValue1
		/// triggers extraction of the parenthesised user mode name.
		/// </summary>
		private readonly string[] USER_MODE_NAME_IDENTIFIERS = new string[] { "CF -Emp", "CF-Emp" };
		/// <summary>
		/// Characters stripped from both ends of material names, so "_304 SS_ " becomes "304 SS".
		/// </summary>
		private const string MATERIAL_TRIM_CHARS = " _";
		private const string NO_MATCH = "No Match";
		private const string NO_SEARCH = "No Search";
		private const string NO_NAME = "No Name";
		private const string USER_LOGIN = "User Login";
		private const string AVERAGE_NAME = "AVERAGE";
		private const string AVERAGE_IDENTIFIER = "Avg of ";
		private const string THICKNESS_CORRECTION_IDENTIFIER = "Th.Cor. ";
		private const string SPOT_SIZE_1MM = "-1mm";
		private const string SPOT_SIZE_3MM = "-3mm";
		private const string SPOT_SIZE_8MM = "-8mm";
		private const string NO_AL_IDENTIFIER = "-No Al";
		private const string WELDMASK_IDENTIFIER = "-Weld";
		private const string FACTORY_CALIBRATION_FILTER = "Filter";
		private const string FACTORY_CALIBRATION_SPOT_SIZE = "SpotSize";
		private const string FACTORY_CALIBRATION_SHAPING_TIME = "Shaping Time";
		private const string FACTORY_CALIBRATION_SAMPLE_TYPE = "Sample Type";
		private const string FACTORY_CALIBRATION_SAMPLE = "Sample";
		
		#region Result subclass

		/// <summary>
		/// One element concentration line of the reading, decoded from an 80-byte record in the
		/// misc block.
		/// </summary>
		public struct Result
		{
			public string Name { get; private set; }
			public float Value { get; private set; }
			public float Error { get; private set; }
			/// <summary>
			/// Read from offset 32 of the result record and exported as XRF_CPSUA.
			/// </summary>
			public float CpsUa { get; private set; }
			public ResultStatus Status { get; private set; }
			/// <summary>
			/// Read from offset 16 of the result record; kept on the struct but not passed on by
			/// GetGeneralizedResult.
			/// </summary>
			public float Unknown { get; private set; }

			public Result(string name, float value, float error, float cpsua, ResultStatus status, float unknown)
			{
				this.Name = name;
				this.Value = value;
				this.Error = error;
				this.CpsUa = cpsua;
				this.Status = status;
				this.Unknown = unknown;
			}

			/// <summary>
			/// Maps the device status onto the generalized test result and wraps value, error,
			/// sigma and unit in a StdDev result. INCOMPLETE is folded into INCONCLUSIVE.
			/// OUT_OF_SPECIFICATION becomes NONE, so it is kept separately as a boolean entry. In
			/// FILTER_USER_MODE, out-of-range sentinel values are turned into a coatings status
			/// with value and error set to zero.
			/// </summary>
			public Generalized.Reading.Result GetGeneralizedResult(int sigma, Lanrilio.Elemental.Unit unit, Mode mode)
			{
				Lanrilio.Elemental.Generalized.Reading.TestResult testResult;
				float value = this.Value;
				float error = this.Error;

				switch (this.Status)
				{
					case XL23D.ResultStatus.POSITIVE:
						testResult = Lanrilio.Elemental.Generalized.Reading.TestResult.POSITIVE;
						break;
					case XL23D.ResultStatus.NEGATIVE:
						testResult = Lanrilio.Elemental.Generalized.Reading.TestResult.NEGATIVE;
						break;
					case XL23D.ResultStatus.INCONCLUSIVE:
					case XL23D.ResultStatus.INCOMPLETE:
						testResult = Lanrilio.Elemental.Generalized.Reading.TestResult.INCONCLUSIVE;
						break;
					case XL23D.ResultStatus.NONE:
					case XL23D.ResultStatus.OUT_OF_SPECIFICATION:
					default:
						testResult = Lanrilio.Elemental.Generalized.Reading.TestResult.NONE;
						break;
				}

				// Every result carries these three entries regardless of mode; the coatings entry
				// below is added only for FILTER_USER_MODE.
				var data = new DataCollection<DataEntry, DataEntryId>
				{
					new DataEntry(DataEntryId.TEST_RESULT, testResult),
					new DataEntry(DataEntryId.XL23D_OUT_OF_SPEC, (Status == ResultStatus.OUT_OF_SPECIFICATION)),
					new DataEntry(DataEntryId.XRF_CPSUA, this.CpsUa)
				};

				if (mode == Mode.FILTER_USER_MODE)
				{
					// The INCOMPLETE test must come first, since anything below -1.99e9 is also
					// below -9.9e8. Example: -2.0e9 gives INCOMPLETE, -1.0e9 gives BURIED, 1.0e9
					// gives SATURATED, and 12.5 stays a measured value with its error kept.
					if (value < -1.99e9f)
					{
						data.Add(new DataEntry(DataEntryId.XL23D_COATINGS_RESULT, Lanrilio.Elemental.Generalized.Reading.Result.CoatingsResult.INCOMPLETE));
						value = 0;
						error = 0;
					}
					else if (value < -9.9e8f)
					{
						data.Add(new DataEntry(DataEntryId.XL23D_COATINGS_RESULT, Lanrilio.Elemental.Generalized.Reading.Result.CoatingsResult.BURIED));
						value = 0;
						error = 0;
					}
					else if (value > 9.9e8f)
					{
						data.Add(new DataEntry(DataEntryId.XL23D_COATINGS_RESULT, Lanrilio.Elemental.Generalized.Reading.Result.CoatingsResult.SATURATED));
						value = 0;
						error = 0;
					}
					else
					{
						data.Add(new DataEntry(DataEntryId.XL23D_COATINGS_RESULT, Lanrilio.Elemental.Generalized.Reading.Result.CoatingsResult.MEASURED_VALUE));
					}
				}

				// Uses the possibly zeroed local value and error, not the struct's own Value and
				// Error.
				return new Lanrilio.Elemental.Generalized.Reading.Result.StdDev(Name, value, error, sigma, unit, data);
			}

			public override string ToString()
			{
				// Formats value and error with two decimals, e.g. "Pb: 12.35 ± 0.40, Status:
				// NEGATIVE".
				return string.Format("{0}: {1:F2} ± {2:F2}, Status: {3}", Name, Value, Error, Status.ToString());
			}
		}

		#endregion Result subclass

		#region Spectrum subclass

		/// <summary>
		/// Header and payload of one spectrum as stored in the reading; the payload is kept in its
		/// compressed form and is not decoded here.
		/// </summary>
		public struct Spectrum
		{
			public int NumberOfBins { get; private set; }
			public float StartBin { get; private set; }
			public float StopBin { get; private set; }
			public float EvPerBin { get; private set; }
			public float LiveTime { get; private set; }
			public float RealTime { get; private set; }
			/// <summary>
			/// Raw bytes copied from 84 bytes into the spectrum record; their length comes from the
			/// 16-bit size field, so at most 65535 bytes.
			/// </summary>
			public byte[] CompressedData { get; private set; }
			/// <summary>
			/// Publicly settable unlike the other members; since this is a struct, assigning it on
			/// a copy (for example a foreach variable) does not change the element stored in
			/// Spectra.
			/// </summary>
			public Filter Filter { get; set; }
			public float AverageAc { get; private set; }

			public Spectrum(int numberOfBins, byte filter, byte[] compressedData, float startBin, float stopBin,
				float evPerBin, float liveTime, float realTime, float averageAc)
			{
				this.NumberOfBins = numberOfBins;
				// The filter byte is cast straight to the Filter enum, so a combined bit value
				// such as MAIN | LOW stays as is.
				this.Filter = (Filter)filter;
				this.CompressedData = compressedData;
				this.StartBin = startBin;
				this.StopBin = stopBin;
				this.EvPerBin = evPerBin;
				this.LiveTime = liveTime;
				this.RealTime = realTime;
				this.AverageAc = averageAc;
			}

			/// <summary>
			/// Returns exactly eight entries in a fixed order: bins, start, stop, eV per bin, live
			/// time, real time, compressed data, average AC. The id set is chosen by filter, so
			/// spectra of different filters can share one collection without id clashes.
			/// </summary>
			public DataEntry[] GetSpectrumDataEntries()
			{
				DataEntry[] spectrumDataEntries = new DataEntry[8];
				DataEntryId numberOfChannes, channelOffsetId, channelResolutionId, xAxisEnergyConversionId,
						  liveTimeId, realTimeId, dataId, averageAcId;
				// The default label shares the MAIN section, so MAIN | LOW and any filter value
				// other than LOW, HIGH or LIGHT are reported under the MAIN ids.
				switch (Filter)
				{
					default:
					case Filter.MAIN:
					case Filter.MAIN | Filter.LOW:
						numberOfChannes = DataEntryId.XL23D_SPECTRUM_MAIN_NUMBER_OF_BINS;
						channelOffsetId = DataEntryId.XL23D_SPECTRUM_MAIN_START_BIN;
						channelResolutionId = DataEntryId.XL23D_SPECTRUM_MAIN_STOP_BIN;
						xAxisEnergyConversionId = DataEntryId.XL23D_SPECTRUM_MAIN_EV_PER_BIN;
						liveTimeId = DataEntryId.XL23D_SPECTRUM_MAIN_LIVE_TIME;
						realTimeId = DataEntryId.XL23D_SPECTRUM_MAIN_REAL_TIME;
						dataId = DataEntryId.XL23D_SPECTRUM_MAIN_COMPRESSED_DATA;
						averageAcId = DataEntryId.XL23D_SPECTRUM_MAIN_AVERAGE_AC;
						break;
					case Filter.LOW:
						numberOfChannes = DataEntryId.XL23D_SPECTRUM_LOW_NUMBER_OF_BINS;
						channelOffsetId = DataEntryId.XL23D_SPECTRUM_LOW_START_BIN;
						channelResolutionId = DataEntryId.XL23D_SPECTRUM_LOW_STOP_BIN;
						xAxisEnergyConversionId = DataEntryId.XL23D_SPECTRUM_LOW_EV_PER_BIN;
						liveTimeId = DataEntryId.XL23D_SPECTRUM_LOW_LIVE_TIME;
						realTimeId = DataEntryId.XL23D_SPECTRUM_LOW_REAL_TIME;
						dataId = DataEntryId.XL23D_SPECTRUM_LOW_COMPRESSED_DATA;
						averageAcId = DataEntryId.XL23D_SPECTRUM_LOW_AVERAGE_AC;
						break;
					case Filter.HIGH:
						numberOfChannes = DataEntryId.XL23D_SPECTRUM_HIGH_NUMBER_OF_BINS;
						channelOffsetId = DataEntryId.XL23D_SPECTRUM_HIGH_START_BIN;
						channelResolutionId = DataEntryId.XL23D_SPECTRUM_HIGH_STOP_BIN;
						xAxisEnergyConversionId = DataEntryId.XL23D_SPECTRUM_HIGH_EV_PER_BIN;
						liveTimeId = DataEntryId.XL23D_SPECTRUM_HIGH_LIVE_TIME;
						realTimeId = DataEntryId.XL23D_SPECTRUM_HIGH_REAL_TIME;
						dataId = DataEntryId.XL23D_SPECTRUM_HIGH_COMPRESSED_DATA;
						averageAcId = DataEntryId.XL23D_SPECTRUM_HIGH_AVERAGE_AC;
						break;
					case Filter.LIGHT:
						numberOfChannes = DataEntryId.XL23D_SPECTRUM_LIGHT_NUMBER_OF_BINS;
						channelOffsetId = DataEntryId.XL23D_SPECTRUM_LIGHT_START_BIN;
						channelResolutionId = DataEntryId.XL23D_SPECTRUM_LIGHT_STOP_BIN;
						xAxisEnergyConversionId = DataEntryId.XL23D_SPECTRUM_LIGHT_EV_PER_BIN;
						liveTimeId = DataEntryId.XL23D_SPECTRUM_LIGHT_LIVE_TIME;
						realTimeId = DataEntryId.XL23D_SPECTRUM_LIGHT_REAL_TIME;
						dataId = DataEntryId.XL23D_SPECTRUM_LIGHT_COMPRESSED_DATA;
						averageAcId = DataEntryId.XL23D_SPECTRUM_LIGHT_AVERAGE_AC;
						break;
				}
				spectrumDataEntries[0] = new DataEntry(numberOfChannes, NumberOfBins);
				spectrumDataEntries[1] = new DataEntry(channelOffsetId, StartBin);
				spectrumDataEntries[2] = new DataEntry(channelResolutionId, StopBin);
				spectrumDataEntries[3] = new DataEntry(xAxisEnergyConversionId, EvPerBin);
				spectrumDataEntries[4] = new DataEntry(liveTimeId, LiveTime);
				spectrumDataEntries[5] = new DataEntry(realTimeId, RealTime);
				spectrumDataEntries[6] = new DataEntry(dataId, CompressedData);
				spectrumDataEntries[7] = new DataEntry(averageAcId, AverageAc);
				return spectrumDataEntries;
			}

			public override string ToString()
			{
				return string.Format("Spectrum Live Time: {0:F2}, Spectrum Real Time: {1:F2}", LiveTime, RealTime);
			}
		}

		#endregion Spectrum subclass

		#region UserField subclass

		/// <summary>
		/// Name/value pair typed by the user on the device, each decoded from two 32-byte strings.
		/// </summary>
		public struct UserField
		{
			public string Name { get; private set; }
			public string Value { get; private set; }

			public UserField(string name, string value)
			{
				this.Name = name;
				this.Value = value;
			}
			/// <summary>
			/// This method should only be used if the user field entry has a name different from a generalized data entry id.
			/// Otherwise it should be validated that the user data entry does not collide with an existing data entry id.
			/// </summary>
			public UserDataEntry<string> GetUserDataEntry()
			{
				return new UserDataEntry<string>(Name, Value, false);
			}
			/// <summary>
			/// Joins name and value with a single space, as used by the reading's ToString.
			/// </summary>
			public override string ToString()
			{
				return Name + " " + Value;
			}
		}

		#endregion UserField subclass

		/// <summary>
		/// Little-endian layout as read by BitConverter on this platform: a short reading number at
		/// 4, an int mode at 8, and block offsets at 12, 16, 20, 24, 28 and 44. Each block is then
		/// read relative to its offset. A too-short array makes BitConverter or Array.Copy throw.
		/// Counts for spectra, user fields and the image length are bounds-checked and raise
		/// ArgumentOutOfRangeException.
		/// </summary>
		public Reading(byte[] bytes)
		{
			int structureLength = BitConverter.ToInt32(bytes, 0);
			Number = BitConverter.ToInt16(bytes, 4);

			// The 32-bit value is cast to Mode without range checking; unknown values fall to the
			// default branches later.
			Mode = (Mode)BitConverter.ToInt32(bytes, 8);

			int timeOffset = BitConverter.ToInt32(bytes, 12);
			int matchOffset = BitConverter.ToInt32(bytes, 16);
			int spectraOffset = BitConverter.ToInt32(bytes, 20);
			int miscOffset = BitConverter.ToInt32(bytes, 24);
			int userOffset = BitConverter.ToInt32(bytes, 28);
			int viewOffset = BitConverter.ToInt32(bytes, 44);

			// The timestamp occupies the start of the time block; the first float follows at
			// timeOffset + 8.
			TimeStamp = Converters.BytesToDateTime(bytes, timeOffset);

			RealTime = BitConverter.ToSingle(bytes, timeOffset + 8);
			DeadTime = BitConverter.ToSingle(bytes, timeOffset + 12);
			LiveTime = BitConverter.ToSingle(bytes, timeOffset + 16);

			InstrumentTemperature = BitConverter.ToSingle(bytes, timeOffset + 20);
			DetectorTemperature = BitConverter.ToSingle(bytes, timeOffset + 24);

			MainHvMonitor = BitConverter.ToSingle(bytes, timeOffset + 28);
			MainAcMonitor = BitConverter.ToSingle(bytes, timeOffset + 32);

			BatteryVoltage = BitConverter.ToSingle(bytes, timeOffset + 36);
			CoolingVoltage = BitConverter.ToSingle(bytes, timeOffset + 40);

			PreampTemperature = BitConverter.ToSingle(bytes, timeOffset + 44);
			TubeTemperature = BitConverter.ToSingle(bytes, timeOffset + 48);

			BiasE1 = BitConverter.ToSingle(bytes, timeOffset + 52);
			SubBias = BitConverter.ToSingle(bytes, timeOffset + 56);

			Fast = BitConverter.ToSingle(bytes, timeOffset + 60);
			Slow = BitConverter.ToSingle(bytes, timeOffset + 64);

			MainAcSet = BitConverter.ToSingle(bytes, timeOffset + 68);
			MainHvSet = BitConverter.ToSingle(bytes, timeOffset + 72);

			LowHvMonitor = BitConverter.ToSingle(bytes, timeOffset + 76);
			LowAcMonitor = BitConverter.ToSingle(bytes, timeOffset + 80);

			LowAcSet = BitConverter.ToSingle(bytes, timeOffset + 84);
			LowHvSet = BitConverter.ToSingle(bytes, timeOffset + 88);

			HighHvMonitor = BitConverter.ToSingle(bytes, timeOffset + 92);
			HighAcMonitor = BitConverter.ToSingle(bytes, timeOffset + 96);

			HighAcSet = BitConverter.ToSingle(bytes, timeOffset + 100);
			HighHvSet = BitConverter.ToSingle(bytes, timeOffset + 104);

			LightHvMonitor = BitConverter.ToSingle(bytes, timeOffset + 108);
			LightAcMonitor = BitConverter.ToSingle(bytes, timeOffset + 112);

			LightAcSet = BitConverter.ToSingle(bytes, timeOffset + 116);
			LightHvSet = BitConverter.ToSingle(bytes, timeOffset + 120);

			// Six 32-byte strings at 32-byte steps, followed by three floats at matchOffset + 192,
			// 196 and 200.
			Alloy1 = Converters.BytesToString(bytes, matchOffset, 32);
			Alloy2 = Converters.BytesToString(bytes, matchOffset + 32, 32);
			Flags = Converters.BytesToString(bytes, matchOffset + 64, 32);

			Match1 = Converters.BytesToString(bytes, matchOffset + 96, 32);
			Match2 = Converters.BytesToString(bytes, matchOffset + 128, 32);
			FlagsValue1 = Converters.BytesToString(bytes, matchOffset + 160, 32);

			MatchQuality1 = BitConverter.ToSingle(bytes, matchOffset + 192);
			MatchQuality2 = BitConverter.ToSingle(bytes, matchOffset + 196);
			FlagsValue2 = BitConverter.ToSingle(bytes, matchOffset + 200);

			// Misc block bytes: sequence count, sequence number, result count and unit code at +0
			// to +3; filters int at +4, average sequence int at +8, sigma short at +12.
			NumberOfReadingsInSequence = bytes[miscOffset];
			SequenceNumber = bytes[miscOffset + 1];
			byte NumberOfResults = bytes[miscOffset + 2];
			Unit = (Unit)bytes[miscOffset + 3];
			// The 32-byte user unit text at miscOffset + 16 is decoded only for the USER unit, so
			// it is null in every other case.
			if (Unit == Unit.USER)
			{
				UserUnit = Converters.BytesToString(bytes, miscOffset + 16, 32);
				UserUnit = UserUnit.Trim();
			}
			else
			{
				UserUnit = null;
			}
			FiltersUsed = (Filter)BitConverter.ToInt32(bytes, miscOffset + 4);
			CurrentAverageSequence = BitConverter.ToInt32(bytes, miscOffset + 8);
			Sigma = BitConverter.ToInt16(bytes, miscOffset + 12);

			List<Result> list = new List<Result>();
			// The result count is a single byte, so at most 255 records are read.
			for (int i = 0; i < NumberOfResults; i++)
			{
				// Records start 68 bytes into the misc block, 80 bytes apart; for i = 2 that is
				// miscOffset + 228. Within a record: 7-byte name, value at +8, error at +12,
				// unknown float at +16, status byte at +24, CpsUa at +32.
				int resultsOffset = miscOffset + 68 + i * 80;
				Result result = new Result(
					Converters.BytesToString(bytes, resultsOffset, 7).Trim(),
					BitConverter.ToSingle(bytes, resultsOffset + 8),
					BitConverter.ToSingle(bytes, resultsOffset + 12),
					BitConverter.ToSingle(bytes, resultsOffset + 32),
					(ResultStatus)bytes[resultsOffset + 24],
					BitConverter.ToSingle(bytes, resultsOffset + 16));

				// Records whose trimmed name is empty are dropped, so Results can be shorter than
				// the stored count.
				if (result.Name != "")
				{
					list.Add(result);
				}
			}
			Results = list.ToArray();

			int numberOfSpectra = BitConverter.ToInt32(bytes, spectraOffset);
			// Each spectrum is located by a 4-byte offset after the 4-byte count, so the count
			// cannot exceed the bytes left divided by 4. With 1000 bytes and spectraOffset 900 the
			// limit is (1000 - 900 - 4) / 4 = 24.
			if (numberOfSpectra < 0 || numberOfSpectra > (bytes.Length - spectraOffset - 4) / 4)
			{
				throw new ArgumentOutOfRangeException(nameof(bytes), "Number of spectra exceeds the reading data.");
			}
			Spectra = new Spectrum[numberOfSpectra];
			for (int i = 0; i < numberOfSpectra; i++)
			{
				// The offset table entry is an absolute position in bytes, not relative to
				// spectraOffset.
				int spectrumOffset = BitConverter.ToInt32(bytes, spectraOffset + 4 + 4 * i);
				ushort spectrumSize = BitConverter.ToUInt16(bytes, spectrumOffset + 6);
				byte[] spectrumData = new byte[spectrumSize];
				Array.Copy(bytes, spectrumOffset + 84, spectrumData, 0, spectrumSize);
				Spectrum spectrum = new Spectrum(
					BitConverter.ToInt32(bytes, spectrumOffset),
					bytes[spectrumOffset + 4],
					spectrumData,
					BitConverter.ToSingle(bytes, spectrumOffset + 8),
					BitConverter.ToSingle(bytes, spectrumOffset + 12),
					BitConverter.ToSingle(bytes, spectrumOffset + 16),
					BitConverter.ToSingle(bytes, spectrumOffset + 20),
					BitConverter.ToSingle(bytes, spectrumOffset + 24),
					BitConverter.ToSingle(bytes, spectrumOffset + 28));
				Spectra[i] = spectrum;
			}

			int numberOfUserFields = BitConverter.ToInt32(bytes, userOffset);
			// Each user field takes 64 bytes after the 4-byte count (32 for the name, 32 for the
			// value). With userOffset 800 in 1000 bytes the limit is (1000 - 800 - 4) / 64 = 3.
			if (numberOfUserFields < 0 || numberOfUserFields > (bytes.Length - userOffset - 4) / 64)
			{
				throw new ArgumentOutOfRangeException(nameof(bytes), "Number of user fields exceeds the reading data.");
			}
			UserFields = new UserField[numberOfUserFields];
			for (int i = 0; i < numberOfUserFields; i++)
			{
				// Field i's name starts at userOffset + 4 + 64 * i and its value 32 bytes later.
				UserFields[i] = new UserField(
						Converters.BytesToString(bytes, userOffset + 64 * i + 4, 32),
						Converters.BytesToString(bytes, userOffset + 64 * i + 36, 32)
				);
			}

			// A view offset of zero or less means the reading has no image block.
			if (viewOffset > 0)
			{
				int imageLength = BitConverter.ToInt32(bytes, viewOffset);
				if (imageLength > 0)
				{
					// Image bytes begin 48 bytes after the length field, so the declared length
					// must fit in the rest of the array.
					if (imageLength > bytes.Length - viewOffset - 48)
					{
						throw new ArgumentOutOfRangeException(nameof(bytes), "Image length exceeds the reading data.");
					}
					byte[] imageBuffer = new byte[imageLength];
					Array.Copy(bytes, viewOffset + 48, imageBuffer, 0, imageLength);
					// The stored image is flipped vertically and passed through the channel matrix
					// from getColorCorrectionMatrix.
					CameraImage = new Image(
						imageBuffer,
						ImageTransformation.FLIP_VERTICAL,
						getColorCorrectionMatrix());
				}
				else
				{
					CameraImage = null;
				}
			}
			else
			{
				CameraImage = null;
			}
		}

		/// <summary>
		/// Builds the generalized reading in a fixed order. Raw spectra and health values go in
		/// first. The CPU version and the resolved unit follow, and the unit must be known before
		/// the results are converted. Next come mode-specific entries and the user fields, which
		/// may mark the reading as an average and so decide its type. FlagsValue1 markers are
		/// scanned last. device supplies type and serial number and must not be null.
		/// </summary>
		public Generalized.Reading GetGeneralisedReading(Generalized.IDevice device)
		{
			if (device == null)
			{
				throw new ArgumentNullException("Device argument is null in GetGeneralisedReading of XL2 / XL3 / DXL.");
			}

			var data = new DataCollection<DataEntry, DataEntryId>();
			var userData = new DataCollection<UserDataEntry<string>, string>();
			var additionalData = new DataCollection<AdditionalDataEntry, AdditionalDataEntryId>();
			// additionalData and userDataForAverage are never filled here; the first is passed to
			// the reading empty.
			var userDataForAverage = new DataCollection<UserDataEntry<DataEntryId>, DataEntryId>();

			List<Generalized.Reading.Result> resultsList = new List<Generalized.Reading.Result>();
			Generalized.Reading.ReadingType readingGeneralizedType;
			Generalized.Reading.ReadingFlags readingGeneralizedFlags;

			bool isAverageReading = false;

			data.Add(new DataEntry(DataEntryId.XL23D_READING_MODE, Mode));
			data.Add(new DataEntry(DataEntryId.XL23D_FILTERS_USED, FiltersUsed));

			// Each spectrum contributes its eight filter-specific entries.
			foreach (var spectrum in Spectra)
			{
				data.AddArray(spectrum.GetSpectrumDataEntries());
			}

			data.Add(new DataEntry(DataEntryId.XRF_LIVE_TIME, LiveTime));
			data.Add(new DataEntry(DataEntryId.XRF_REAL_TIME, RealTime));
			data.Add(new DataEntry(DataEntryId.XRF_DEAD_TIME, DeadTime));
			data.Add(new DataEntry(DataEntryId.XL23D_INSTRUMENT_TEMPERATURE, InstrumentTemperature));
			data.Add(new DataEntry(DataEntryId.XL23D_DETECTOR_TEMPERATURE, DetectorTemperature));
			data.Add(new DataEntry(DataEntryId.XL23D_MAIN_HV_MONITOR, MainHvMonitor));
			data.Add(new DataEntry(DataEntryId.XL23D_MAIN_AC_MONITOR, MainAcMonitor));
			data.Add(new DataEntry(DataEntryId.XL23D_BATTERY_VOLTAGE, BatteryVoltage));
			data.Add(new DataEntry(DataEntryId.XL23D_COOLING_VOLTAGE, CoolingVoltage));
			data.Add(new DataEntry(DataEntryId.XL23D_PREAMP_TEMPERATURE, PreampTemperature));
			data.Add(new DataEntry(DataEntryId.XL23D_TUBE_TEMPERATURE, TubeTemperature));
			data.Add(new DataEntry(DataEntryId.XL23D_BIAS_E1, BiasE1));
			data.Add(new DataEntry(DataEntryId.XL23D_SUB_BIAS, SubBias));
			data.Add(new DataEntry(DataEntryId.XL23D_FAST, Fast));
			data.Add(new DataEntry(DataEntryId.XL23D_SLOW, Slow));
			data.Add(new DataEntry(DataEntryId.XL23D_MAIN_AC_SET, MainAcSet));
			data.Add(new DataEntry(DataEntryId.XL23D_MAIN_HV_SET, MainHvSet));
			data.Add(new DataEntry(DataEntryId.XL23D_LOW_HV_MONITOR, LowHvMonitor));
			data.Add(new DataEntry(DataEntryId.XL23D_LOW_AC_MONITOR, LowAcMonitor));
			data.Add(new DataEntry(DataEntryId.XL23D_LOW_AC_SET, LowAcSet));
			data.Add(new DataEntry(DataEntryId.XL23D_LOW_HV_SET, LowHvSet));
			data.Add(new DataEntry(DataEntryId.XL23D_HIGH_HV_MONITOR, HighHvMonitor));
			data.Add(new DataEntry(DataEntryId.XL23D_HIGH_AC_MONITOR, HighAcMonitor));
			data.Add(new DataEntry(DataEntryId.XL23D_HIGH_AC_SET, HighAcSet));
			data.Add(new DataEntry(DataEntryId.XL23D_HIGH_HV_SET, HighHvSet));
			data.Add(new DataEntry(DataEntryId.XL23D_LIGHT_HV_MONITOR, LightHvMonitor));
			data.Add(new DataEntry(DataEntryId.XL23D_LIGHT_AC_MONITOR, LightAcMonitor));
			data.Add(new DataEntry(DataEntryId.XL23D_LIGHT_AC_SET, LightAcSet));
			data.Add(new DataEntry(DataEntryId.XL23D_LIGHT_HV_SET, LightHvSet));

			string cpuVersion = null;
			// A concrete XL23D Device supplies its CpuVersion property directly; a generalized
			// Device is searched for a stored entry instead; otherwise no CPU version entry is
			// written.
			if (device is Device concreteDevice)
			{
				cpuVersion = concreteDevice.CpuVersion;
			}
			else if (device is Generalized.Device lanrilioDevice && lanrilioDevice.Data.TryGetEntry(DataEntryId.XL23D_CPU_VERSION, out var cpuVersionDataEntry))
			{
				// The cast yields null when the stored value is not a string, and then the entry
				// is skipped.
				cpuVersion = cpuVersionDataEntry.Value as string;
			}
			if (cpuVersion != null)
			{
				data.Add(new DataEntry(DataEntryId.XL23D_CPU_VERSION, cpuVersion));
			}

			// Determine unit here
			var unit = Converters.GetGeneralizedUnit(Unit);
			// For a USER unit the text is first mapped to a known unit; only when that fails is
			// the raw text kept as XL23D_USER_UNIT next to the generic unit.
			if (!string.IsNullOrEmpty(UserUnit) && Unit == Unit.USER)
			{
				if (Converters.TryGetUnitFromXL23D(UserUnit, out var specificUnit))
				{
					unit = specificUnit;
				}
				else
				{
					data.Add(new DataEntry(DataEntryId.XL23D_USER_UNIT, UserUnit));
				}
			}
			data.Add(new DataEntry(DataEntryId.UNIT, unit));

			foreach (var result in Results)
			{
				// Every element result receives the resolved unit, the reading's sigma and its
				// mode.
				resultsList.Add(result.GetGeneralizedResult(Sigma, unit, Mode));
			}

			// add general reading data
			switch (Mode)
			{
				case Mode.NOT_SPECIFIED:
					readingGeneralizedFlags = Generalized.Reading.ReadingFlags.NONE;
					break;
				case Mode.ALLOYALL_MODE:
				case Mode.ALLOYCUZN_MODE:
				case Mode.ALLOYTAHF_MODE:
					readingGeneralizedFlags = Generalized.Reading.ReadingFlags.ALLOY_INDUSTRIAL;
					// The returned first match name is not needed here, hence the discard.
					_ = addPossibleDoubleTeachedMatches(data);
					break;
				case Mode.STD_SPECT_MODE:
					readingGeneralizedFlags = Generalized.Reading.ReadingFlags.AREA_CONCENTRATION;
					// In STD_SPECT_MODE, Match1 holds the pass/fail word itself.
					addTestResultFromStrings(data, Match1);
					break;
				case Mode.STD_PAINT_MODE:
				case Mode.KL_SPECT_MODE:
					readingGeneralizedFlags = Generalized.Reading.ReadingFlags.AREA_CONCENTRATION;
					// Paint and KL modes store MatchQuality2 as depth index and take the verdict
					// from Match1.
					addDepthIndexFromString(data);
					addTestResultFromStrings(data, Match1);
					break;
				case Mode.BULK_MODE:
					readingGeneralizedFlags = Generalized.Reading.ReadingFlags.DARK_MATRIX;
					break;
				case Mode.FILTER_37_MODE:
					readingGeneralizedFlags = Generalized.Reading.ReadingFlags.AREA_CONCENTRATION;
					data.Add(new DataEntry(DataEntryId.XL23D_NUMBER_OF_READINGS_IN_SEQUENCE, NumberOfReadingsInSequence));
					data.Add(new DataEntry(DataEntryId.XL23D_SEQUENCE_NUMBER, SequenceNumber));
					break;
				case Mode.FILTER_TSP_MODE:
					readingGeneralizedFlags = Generalized.Reading.ReadingFlags.AREA_CONCENTRATION;
					break;
				case Mode.FILTER_WIPE_MODE:
					readingGeneralizedFlags = Generalized.Reading.ReadingFlags.AREA_CONCENTRATION;
					data.Add(new DataEntry(DataEntryId.XL23D_NUMBER_OF_READINGS_IN_SEQUENCE, NumberOfReadingsInSequence));
					data.Add(new DataEntry(DataEntryId.XL23D_SEQUENCE_NUMBER, SequenceNumber));
					break;
				case Mode.FILTER_STD_MODE:
					readingGeneralizedFlags = Generalized.Reading.ReadingFlags.AREA_CONCENTRATION;
					break;
				case Mode.FILTER_USER_MODE:
					readingGeneralizedFlags = Generalized.Reading.ReadingFlags.AREA_CONCENTRATION;
					break;
				case Mode.FILTER_25_MODE:
					readingGeneralizedFlags = Generalized.Reading.ReadingFlags.AREA_CONCENTRATION;
					break;
				case Mode.FPBULKCUZN_MODE:
				case Mode.FPBULKTAHF_MODE:
					readingGeneralizedFlags = Generalized.Reading.ReadingFlags.DARK_MATRIX;
					break;
				case Mode.PMALLOY_MODE:
					readingGeneralizedFlags = Generalized.Reading.ReadingFlags.ALLOY_PRECIOUS;
					// An audit reading is recognised by a non-empty FlagsValue1 with both alloy
					// names empty; FlagsValue1 is then parsed by Audit.FromString instead of
					// reading matches.
					if (!string.IsNullOrEmpty(FlagsValue1) && string.IsNullOrEmpty(Alloy1) && string.IsNullOrEmpty(Alloy2))
					{
						var audit = Audit.FromString(FlagsValue1);
						data.Add(new DataEntry(DataEntryId.XL23D_AUDIT, audit));
					}
					else
					{
						_ = addPossibleDoubleTeachedMatches(data);
					}
					break;
				case Mode.SHUTTER_CAL:
					readingGeneralizedFlags = Generalized.Reading.ReadingFlags.NONE;
					// Shutter calibration reuses the match quality floats for system-check figures
					// instead of match qualities.
					data.Add(new DataEntry(DataEntryId.XRF_DETECTOR_RESOLUTION, MatchQuality1));
					data.Add(new DataEntry(DataEntryId.XL23D_ESCALE, MatchQuality2));
					data.Add(new DataEntry(DataEntryId.XRF_DETECTOR_SHAPING_TIME, FlagsValue2));
					break;
				case Mode.CD_IN_PLASTIC_PVC_MODE:
				case Mode.CD_IN_PLASTIC_ABS_MODE:
					readingGeneralizedFlags = Generalized.Reading.ReadingFlags.DARK_MATRIX |
											  Generalized.Reading.ReadingFlags.TEST_RESULT;

					// CD-in-plastic modes take their verdict from rounded MatchQuality2, falling
					// back to the Match2 word.
					addTestResult(data);

					if (FlagsValue1.Contains(THICKNESS_CORRECTION_IDENTIFIER))
					{
						// Takes everything after the marker; for "X Th.Cor. 1.5" IndexOf gives 2,
						// plus the marker length 8 gives 10, leaving "1.5" as text.
						var thicknessCorrection = FlagsValue1.Substring(THICKNESS_CORRECTION_IDENTIFIER.Length +
																		FlagsValue1.IndexOf(THICKNESS_CORRECTION_IDENTIFIER));
						data.Add(new DataEntry(DataEntryId.XL23D_THICKNESS_CORRECTION, thicknessCorrection));
					}
					break;
				case Mode.TEACH_MODE:
				case Mode.MATCH_MODE:
				case Mode.SUPER_PREC_TEACH_MODE:
				case Mode.SUPER_PREC_MATCH_MODE:
				case Mode.SUPER_TEACH_MODE:
				case Mode.SUPER_MATCH_MODE:
					addPossibleDoubleTeachedMatches(data);
					readingGeneralizedFlags = Generalized.Reading.ReadingFlags.NONE;
					break;
				case Mode.USER_MODE1:
				case Mode.USER_MODE2:
				case Mode.USER_MODE3:
				case Mode.USER_MODE4:
					readingGeneralizedFlags = Generalized.Reading.ReadingFlags.NONE;
					break;
				case Mode.ALLOY2ALL_MODE:
					readingGeneralizedFlags = Generalized.Reading.ReadingFlags.ALLOY_INDUSTRIAL |
											  Generalized.Reading.ReadingFlags.TEST_RESULT;
					_ = addPossibleSingleMaterialMatch(data);
					addTestResultFromStrings(data, Match2);
					break;
				case Mode.METALS_CERAMICS_MODE:
					readingGeneralizedFlags = Generalized.Reading.ReadingFlags.ALLOY_INDUSTRIAL |
											  Generalized.Reading.ReadingFlags.DARK_MATRIX |
											  Generalized.Reading.ReadingFlags.TEST_RESULT;
					_ = addPossibleSingleMaterialMatch(data);
					addTestResultFromStrings(data, Match2);
					break;
				case Mode.TEST_ALL_MODE:
					readingGeneralizedFlags = Generalized.Reading.ReadingFlags.ALLOY_INDUSTRIAL |
											  Generalized.Reading.ReadingFlags.DARK_MATRIX |
											  Generalized.Reading.ReadingFlags.TEST_RESULT;
					addAutoModeResult(data);
					break;
				case Mode.ALLOY_PASS_FAIL:
					readingGeneralizedFlags = Generalized.Reading.ReadingFlags.ALLOY_INDUSTRIAL |
											  Generalized.Reading.ReadingFlags.PASS_FAIL;
					_ = addPossibleSingleMaterialMatch(data);
					// The sign of FlagsValue2 is the verdict: -0.5 gives NEGATIVE, 2 gives
					// POSITIVE, and 0 gives INCONCLUSIVE. NaN fails both comparisons and so also
					// ends as INCONCLUSIVE.
					if (FlagsValue2 < 0)
					{
						data.Add(new DataEntry(DataEntryId.TEST_RESULT, Generalized.Reading.TestResult.NEGATIVE));
					}
					else if (FlagsValue2 > 0)
					{
						data.Add(new DataEntry(DataEntryId.TEST_RESULT, Generalized.Reading.TestResult.POSITIVE));
					}
					else
					{
						data.Add(new DataEntry(DataEntryId.TEST_RESULT, Generalized.Reading.TestResult.INCONCLUSIVE));
					}
					break;
				case Mode.TEST_ALL_GEO_MODE:
					readingGeneralizedFlags = Generalized.Reading.ReadingFlags.DARK_MATRIX;
					break;
				case Mode.FACTORY_CALIBRATION:
				case Mode.FORMTEST_PP1_MODE:
				case Mode.FORMTEST_PP2_MODE:
				case Mode.FORMTEST_PS_MODE:
				case Mode.FORMTEST_HDPE_MODE:
				case Mode.FORMTEST_ABS_MODE:
				case Mode.FORMTEST_HIPS_MODE:
				case Mode.FORMTEST_PC_MODE:
				case Mode.FORMTEST_PA6_MODE:
				case Mode.FORMTEST_PMMA_MODE:
				case Mode.FORMTEST_PVC_MODE:
				case Mode.FORMTEST_GENERIC_MODE:
				case Mode.FORMTEST_PLASTIC_MODE:
				case Mode.FORMTEST_BOOST1_MODE:
				case Mode.FORMTEST_BOOST2_MODE:
					readingGeneralizedFlags = Generalized.Reading.ReadingFlags.NONE;
					break;
				default:
					readingGeneralizedFlags = Generalized.Reading.ReadingFlags.NONE;
					break;
			}

			foreach (UserField field in UserFields)
			{
				// Field names are compared exactly and case-sensitively; a field that matches one
				// branch is not also stored as user data.
				if (field.Name.Equals(USER_LOGIN))
				{
					data.Add(new DataEntry(DataEntryId.USER_LOGIN, field.Value));
				}
				else if (field.Name.Equals(AVERAGE_NAME) && field.Value.StartsWith(AVERAGE_IDENTIFIER))
				{
					// "Avg of 12-15" becomes ["12", "15"], giving start 12 and end 15 and marking
					// the reading as an average. Any other shape adds nothing, and the field is
					// still not kept as user data.
					var splitStartStop = field.Value.Substring(AVERAGE_IDENTIFIER.Length).Split("-".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
					if (splitStartStop.Length == 2 && int.TryParse(splitStartStop[0], out int readingStart) && int.TryParse(splitStartStop[1], out int readingStop))
					{
						data.Add(new DataEntry(DataEntryId.AVERAGE_READING_NUMBER_START, readingStart));
						data.Add(new DataEntry(DataEntryId.AVERAGE_READING_NUMBER_END, readingStop));
						isAverageReading = true;
					}
				}
				else if (Mode == Mode.FACTORY_CALIBRATION && field.Name.Equals(FACTORY_CALIBRATION_FILTER))
				{
					data.Add(new DataEntry(DataEntryId.XL23D_FAC_CAL_FILTER, field.Value));
				}
				else if (Mode == Mode.FACTORY_CALIBRATION && field.Name.Equals(FACTORY_CALIBRATION_SPOT_SIZE) && int.TryParse(field.Value, out var spotSize))
				{
					data.Add(new DataEntry(DataEntryId.XL23D_SPOT_SIZE, spotSize));
                }
				else if (Mode == Mode.FACTORY_CALIBRATION && field.Name.Equals(FACTORY_CALIBRATION_SHAPING_TIME) && float.TryParse(field.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var shapingTime))
				{
					data.Add(new DataEntry(DataEntryId.XRF_DETECTOR_SHAPING_TIME, shapingTime));
				}
				else if (Mode == Mode.FACTORY_CALIBRATION && field.Name.Equals(FACTORY_CALIBRATION_SAMPLE_TYPE))
				{
					data.Add(new DataEntry(DataEntryId.XL23D_FAC_CAL_SAMPLE_TYPE, field.Value));
				}
				else if (Mode == Mode.FACTORY_CALIBRATION && field.Name.Equals(FACTORY_CALIBRATION_SAMPLE))
				{
					data.Add(new DataEntry(DataEntryId.XL23D_FAC_CAL_SAMPLE, field.Value));
				}
				else
				{
					var userDataEntry = field.GetUserDataEntry();
					string currentUserDataId = userDataEntry.Id;
					// Repeated names get a numbered suffix: the second "Operator" is stored as
					// "Operator (2)", the third as "Operator (3)". Only other user data ids are
					// checked for clashes, not generalized ids.
					if (userData.Contains(currentUserDataId))
					{
						var suffix = 2;
						var newCurrentUserDataId = string.Format("{0} ({1})", currentUserDataId, suffix);
						while (userData.Contains(newCurrentUserDataId))
						{
							suffix++;
							newCurrentUserDataId = string.Format("{0} ({1})", currentUserDataId, suffix);
						}
						userData.Add(new UserDataEntry<string>(newCurrentUserDataId, userDataEntry.Value, userDataEntry.IsUserAdded));
					}
					else
					{
						userData.Add(userDataEntry);
					}
				}
			}
			if (CameraImage != null)
			{
				data.Add(new DataEntry(DataEntryId.CAMERA_MICRO_IMAGE, CameraImage));
			}

			// Calibration and system-check modes override the average flag; otherwise an average
			// field parsed above makes this a DEVICE_AVERAGE.
			switch (Mode)
			{
				case Mode.SHUTTER_CAL:
					readingGeneralizedType = Generalized.Reading.ReadingType.DEVICE_SYSTEM_CHECK;
					break;
				case Mode.FACTORY_CALIBRATION:
					readingGeneralizedType = Generalized.Reading.ReadingType.DEVICE_CALIBRATION;
					break;
				default:
					if (isAverageReading)
					{
						readingGeneralizedType = Generalized.Reading.ReadingType.DEVICE_AVERAGE;
					}
					else
					{
						readingGeneralizedType = Generalized.Reading.ReadingType.DEVICE_READING;
					}

					break;
			}

			// The first marker found wins in the order 1, 3, 8 mm, and 8 is written when none is
			// present. In FACTORY_CALIBRATION the spot size comes only from the SpotSize user
			// field. Example: "-3mm-No Al" gives spot size 3 and, below, NO_AL true.
			if (FlagsValue1.Contains(SPOT_SIZE_1MM) && Mode != Mode.FACTORY_CALIBRATION)
			{
				data.Add(new DataEntry(DataEntryId.XL23D_SPOT_SIZE, 1));
			}
			else if (FlagsValue1.Contains(SPOT_SIZE_3MM) && Mode != Mode.FACTORY_CALIBRATION)
			{
				data.Add(new DataEntry(DataEntryId.XL23D_SPOT_SIZE, 3));
			}
			else if (FlagsValue1.Contains(SPOT_SIZE_8MM) && Mode != Mode.FACTORY_CALIBRATION)
			{
				data.Add(new DataEntry(DataEntryId.XL23D_SPOT_SIZE, 8));
			}
			else if (Mode != Mode.FACTORY_CALIBRATION)
			{
				data.Add(new DataEntry(DataEntryId.XL23D_SPOT_SIZE, 8));
			}
			if (FlagsValue1.Contains(NO_AL_IDENTIFIER))
			{
				data.Add(new DataEntry(DataEntryId.XL23D_NO_AL, true));
			}
			if (FlagsValue1.Contains(WELDMASK_IDENTIFIER))
			{ 
				data.Add(new DataEntry(DataEntryId.XL23D_WELDMASK, true)); 
			}

			//Keep last because of flags
			if (USER_MODE_NAME_IDENTIFIERS.Any(userModeIdentifyer => FlagsValue1.Contains(userModeIdentifyer)))
			{
				// Takes the text from the first '(' on and strips parentheses from both ends, so
				// "CF-Emp (Brass)" yields "Brass".
				var userModeName = FlagsValue1.Substring(FlagsValue1.IndexOf('('));
				userModeName = userModeName.Trim("()".ToCharArray());
				data.Add(new DataEntry(DataEntryId.XL23D_USER_MODE_NAME, userModeName));
			}

			// The reading source is always DEVICE.
			var reading = new Generalized.Reading(Number, TimeStamp, device.DeviceType, device.SerialNumber, readingGeneralizedType,
								 readingGeneralizedFlags, ReadingSource.DEVICE, data, userData, additionalData, resultsList.ToArray());

			return reading;
		}

		/// <summary>
		/// Multi-line text dump for diagnostics; the HV/AC lines list the set value before the
		/// monitor value.
		/// </summary>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();

			builder.AppendFormat("Reading number: {0}, Mode: {1}", Number, Mode.ToString());
			builder.AppendLine();

			builder.AppendFormat("Time Stamp: {0}", TimeStamp.ToString());
			builder.AppendLine();

			builder.AppendFormat("Real Time: {0}, Live Time: {1}, Dead Time: {2}", RealTime, LiveTime, DeadTime);
			builder.AppendLine();

			builder.AppendFormat("Instrument Temp.: {0}, Detector Temp.: {1}", InstrumentTemperature, DetectorTemperature);
			builder.AppendLine();

			builder.AppendFormat("Preamp. Temp. {0}, Tube Temp. {1}", PreampTemperature, TubeTemperature);
			builder.AppendLine();

			builder.AppendFormat("Main: HV: {0}, {1} AC: {2}, {3}", MainHvSet, MainHvMonitor, MainAcSet, MainAcMonitor);
			builder.AppendLine();

			builder.AppendFormat("Low HV: {0}, {1} AC: {2}, {3}", LowHvSet, LowHvMonitor, LowAcSet, LowAcMonitor);
			builder.AppendLine();

			builder.AppendFormat("High HV: {0}, {1} AC: {2}, {3}", HighHvSet, HighHvMonitor, HighAcSet, HighAcMonitor);
			builder.AppendLine();

			builder.AppendFormat("Light HV: {0}, {1} AC: {2}, {3}", LightHvSet, LightHvMonitor, LightAcSet, LightAcMonitor);
			builder.AppendLine();

			builder.AppendFormat("Bat. V: {0}, Cooling V: {1}", BatteryVoltage, CoolingVoltage);
			builder.AppendLine();

			builder.AppendFormat("Bias E1: {0}, Sub Bias: {1}", BiasE1, SubBias);
			builder.AppendLine();

			builder.AppendFormat("Fast: {0}, Slow: {1}", Fast, Slow);
			builder.AppendLine();

			builder.AppendFormat("Sigma: {0}, Unit: {1}", Sigma, Unit);
			builder.AppendLine();

			// The user unit line is written only for the USER unit, matching when the constructor
			// decodes it.
			if (Unit == Unit.USER)
			{
				builder.AppendFormat("User unit: {0}", UserUnit);
				builder.AppendLine();
			}

			builder.AppendFormat("Used Filters: {0}", FiltersUsed);
			builder.AppendLine();

			builder.AppendFormat("Match 1: {0}, {1}, {2}", Alloy1, Match1, MatchQuality1);
			builder.AppendLine();

			builder.AppendFormat("Match 2: {0}, {1}, {2}", Alloy2, Match2, MatchQuality2);
			builder.AppendLine();

			builder.AppendFormat("Flags: {0}, {1}, {2}", Flags, FlagsValue1, FlagsValue2);
			builder.AppendLine();

			builder.AppendLine("User Fields:");
			foreach (UserField field in UserFields)
			{
				builder.AppendLine(field.ToString());
			}

			builder.AppendLine("Element Concentrations:");
			foreach (Result result in Results)
			{
				builder.AppendLine(result.ToString());
			}

			return builder.ToString();
		}

		//Returns the first material name
		private string addPossibleSingleMaterialMatch(DataCollection<DataEntry, DataEntryId> data)
		{
			var numberOfMatches = 0;
			string matchName = null;
			//XL2 / XL3 normally have a MatchQuality1 under 4, give or take,
			if (System.Math.Abs(MatchQuality1) < 4 && !string.IsNullOrEmpty(Match1) && !Match1.StartsWith(NO_MATCH))
			{
				data.Add(new DataEntry(DataEntryId.MATCH_NAMES, Match1.Trim(MATERIAL_TRIM_CHARS.ToCharArray()), 0));
				data.Add(new DataEntry(DataEntryId.MATCH_QUALITIES, MatchQuality1, 0));
				numberOfMatches++;
				matchName = Match1.Trim(MATERIAL_TRIM_CHARS.ToCharArray());
			}
			data.Add(new DataEntry(DataEntryId.NUMBER_OF_MATCHES, numberOfMatches));
			return matchName;
		}
		//Returns the first material name
		private string addPossibleDoubleMaterialMatches(DataCollection<DataEntry, DataEntryId> data)
		{
			var numberOfMatches = 0;
			string matchName = null;
			//XL2 / XL3 normally have a MatchQuality1 under 4, give or take,
			if (System.Math.Abs(MatchQuality1) < 4 && !string.IsNullOrEmpty(Match1) && !Match1.StartsWith(NO_MATCH))
			{
				data.Add(new DataEntry(DataEntryId.MATCH_NAMES, Match1.Trim(MATERIAL_TRIM_CHARS.ToCharArray()), 0));
				data.Add(new DataEntry(DataEntryId.MATCH_QUALITIES, MatchQuality1, 0));
				numberOfMatches++;
				matchName = Match1.Trim(MATERIAL_TRIM_CHARS.ToCharArray());

				if (System.Math.Abs(MatchQuality2) < 4 && !string.IsNullOrEmpty(Match2) && !Match2.StartsWith(NO_MATCH))
				{
					data.Add(new DataEntry(DataEntryId.MATCH_NAMES, Match2.Trim(MATERIAL_TRIM_CHARS.ToCharArray()), 1));
					data.Add(new DataEntry(DataEntryId.MATCH_QUALITIES, MatchQuality2, 1));
					numberOfMatches++;
				}
			}
			data.Add(new DataEntry(DataEntryId.NUMBER_OF_MATCHES, numberOfMatches));
			return matchName;
		}

		//Returns the first material name
		private string addPossibleDoubleTeachedMatches(DataCollection<DataEntry, DataEntryId> data)
		{
			var numberOfMatches = 0;
			string matchName = null;
			if (!string.IsNullOrEmpty(Match1) && !Match1.StartsWith(NO_SEARCH) && !Match1.StartsWith(NO_NAME) && !Match1.StartsWith(NO_MATCH))
			{
				data.Add(new DataEntry(DataEntryId.MATCH_NAMES, Match1.Trim(MATERIAL_TRIM_CHARS.ToCharArray()), 0));
				data.Add(new DataEntry(DataEntryId.MATCH_QUALITIES, MatchQuality1, 0));
				numberOfMatches++;
				matchName = Match1.Trim(MATERIAL_TRIM_CHARS.ToCharArray());

				if (!string.IsNullOrEmpty(Match2) && !Match2.StartsWith(NO_SEARCH) && !Match2.StartsWith(NO_NAME) && !Match2.StartsWith(NO_MATCH))
				{
					data.Add(new DataEntry(DataEntryId.MATCH_NAMES, Match2.Trim(MATERIAL_TRIM_CHARS.ToCharArray()), 1));
					data.Add(new DataEntry(DataEntryId.MATCH_QUALITIES, MatchQuality2, 1));
					numberOfMatches++;
				}
			}
			data.Add(new DataEntry(DataEntryId.NUMBER_OF_MATCHES, numberOfMatches));
			return matchName;
		}

		/// <summary>
		/// Math.Round uses banker's rounding by default, so 0.5 gives 0 (INCONCLUSIVE) while 0.6
		/// and 1.5 give 1 and 2. Codes -1, 0 and 1 map directly; anything else, such as 2, falls
		/// back to the Match2 word.
		/// </summary>
		private void addTestResult(DataCollection<DataEntry, DataEntryId> data)
		{
			switch ((int)System.Math.Round(MatchQuality2))
			{
				case -1:
					data.Add(new DataEntry(DataEntryId.TEST_RESULT, Lanrilio.Elemental.Generalized.Reading.TestResult.NEGATIVE));
					break;
				case 0:
					data.Add(new DataEntry(DataEntryId.TEST_RESULT, Lanrilio.Elemental.Generalized.Reading.TestResult.INCONCLUSIVE));
					break;
				case 1:
					data.Add(new DataEntry(DataEntryId.TEST_RESULT, Lanrilio.Elemental.Generalized.Reading.TestResult.POSITIVE));
					break;
				default:
					addTestResultFromStrings(data, Match2);
					break;
			}
		}
		/// <summary>
		/// The input string is compared exactly and untrimmed against each trimmed indicator. The
		/// pass list is checked first, then inconclusive, then fail. A match in the pass list
		/// yields POSITIVE and a match in the fail list yields NEGATIVE. When nothing matches, no
		/// TEST_RESULT entry is written at all.
		/// </summary>
		private void addTestResultFromStrings(DataCollection<DataEntry, DataEntryId> data, string testResultString)
		{
			if (PASS_INDICATORS.Any(indicator => indicator.Trim().Equals(testResultString)))
			{
				data.Add(new DataEntry(DataEntryId.TEST_RESULT, Lanrilio.Elemental.Generalized.Reading.TestResult.POSITIVE));
			}
			else if (INCONCLUSIVE_INDICATORS.Any(indicator => indicator.Trim().Equals(testResultString)))
			{
				data.Add(new DataEntry(DataEntryId.TEST_RESULT, Lanrilio.Elemental.Generalized.Reading.TestResult.INCONCLUSIVE));
			}
			else if (FAIL_INDICATORS.Any(indicator => indicator.Trim().Equals(testResultString)))
			{
				data.Add(new DataEntry(DataEntryId.TEST_RESULT, Lanrilio.Elemental.Generalized.Reading.TestResult.NEGATIVE));
			}
		}

		//Returns the first material name
		private string addAutoModeResult(DataCollection<DataEntry, DataEntryId> data)
		{
			string material = null;
			if (Match1.StartsWith("Metal-"))
			{
				data.Add(new DataEntry(DataEntryId.XL23D_TEST_ALL_MODE_RESULT_TYPE, TestAllModeTypes.METAL));
				if (Match1.Length > 6)
				{
					material = Match1.Substring(6).Trim(MATERIAL_TRIM_CHARS.ToCharArray());
					data.Add(new DataEntry(DataEntryId.NUMBER_OF_MATCHES, 1));
					data.Add(new DataEntry(DataEntryId.MATCH_NAMES, material, 0));
					data.Add(new DataEntry(DataEntryId.MATCH_QUALITIES, 0f, 0));
				}
			}
			else if (Match1.Equals("PVC Type"))
			{
				data.Add(new DataEntry(DataEntryId.XL23D_TEST_ALL_MODE_RESULT_TYPE, TestAllModeTypes.PVC_TYPE));
			}
			else if (Match1.Equals("Plastic"))
			{
				data.Add(new DataEntry(DataEntryId.XL23D_TEST_ALL_MODE_RESULT_TYPE, TestAllModeTypes.PLASTIC));
			}
			else if (Match1.Equals("Painted Metal"))
			{
				data.Add(new DataEntry(DataEntryId.XL23D_TEST_ALL_MODE_RESULT_TYPE, TestAllModeTypes.PAINTED_METAL));
			}
			else if (Match1.Equals("Metal"))
			{
				data.Add(new DataEntry(DataEntryId.XL23D_TEST_ALL_MODE_RESULT_TYPE, TestAllModeTypes.METAL));
			}
			else if (Match1.Equals("Thin Plastic"))
			{
				data.Add(new DataEntry(DataEntryId.XL23D_TEST_ALL_MODE_RESULT_TYPE, TestAllModeTypes.THIN_PLASTIC));
			}
			else if (Match1.Equals("Thin Metal"))
			{
				data.Add(new DataEntry(DataEntryId.XL23D_TEST_ALL_MODE_RESULT_TYPE, TestAllModeTypes.THIN_METAL));
			}
			else if (Match1.Equals("Non Metal"))
			{
				data.Add(new DataEntry(DataEntryId.XL23D_TEST_ALL_MODE_RESULT_TYPE, TestAllModeTypes.NON_METAL));
			}
			else if (Match1.Equals("Layered Material"))
			{
				data.Add(new DataEntry(DataEntryId.XL23D_TEST_ALL_MODE_RESULT_TYPE, TestAllModeTypes.LAYERED_MATERIAL));
			}
			else if (Match1.Equals("Aluminum"))
			{
				data.Add(new DataEntry(DataEntryId.XL23D_TEST_ALL_MODE_RESULT_TYPE, TestAllModeTypes.ALUMINUM));
			}
			else if (Match1.Equals("Plastic-PVC"))
			{
				data.Add(new DataEntry(DataEntryId.XL23D_TEST_ALL_MODE_RESULT_TYPE, TestAllModeTypes.PLASTIC_PVC));
			}
			else if (Match1.Equals("Other"))
			{
				data.Add(new DataEntry(DataEntryId.XL23D_TEST_ALL_MODE_RESULT_TYPE, TestAllModeTypes.OTHER));
			}

			addTestResultFromStrings(data, Match2);
			return material;
		}

		/// <summary>
		/// Stores MatchQuality2 unchanged as the depth index.
		/// </summary>
		private void addDepthIndexFromString(DataCollection<DataEntry, DataEntryId> data)
		{
			data.Add(new DataEntry(DataEntryId.XL23D_DEPTH_INDEX, MatchQuality2));
		}

		/// <summary>
		/// A new 5x5 matrix on each call: the identity with the first and third rows exchanged,
		/// which swaps the first and third colour channels and leaves the others, alpha and the
		/// offset row unchanged.
		/// </summary>
		private float[][] getColorCorrectionMatrix()
		{
			return new float[][]
			{
				new float[]{ 0, 0, 1, 0, 0 },
				new float[]{ 0, 1, 0, 0, 0 },
				new float[]{ 1, 0, 0, 0, 0 },
				new float[]{ 0, 0, 0, 1, 0 },
				new float[]{ 0, 0, 0, 0, 1 }
			};
		}
	}
}
