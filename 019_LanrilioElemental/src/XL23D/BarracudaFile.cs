/*
 * Turns the raw text and number fields of one instrument reading into generalized entries: reading
 * flags and type by mode, user data, units, match names, pass/fail outcomes and per-element
 * results. Subclasses fill Device and Readings; the protected helpers keep no per-call state and
 * write into a DataCollection that the caller owns and passes in. BdfFile uses them in a fixed
 * order: getGeneralizedUnit first, then assignUserData for each user-data pair, then
 * assignModeSpecificData, then getResult for each result line. The order matters because
 * assignUserData can set the average flag that assignModeSpecificData needs to pick the reading
 * type.
 */
using System;
using System.Linq;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;

namespace Lanrilio.Elemental.XL23D
{
    /// <summary>
    /// Abstract base for file readers; a subclass must set Device and Readings while it loads.
    /// </summary>
    public abstract class BarracudaFile
    {
        /// <summary>
        /// Set by the subclass during loading; BdfFile sets it before any reading is built, because
        /// readings copy its type and serial number.
        /// </summary>
        public Generalized.Device Device { get; protected set; }
        /// <summary>
        /// Holds only the readings that were kept; BdfFile looks up images here by reading number.
        /// </summary>
        public Generalized.Reading[] Readings { get; protected set; }

        /// <summary>
        /// Leading and trailing spaces and underscores are cut from match names and from the two
        /// mode fields, so "_X_ " becomes "X".
        /// </summary>
        protected const string MATERIAL_TRIM_CHARS = " _";
        protected const string USER_LOGIN = "User Login";
        protected const string AVERAGE_NAME = "AVERAGE";
        /// <summary>
        /// An AVERAGE value has the form "Avg of &lt;start&gt;-&lt;end&gt;"; assignUserData strips
        /// this prefix before it splits the range.
        /// </summary>
        protected const string AVERAGE_IDENTIFIER = "Avg of ";
        protected const string FACTORY_CALIBRATION_FILTER = "Filter";
        protected const string FACTORY_CALIBRATION_SPOT_SIZE = "SpotSize";
        protected const string FACTORY_CALIBRATION_SHAPING_TIME = "Shaping Time";
        protected const string FACTORY_CALIBRATION_SAMPLE_TYPE = "Sample Type";
        protected const string FACTORY_CALIBRATION_SAMPLE = "Sample";

        /// <summary>
        /// A match field that equals this text exactly counts as having no match, the same as an
        /// empty field.
        /// </summary>
        protected const string NO_MATCH = "No Match";

        /// <summary>
        /// Each array holds the accepted words for one outcome. addTestResult trims the field and
        /// compares it with exact, case-sensitive equality, so "n.i.O." does not match the pass
        /// entry "i.O.".
        /// </summary>
        protected readonly string[] PASS_INDICATORS = { "Pass", "i.O.", "Bon" };
        protected readonly string[] FAIL_INDICATORS = { "Fail", "n.i.O.", "Mauvais" };
        protected readonly string[] INCONCLUSIVE_INDICATORS = { "Inconclusive", "Nicht eindeutig", "Inconclusif" };


        /// <summary>
        /// Always builds a StdDev result. Only FILTER_USER_MODE decodes sentinel values into a
        /// coatings-result entry; in every other mode xlData stays empty and the value and error
        /// pass through unchanged.
        /// </summary>
        protected Generalized.Reading.Result getResult(String name, float value, float error, int sigma,
            Lanrilio.Elemental.Unit unit, Mode mode)
        {
            // A new collection for each result, so the coatings entry belongs to this result
            // alone.
            DataCollection<DataEntry, DataEntryId> xlData = new DataCollection<DataEntry, DataEntryId>();

            if (mode == Mode.FILTER_USER_MODE)
            {
                // The thresholds are checked from the most negative upward, and the order matters:
                // any value below -1.99E9 is also below -9.9E8. For example, -1.5E9 skips this
                // branch and becomes BURIED, while -2.1E9 becomes INCOMPLETE.
                if (value < -1.99E9f)
                {
                    xlData.Add(new DataEntry(DataEntryId.XL23D_COATINGS_RESULT, Generalized.Reading.Result.CoatingsResult.INCOMPLETE));
                    // The sentinel is replaced by zero value and zero error, so the outcome is
                    // carried by the data entry and not by the number.
                    value = 0;
                    error = 0;
                }
                else if (value < -9.9E8f)
                {
                    xlData.Add(new DataEntry(DataEntryId.XL23D_COATINGS_RESULT, Generalized.Reading.Result.CoatingsResult.BURIED));
                    value = 0;
                    error = 0;
                }
                else if (value > 9.9E8f)
                {
                    xlData.Add(new DataEntry(DataEntryId.XL23D_COATINGS_RESULT, Generalized.Reading.Result.CoatingsResult.SATURATED));
                    value = 0;
                    error = 0;
                }
                else
                {
                    // Values between -9.9E8 and 9.9E8 inclusive are kept as real measurements.
                    xlData.Add(new DataEntry(DataEntryId.XL23D_COATINGS_RESULT, Generalized.Reading.Result.CoatingsResult.MEASURED_VALUE));
                }
            }

            return new Generalized.Reading.Result.StdDev(name, value, error, sigma, unit, xlData);
        }

        /// <summary>
        /// Works out the flags and reading type from the mode. For match and test modes it also
        /// adds entries to data. field1 is always read as the top match. field2 is read as the
        /// second match in the ALLOY*_MODE group and as the pass/fail text in the test modes. For
        /// example, ALLOYALL_MODE passes field2 to addPossibleDoubleMatches, and ALLOY2ALL_MODE
        /// passes it to addTestResult. topMatchName stays null unless a match helper runs.
        /// </summary>
        protected void assignModeSpecificData(string field1, string field2, Mode mode, bool isAverageReading,
            DataCollection<DataEntry, DataEntryId> data, out Generalized.Reading.ReadingType readingType, out Generalized.Reading.ReadingFlags readingFlags, out string topMatchName)
        {
            // The out parameter must be assigned on every path; modes that add no match entries
            // leave it null.
            topMatchName = null;
            switch (mode)
            {
                case Mode.NOT_SPECIFIED:
                    readingFlags = Generalized.Reading.ReadingFlags.NONE;
                    break;
                case Mode.ALLOYALL_MODE:
                case Mode.ALLOYCUZN_MODE:
                case Mode.ALLOYTAHF_MODE:
                    readingFlags = Generalized.Reading.ReadingFlags.ALLOY_INDUSTRIAL;
                    // Two-match modes: field2 is taken as the runner-up match, not as a test
                    // result.
                    topMatchName = this.addPossibleDoubleMatches(field1, field2, data);
                    break;
                case Mode.STD_PAINT_MODE:
                    readingFlags = Generalized.Reading.ReadingFlags.AREA_CONCENTRATION;
                    break;
                case Mode.STD_SPECT_MODE:
                case Mode.KL_SPECT_MODE:
                case Mode.TEACH_MODE:
                case Mode.MATCH_MODE:
                    readingFlags = Generalized.Reading.ReadingFlags.NONE;
                    break;
                case Mode.BULK_MODE:
                    readingFlags = Generalized.Reading.ReadingFlags.DARK_MATRIX;
                    break;
                case Mode.FILTER_37_MODE:
                    readingFlags = Generalized.Reading.ReadingFlags.AREA_CONCENTRATION;
                    break;
                case Mode.FILTER_TSP_MODE:
                    readingFlags = Generalized.Reading.ReadingFlags.AREA_CONCENTRATION;
                    break;
                case Mode.FILTER_WIPE_MODE:
                    readingFlags = Generalized.Reading.ReadingFlags.AREA_CONCENTRATION;
                    break;
                case Mode.FILTER_STD_MODE:
                    readingFlags = Generalized.Reading.ReadingFlags.AREA_CONCENTRATION;
                    break;
                case Mode.FILTER_USER_MODE:
                    readingFlags = Generalized.Reading.ReadingFlags.AREA_CONCENTRATION;
                    break;
                case Mode.FILTER_25_MODE:
                    readingFlags = Generalized.Reading.ReadingFlags.AREA_CONCENTRATION;
                    break;
                case Mode.FPBULKCUZN_MODE:
                case Mode.FPBULKTAHF_MODE:
                    readingFlags = Generalized.Reading.ReadingFlags.DARK_MATRIX;
                    break;
                case Mode.PMALLOY_MODE:
                    readingFlags = Generalized.Reading.ReadingFlags.ALLOY_PRECIOUS;
                    break;
                case Mode.SUPER_PREC_TEACH_MODE:
                    readingFlags = Generalized.Reading.ReadingFlags.NONE;
                    break;
                case Mode.SUPER_PREC_MATCH_MODE:
                    readingFlags = Generalized.Reading.ReadingFlags.NONE;
                    break;
                case Mode.SHUTTER_CAL:
                    readingFlags = Generalized.Reading.ReadingFlags.NONE;
                    break;
                case Mode.CD_IN_PLASTIC_PVC_MODE:
                case Mode.CD_IN_PLASTIC_ABS_MODE:
                    readingFlags = Generalized.Reading.ReadingFlags.DARK_MATRIX | Generalized.Reading.ReadingFlags.TEST_RESULT;
                    // addTestResult trims field2, so field2 must be non-null in every mode that
                    // reaches this call.
                    this.addTestResult(field2, data);
                    break;
                case Mode.SUPER_TEACH_MODE:
                case Mode.SUPER_MATCH_MODE:
                    readingFlags = Generalized.Reading.ReadingFlags.NONE;
                    break;
                case Mode.USER_MODE1:
                case Mode.USER_MODE2:
                case Mode.USER_MODE3:
                case Mode.USER_MODE4:
                    readingFlags = Generalized.Reading.ReadingFlags.NONE;
                    break;
                case Mode.ALLOY2ALL_MODE:
                    readingFlags = Generalized.Reading.ReadingFlags.ALLOY_INDUSTRIAL | Generalized.Reading.ReadingFlags.TEST_RESULT;
                    // A single match from field1 and a test outcome from field2; both helpers
                    // write into the same data collection.
                    topMatchName = this.addPossibleSingleMatch(field1, data);
                    this.addTestResult(field2, data);
                    break;
                case Mode.METALS_CERAMICS_MODE:
                    readingFlags = Generalized.Reading.ReadingFlags.ALLOY_INDUSTRIAL | Generalized.Reading.ReadingFlags.DARK_MATRIX | Generalized.Reading.ReadingFlags.TEST_RESULT;
                    topMatchName = this.addPossibleSingleMatch(field1, data);
                    this.addTestResult(field2, data);
                    break;
                case Mode.TEST_ALL_MODE:
                    readingFlags = Generalized.Reading.ReadingFlags.ALLOY_INDUSTRIAL | Generalized.Reading.ReadingFlags.DARK_MATRIX | Generalized.Reading.ReadingFlags.TEST_RESULT;
                    this.addTestResult(field2, data);
                    break;
                case Mode.ALLOY_PASS_FAIL:
                    readingFlags = Generalized.Reading.ReadingFlags.ALLOY_INDUSTRIAL | Generalized.Reading.ReadingFlags.PASS_FAIL;
                    topMatchName = this.addPossibleSingleMatch(field1, data);
                    this.addTestResult(field2, data);
                    break;
                case Mode.TEST_ALL_GEO_MODE:
                    readingFlags = Generalized.Reading.ReadingFlags.DARK_MATRIX;
                    break;
                case Mode.CUSTOM_DARK_MATRIX_MODE_01:
                case Mode.CUSTOM_DARK_MATRIX_MODE_02:
                case Mode.CUSTOM_DARK_MATRIX_MODE_03:
                case Mode.CUSTOM_DARK_MATRIX_MODE_04:
                case Mode.CUSTOM_DARK_MATRIX_MODE_05:
                case Mode.CUSTOM_DARK_MATRIX_MODE_06:
                case Mode.CUSTOM_DARK_MATRIX_MODE_07:
                case Mode.CUSTOM_DARK_MATRIX_MODE_08:
                case Mode.CUSTOM_DARK_MATRIX_MODE_09:
                case Mode.CUSTOM_DARK_MATRIX_MODE_10:
                case Mode.CUSTOM_DARK_MATRIX_MODE_11:
                case Mode.CUSTOM_DARK_MATRIX_MODE_12:
                case Mode.CUSTOM_DARK_MATRIX_MODE_13:
                case Mode.CUSTOM_DARK_MATRIX_MODE_14:
                case Mode.CUSTOM_DARK_MATRIX_MODE_15:
                case Mode.CUSTOM_DARK_MATRIX_MODE_16:
                case Mode.CUSTOM_DARK_MATRIX_MODE_17:
                case Mode.CUSTOM_DARK_MATRIX_MODE_18:
                case Mode.CUSTOM_DARK_MATRIX_MODE_19:
                case Mode.CUSTOM_DARK_MATRIX_MODE_20:
                    readingFlags = Generalized.Reading.ReadingFlags.NONE;
                    break;
                case Mode.FACTORY_CALIBRATION:
                    readingFlags = Generalized.Reading.ReadingFlags.NONE;
                    break;
                // Mode values cast from unknown integers land here and get no flags.
                default:
                    readingFlags = Generalized.Reading.ReadingFlags.NONE;
                    break;
            }

            // The reading type is chosen apart from the flags. Only SHUTTER_CAL and
            // FACTORY_CALIBRATION are fixed; every other mode depends on isAverageReading, so
            // assignUserData must have seen every pair before this call.
            switch (mode)
            {
                case Mode.SHUTTER_CAL:
                    readingType = Generalized.Reading.ReadingType.DEVICE_SYSTEM_CHECK;
                    break;
                case Mode.FACTORY_CALIBRATION:
                    readingType = Generalized.Reading.ReadingType.DEVICE_CALIBRATION;
                    break;
                default:
                    if (isAverageReading)
                        readingType = Generalized.Reading.ReadingType.DEVICE_AVERAGE;
                    else
                        readingType = Generalized.Reading.ReadingType.DEVICE_READING;
                    break;
            }
        }

        /// <summary>
        /// Sends one name/value pair either into data as a typed entry or into userData as free
        /// text. The first matching branch wins. The factory-calibration names are recognized only
        /// in FACTORY_CALIBRATION mode. If a spot size or shaping time fails to parse, the pair
        /// falls through to the generic branch and is kept as raw text in userData.
        /// </summary>
        protected void assignUserData(String name, String value, Mode mode, DataCollection<DataEntry, DataEntryId> data,
            DataCollection<UserDataEntry<String>, String> userData, ref bool isAverageReading)
        {
            // A blank login skips this branch and is later stored as ordinary user data under
            // "User Login".
            if (name.Equals(USER_LOGIN) && !string.IsNullOrWhiteSpace(value))
            {
                data.Add(new DataEntry(DataEntryId.USER_LOGIN, value));
            }
            else if (name.Equals(AVERAGE_NAME) && value.StartsWith(AVERAGE_IDENTIFIER))
            {
                // Example: "Avg of 3-7" becomes "3-7", which splits into ["3","7"] and stores
                // start 3 and end 7. If the split does not give exactly two integers, nothing is
                // stored at all, because this branch has already been entered and the pair never
                // reaches userData.
                string[] from_to = value.Substring(AVERAGE_IDENTIFIER.Length).Split("-".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                if (from_to.Length == 2 && int.TryParse(from_to[0], out int startNumber) && int.TryParse(from_to[1], out int endNumber))
                {
                    data.Add(new DataEntry(DataEntryId.AVERAGE_READING_NUMBER_START, startNumber));
                    data.Add(new DataEntry(DataEntryId.AVERAGE_READING_NUMBER_END, endNumber));
                    // Passed by ref, so the caller's flag stays true for the rest of the reading
                    // once any valid average pair is seen.
                    isAverageReading = true;
                }
            }
            else if (mode == Mode.FACTORY_CALIBRATION && name.Equals(FACTORY_CALIBRATION_FILTER))
            {
                data.Add(new DataEntry(DataEntryId.XL23D_FAC_CAL_FILTER, value));
            }
            else if (mode == Mode.FACTORY_CALIBRATION && name.Equals(FACTORY_CALIBRATION_SPOT_SIZE) && int.TryParse(value, out int spotSizeValue))
            {
                data.Add(new DataEntry(DataEntryId.XL23D_SPOT_SIZE, spotSizeValue));
            }
            else if (mode == Mode.FACTORY_CALIBRATION && name.Equals(FACTORY_CALIBRATION_SHAPING_TIME) && float.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float shapinTimeValue))
            {
                data.Add(new DataEntry(DataEntryId.XRF_DETECTOR_SHAPING_TIME, shapinTimeValue));
            }
            else if (mode == Mode.FACTORY_CALIBRATION && name.Equals(FACTORY_CALIBRATION_SAMPLE_TYPE))
            {
                data.Add(new DataEntry(DataEntryId.XL23D_FAC_CAL_SAMPLE_TYPE, value));
            }
            else if (mode == Mode.FACTORY_CALIBRATION && name.Equals(FACTORY_CALIBRATION_SAMPLE))
            {
                data.Add(new DataEntry(DataEntryId.XL23D_FAC_CAL_SAMPLE, value));
            }
            else if (name != null)
            {
                // Repeated names are kept by adding a number from 2 upward. If "Operator" exists,
                // the next one becomes "Operator (2)", and if that also exists, "Operator (3)";
                // earlier entries are left untouched.
                if (userData.Contains(name))
                {
                    int suffix = 2;
                    string testKey = string.Format("{0} ({1})", name, suffix);
                    while (userData.Contains(testKey))
                    {
                        suffix++;
                        testKey = string.Format("{0} ({1})", name, suffix);
                    }
                    userData.Add(new UserDataEntry<string>(testKey, value, false));
                }
                else
                {
                    userData.Add(new UserDataEntry<string>(name, value, false));
                }
            }
        }

        /// <summary>
        /// Maps unit text to a Unit and always adds a UNIT entry to data, which is NONE when
        /// unitString is null. "cps", "%" and "ppm" are matched exactly first. Any other text goes
        /// to Converters.TryGetUnitFromXL23D, and if that fails it becomes OTHER and the raw text
        /// is also stored as XL23D_USER_UNIT.
        /// </summary>
        protected Lanrilio.Elemental.Unit getGeneralizedUnit(string unitString, 
            DataCollection<DataEntry, DataEntryId> data)
        {
            Lanrilio.Elemental.Unit dataUnit = Lanrilio.Elemental.Unit.NONE;
            if (unitString != null)
            {
                switch (unitString)
                {
                    case "cps":
                        dataUnit = Lanrilio.Elemental.Unit.CPS;
                        break;
                    case "%":
                        dataUnit = Lanrilio.Elemental.Unit.PERCENT;
                        break;
                    case "ppm":
                        dataUnit = Lanrilio.Elemental.Unit.PPM;
                        break;
                    default:
                        if (!Converters.TryGetUnitFromXL23D(unitString, out dataUnit))
                        {
                            dataUnit = Lanrilio.Elemental.Unit.OTHER;
                            data.Add(new DataEntry(DataEntryId.XL23D_USER_UNIT, unitString));
                        }

	                    break;
                }
            }
            data.Add(new DataEntry(DataEntryId.UNIT, dataUnit));

            return dataUnit;
        }

        /// <summary>
        /// Records at most one match, at index 0 with quality 0, and always adds NUMBER_OF_MATCHES
        /// as 0 or 1. Returns the trimmed name, or null when the field is blank or equals NO_MATCH.
        /// </summary>
        protected string addPossibleSingleMatch(string match, DataCollection<DataEntry, DataEntryId> data)
        {
            int numOfMatches = 0;
            string topMatchName = null;

            // The NO_MATCH test runs on the untrimmed text; BdfFile has already cut spaces and
            // underscores from the field.
            if (!string.IsNullOrWhiteSpace(match) && !match.Equals(NO_MATCH))
            {
                data.Add(new DataEntry(DataEntryId.MATCH_NAMES, match.Trim(MATERIAL_TRIM_CHARS.ToCharArray()), 0));
                data.Add(new DataEntry(DataEntryId.MATCH_QUALITIES, 0, 0));
                numOfMatches++;

                topMatchName = match.Trim(MATERIAL_TRIM_CHARS.ToCharArray());
            }

            data.Add(new DataEntry(DataEntryId.NUMBER_OF_MATCHES, numOfMatches));

            return topMatchName;
        }

        /// <summary>
        /// Records up to two matches, at indexes 0 and 1 with qualities 0.0 and 1.0, then the
        /// count. Example: "_X_" with an empty match2 stores "X" and a count of 1, and returns "X".
        /// </summary>
        protected string addPossibleDoubleMatches(string match1, string match2, DataCollection<DataEntry, DataEntryId> data)
        {
            int numOfMatches = 0;
            string topMatchName = null;

            if (!string.IsNullOrWhiteSpace(match1) && !match1.Equals(NO_MATCH))
            {
                data.Add(new DataEntry(DataEntryId.MATCH_NAMES, match1.Trim(MATERIAL_TRIM_CHARS.ToCharArray()), 0));
                data.Add(new DataEntry(DataEntryId.MATCH_QUALITIES, 0.0f, 0));
                numOfMatches++;

                topMatchName = match1.Trim(MATERIAL_TRIM_CHARS.ToCharArray());

                // The second match is considered only when the first one is valid; a valid match2
                // after a missing match1 is ignored and the count stays 0.
                if (!string.IsNullOrWhiteSpace(match2) && !match2.Equals(NO_MATCH))
                {
                    data.Add(new DataEntry(DataEntryId.MATCH_NAMES, match2.Trim(MATERIAL_TRIM_CHARS.ToCharArray()), 1));
                    data.Add(new DataEntry(DataEntryId.MATCH_QUALITIES, 1.0f, 1));
                    numOfMatches++;
                }
            }

            data.Add(new DataEntry(DataEntryId.NUMBER_OF_MATCHES, numOfMatches));

            return topMatchName;
        }

        /// <summary>
        /// Adds at most one TEST_RESULT entry, checking pass, then inconclusive, then fail. Text
        /// that matches no array adds nothing. testString must be non-null because it is trimmed
        /// before the lookups.
        /// </summary>
        protected void addTestResult(string testString, DataCollection<DataEntry, DataEntryId> data)
        {
            if (this.PASS_INDICATORS.Contains(testString.Trim()))
            {
                data.Add(new DataEntry(DataEntryId.TEST_RESULT, Generalized.Reading.TestResult.POSITIVE));
            }
            else if (this.INCONCLUSIVE_INDICATORS.Contains(testString.Trim()))
            {
                data.Add(new DataEntry(DataEntryId.TEST_RESULT, Generalized.Reading.TestResult.INCONCLUSIVE));
            }
            else if (this.FAIL_INDICATORS.Contains(testString.Trim()))
            {
                data.Add(new DataEntry(DataEntryId.TEST_RESULT, Generalized.Reading.TestResult.NEGATIVE));
            }
        }

    }
}
