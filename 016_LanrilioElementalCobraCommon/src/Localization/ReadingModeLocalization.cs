/*
 * Turns a reading into a display name for its measurement mode, and into a culture-independent
 * mode group id, choosing the path by the reading's device group. For XL23D readings the mode
 * comes from the reading's mode data entry, guarded by Enum.IsDefined. The name comes from one of
 * two tables picked by the CPU version string, and both tables, like the group table, fall back to
 * an unknown entry. Names are looked up in the Local resources through one shared ResourceManager,
 * while group ids are the string constants declared here.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Text;

using Lanrilio.Elemental.Cobra.Common.Properties;
using Lanrilio.Elemental.Extentions;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Elemental.Katana;
using Lanrilio.Elemental.XL23D;
using Lanrilio.Extentions;

using NLog;
using Reading = Lanrilio.Elemental.Generalized.Reading;

namespace Lanrilio.Elemental.Cobra.Common.Localization
{
    /// <summary>
    /// Extension methods on Reading. Both public entry points switch on
    /// reading.DeviceType.GetDeviceGroup() first, so a new device group needs a case in
    /// GetLocalizedModeName and in GetModeGroupId.
    /// </summary>
    public static class ReadingModeLocalization 
    {
        /// <summary>
        /// Built over the Local resource type. GetString falls back from the requested culture
        /// through its parent cultures to the neutral resources, and returns null when a key is
        /// found nowhere.
        /// </summary>
        private static readonly ResourceManager resourceManager = new ResourceManager(typeof(Local));
        private static Logger logger = LogManager.GetCurrentClassLogger();

        #region Device mode group identifiers

        /// <summary>
        /// Group ids returned by GetModeGroupId. They are plain identifiers, not resource keys,
        /// except UNKNOWN_MODES, whose value is also used as a resource key by both XL23D name
        /// tables.
        /// </summary>
        public const string LEAD_PAINT_MODES = "leadPaintModes";
        public const string PRODUCT_PAINT_MODES = "productPaintModes";
        public const string TEACH_MODES = "teachModes";
        public const string MATCH_MODES = "matchModes";
        public const string SOIL_MODES = "soilModes";
        public const string FILTER_MODES = "filterModes";
        public const string COATINGS_MODES = "coatingsModes";
        public const string ALLOY_MODES = "alloyModes";
        public const string MINING_MODES = "miningModes";
        public const string PM_MODES = "pmModes";
        public const string SYSTEM_CHECK_MODES = "systemCheckModes";
        public const string PLASTICS_MODES = "plasticsModes";
        public const string ELECTRONICS_MODE = "electronicsModes";
        public const string METALS_CERAMICS_MODES = "metalsCeramicsModes";
        public const string TEST_ALL_MODES = "testAllModes";
        public const string TEST_ALL_GEO_MODES = "testAllGeoModes";
        public const string PASS_FAIL_MODES = "passFailModes";
        public const string CALIBRATION_MODES = "calibrationMode";
        public const string USER_MODES = "userModes";
        public const string UNKNOWN_MODES = "unknownMode";

        #endregion Device mode group identifiers

        /// <summary>
        /// Returns the mode name for one culture. XL23D and Katana names are localized resources,
        /// and a Lanrilio reading returns its stored profile name unlocalized. XL5 throws
        /// NotImplementedException, and any other group gets the localized unspecified name.
        /// </summary>
        public static string GetLocalizedModeName(
            this Reading reading, CultureInfo cultureInfo)
        {
            // Stays null when the reading has no CPU version entry or its value is not a string;
            // isVersion8 then reports false and the version 7 table is used.
            string versionString = null;

            switch(reading.DeviceType.GetDeviceGroup())
            {
                case DeviceGroup.XL23D:
                    if(reading.TryGetData(DataEntryId.XL23D_CPU_VERSION, out DataEntry xl23dVersionData))
                        versionString = xl23dVersionData.Value as string;

                    // The mode value must be a defined Mode, so an out-of-range number never
                    // reaches the cast; such readings are named as Mode.NOT_SPECIFIED.
                    if(reading.Data.TryGetEntry(DataEntryId.XL23D_READING_MODE, out DataEntry deviceModeEntry)
                        && Enum.IsDefined(typeof(Mode), deviceModeEntry.Value))
                    {
                        // The two tables differ only for USER_MODE1 to USER_MODE4. Version 8 names
                        // them solids, semi-solids, liquids and capsules, while version 7 gives
                        // all four the generic user mode name.
                        if(isVersion8(versionString))
                            return getLocalizedXL23DV8ModeName((Mode) deviceModeEntry.Value, cultureInfo);
                        else
                            return getLocalizedXL23DV7ModeName((Mode) deviceModeEntry.Value, cultureInfo);
                    }
                    else // maybe factory calibration, match, or other internal mode
                    {
                        // Both tables map NOT_SPECIFIED to the "unspecifiedMode" resource, so
                        // either branch gives the same name here.
                        if(isVersion8(versionString))
                            return getLocalizedXL23DV8ModeName(Mode.NOT_SPECIFIED, cultureInfo);
                        else
                            return getLocalizedXL23DV7ModeName(Mode.NOT_SPECIFIED, cultureInfo);
                    }

                // XL5 readings throw instead of returning a name. GetModeGroupId does the same, so
                // XL5 readings must not reach either method.
                case DeviceGroup.XL5:
                    throw new NotImplementedException("XL5 is not implemented.");

                case DeviceGroup.KATANA:
                    // For Katana the name depends only on reading.Type, not on any data entry.
                    return getLocalizedKatanaModeName(reading.Type, cultureInfo);

                case DeviceGroup.LANRILIO:
                    // The profile name stored with the reading is passed through unlocalized, so
                    // cultureInfo has no effect for this group.
                    DataEntry clusterEntry = reading.Data[DataEntryId.FENXT_PROFILE_NAME];
                    // A null entry or a null value gives null, not the unspecified resource string
                    // that other groups fall back to; callers that join or display the name must
                    // accept null.
                    if(clusterEntry == null)
                        return null;

                    object value = clusterEntry.Value;
                    // Non-string values are turned into text with their own ToString.
                    return value == null ? null : value.ToString();
            }

            // Reached only by device groups without a case above.
            return getLocalizedNotSpecified(cultureInfo);
        }

        /// <summary>
        /// Builds one name per culture, drops repeats and joins the rest with " / ". For example,
        /// two cultures that resolve to the same resource text give that text once, while two
        /// different texts are joined into one string. A null array throws NullReferenceException
        /// before any lookup.
        /// </summary>
        public static string GetLocalizedModeName(
            this Reading reading, CultureInfo[] cultures)
        {
            var modeNames = new string[cultures.Length];
            for(int i = 0; i < modeNames.Length; i++)
                modeNames[i] = reading.GetLocalizedModeName(cultures[i]);

            // Distinct uses the default string equality, so texts that differ only in case both
            // stay.
            string modeNamesString 
                = modeNames.Distinct().ConcatAsString(" / ");
            return modeNamesString;
        }

        /// <summary>
        /// Returns the group id constant for the reading's mode. Unlike the names, group ids depend
        /// neither on culture nor on the XL23D CPU version.
        /// </summary>
        public static string GetModeGroupId(
            this Reading reading)
        {
            switch(reading.DeviceType.GetDeviceGroup())
            {
                case DeviceGroup.XL23D:
                    // Same guard as in GetLocalizedModeName: a missing entry or a value outside
                    // Mode takes the NOT_SPECIFIED path.
                    if(reading.Data.TryGetEntry(DataEntryId.XL23D_READING_MODE, out DataEntry deviceModeEntry)
                        && Enum.IsDefined(typeof(Mode), deviceModeEntry.Value))
                    {
                        return getXL23DModeGroupId((Mode) deviceModeEntry.Value);
                    }
                    else // maybe factory calibration, match, or other internally mode
                    {
                        // getXL23DModeGroupId has no case for NOT_SPECIFIED, so this returns
                        // UNKNOWN_MODES.
                        return getXL23DModeGroupId(Mode.NOT_SPECIFIED);
                    }

                case DeviceGroup.XL5:
                    throw new NotImplementedException("XL5 is not implemented.");

                case DeviceGroup.KATANA:
                    // Katana readings are grouped by reading type only, either as system check or
                    // as alloys.
                    return getKatanaModeGroupId(reading.Type);

                case DeviceGroup.LANRILIO:
                    // Lanrilio readings are always grouped as alloys, because ALLOY2ALL_MODE maps
                    // to ALLOY_MODES in the group table.
                    return getXL23DModeGroupId(Mode.ALLOY2ALL_MODE);

                default:
                    // Other groups end up as UNKNOWN_MODES, the same id that unmatched XL23D modes
                    // get.
                    return UNKNOWN_MODES;
            }
        }

        private static string getLocalizedNotSpecified(CultureInfo cultureInfo)
        {
            // Used only for device groups without a case in GetLocalizedModeName; the XL23D tables
            // look up the same key themselves.
            return resourceManager.GetString("unspecifiedMode", cultureInfo);
        }
        
        private static string getLocalizedKatanaModeName(
            Reading.ReadingType readingType, CultureInfo cultureInfo)
        {
            // Only DEVICE_SYSTEM_CHECK readings get the system check name. Every other reading
            // type, including unexpected ones, is named as alloys.
            return readingType == Reading.ReadingType.DEVICE_SYSTEM_CHECK
                ? resourceManager.GetString("systemCheckMode", cultureInfo)
                : resourceManager.GetString("alloysMode", cultureInfo);
        }

        private static string getKatanaModeGroupId(Reading.ReadingType readingType)
        {
            // Mirrors getLocalizedKatanaModeName, so the group id and the name of a Katana reading
            // agree: system check or alloys.
            return readingType == Reading.ReadingType.DEVICE_SYSTEM_CHECK
                ? SYSTEM_CHECK_MODES
                : ALLOY_MODES;
        }

        /// <summary>
        /// Name table for XL23D readings whose CPU version does not count as version 8, including
        /// readings with no version at all.
        /// </summary>
        private static string getLocalizedXL23DV7ModeName(
            Mode mode, CultureInfo cultureInfo)
        {
            switch(mode)
            {
                case Mode.NOT_SPECIFIED:
                    return resourceManager.GetString("unspecifiedMode", cultureInfo);

                case Mode.STD_PAINT_MODE:
                    return resourceManager.GetString("actionLeadPaintMode", cultureInfo);
                case Mode.STD_SPECT_MODE:
                    return resourceManager.GetString("paintedProductsMode", cultureInfo);
                case Mode.KL_SPECT_MODE:
                    return resourceManager.GetString("quantifyLeadPaintMode", cultureInfo);

                // All three teach variants share one name, and so do the match variants below; the
                // group table keeps the same grouping.
                case Mode.TEACH_MODE:
                case Mode.SUPER_TEACH_MODE:
                case Mode.SUPER_PREC_TEACH_MODE:
                    return resourceManager.GetString("teachMode", cultureInfo);

                case Mode.MATCH_MODE:
                case Mode.SUPER_MATCH_MODE:
                case Mode.SUPER_PREC_MATCH_MODE:
                    return resourceManager.GetString("matchMode", cultureInfo);
                    
                // Resource keys need not echo the enum names. BULK_MODE shows as soils and
                // FILTER_USER_MODE as metal coatings, matching SOIL_MODES and COATINGS_MODES in
                // the group table.
                case Mode.BULK_MODE:
                    return resourceManager.GetString("soilsMode", cultureInfo);

                case Mode.FILTER_37_MODE:
                    return resourceManager.GetString("filter37mmMode", cultureInfo);
                case Mode.FILTER_TSP_MODE:
                    return resourceManager.GetString("tspFiltersMode", cultureInfo);
                case Mode.FILTER_WIPE_MODE:
                    return resourceManager.GetString("dustWipesMode", cultureInfo);
                case Mode.FILTER_STD_MODE:
                    return resourceManager.GetString("standardThinFilmMode", cultureInfo);
                case Mode.FILTER_USER_MODE:
                    return resourceManager.GetString("metalCoatingsMode", cultureInfo);
                case Mode.FILTER_25_MODE:
                    return resourceManager.GetString("filter25mmMode", cultureInfo);
                
                // The three alloy modes share one name. ALLOY2ALL_MODE is also the mode
                // GetModeGroupId assumes for Lanrilio readings.
                case Mode.ALLOY2ALL_MODE:
                case Mode.PMALLOY_MODE:
                case Mode.ALLOYALL_MODE:
                    return resourceManager.GetString("alloysMode", cultureInfo);

                case Mode.FPBULKCUZN_MODE:
                case Mode.FPBULKTAHF_MODE:
                    return resourceManager.GetString("miningMode", cultureInfo);

                case Mode.ALLOYTAHF_MODE:
                    return resourceManager.GetString("preciousMetalsMode", cultureInfo);

                // SHUTTER_CAL is named as system check, the same text that Katana system check
                // readings get.
                case Mode.SHUTTER_CAL:
                    return resourceManager.GetString("systemCheckMode", cultureInfo);

                case Mode.CD_IN_PLASTIC_PVC_MODE:
                    return resourceManager.GetString("plasticsPvcMode", cultureInfo);
                case Mode.CD_IN_PLASTIC_ABS_MODE:
                    return resourceManager.GetString("plasticsMode", cultureInfo);

                case Mode.ALLOYCUZN_MODE:
                    return resourceManager.GetString("electronicsMetalsMode", cultureInfo);
                case Mode.METALS_CERAMICS_MODE:
                    return resourceManager.GetString("metalsCeramocsMode", cultureInfo);

                case Mode.TEST_ALL_MODE:
                    return resourceManager.GetString("testAllMode", cultureInfo);

                case Mode.ALLOY_PASS_FAIL:
                    return resourceManager.GetString("alloysPassFailMode", cultureInfo);

                case Mode.TEST_ALL_GEO_MODE:
                    return resourceManager.GetString("testAllGeologyMode", cultureInfo);

                // Version 7 gives all nine user modes the one generic name; version 8 splits off
                // the first four.
                case Mode.USER_MODE1:
                case Mode.USER_MODE2:
                case Mode.USER_MODE3:
                case Mode.USER_MODE4:
                case Mode.NEW_USER_MODE01:
                case Mode.NEW_USER_MODE02:
                case Mode.NEW_USER_MODE03:
                case Mode.NEW_USER_MODE04:
                case Mode.NEW_USER_MODE05:
                    return resourceManager.GetString("userMode", cultureInfo);

                case Mode.FACTORY_CALIBRATION:
                    return resourceManager.GetString("factoryCalibrationMode", cultureInfo);
            }

            // Modes without a case reach this lookup with the value of UNKNOWN_MODES as the key,
            // so that constant's value has to stay equal to a key in the Local resources.
            return resourceManager.GetString(UNKNOWN_MODES, cultureInfo);
        }

        /// <summary>
        /// Name table for XL23D version 8. Keep its cases in line with the version 7 table, which
        /// differs only for USER_MODE1 to USER_MODE4.
        /// </summary>
        private static string getLocalizedXL23DV8ModeName(
            Mode mode, CultureInfo cultureInfo)
        {
            switch(mode)
            {
                case Mode.NOT_SPECIFIED:
                    return resourceManager.GetString("unspecifiedMode", cultureInfo);

                case Mode.STD_PAINT_MODE:
                    return resourceManager.GetString("actionLeadPaintMode", cultureInfo);
                case Mode.STD_SPECT_MODE:
                    return resourceManager.GetString("paintedProductsMode", cultureInfo);
                case Mode.KL_SPECT_MODE:
                    return resourceManager.GetString("quantifyLeadPaintMode", cultureInfo);

                case Mode.TEACH_MODE:
                case Mode.SUPER_TEACH_MODE:
                case Mode.SUPER_PREC_TEACH_MODE:
                    return resourceManager.GetString("teachMode", cultureInfo);

                case Mode.MATCH_MODE:
                case Mode.SUPER_MATCH_MODE:
                case Mode.SUPER_PREC_MATCH_MODE:
                    return resourceManager.GetString("matchMode", cultureInfo);

                case Mode.BULK_MODE:
                    return resourceManager.GetString("soilsMode", cultureInfo);

                case Mode.FILTER_37_MODE:
                    return resourceManager.GetString("filter37mmMode", cultureInfo);
                case Mode.FILTER_TSP_MODE:
                    return resourceManager.GetString("tspFiltersMode", cultureInfo);
                case Mode.FILTER_WIPE_MODE:
                    return resourceManager.GetString("dustWipesMode", cultureInfo);
                case Mode.FILTER_STD_MODE:
                    return resourceManager.GetString("standardThinFilmMode", cultureInfo);
                case Mode.FILTER_USER_MODE:
                    return resourceManager.GetString("metalCoatingsMode", cultureInfo);
                case Mode.FILTER_25_MODE:
                    return resourceManager.GetString("filter25mmMode", cultureInfo);

                case Mode.ALLOY2ALL_MODE:
                case Mode.PMALLOY_MODE:
                case Mode.ALLOYALL_MODE:
                    return resourceManager.GetString("alloysMode", cultureInfo);

                case Mode.FPBULKCUZN_MODE:
                case Mode.FPBULKTAHF_MODE:
                    return resourceManager.GetString("miningMode", cultureInfo);

                case Mode.ALLOYTAHF_MODE:
                    return resourceManager.GetString("preciousMetalsMode", cultureInfo);

                case Mode.SHUTTER_CAL:
                    return resourceManager.GetString("systemCheckMode", cultureInfo);

                case Mode.CD_IN_PLASTIC_PVC_MODE:
                    return resourceManager.GetString("plasticsPvcMode", cultureInfo);
                case Mode.CD_IN_PLASTIC_ABS_MODE:
                    return resourceManager.GetString("plasticsMode", cultureInfo);

                // On version 8 these four user modes get their own names, yet their group id is
                // still USER_MODES.
                case Mode.USER_MODE1:
                    return resourceManager.GetString("solidsMode", cultureInfo);
                case Mode.USER_MODE2:
                    return resourceManager.GetString("semiSolidsMode", cultureInfo);
                case Mode.USER_MODE3:
                    return resourceManager.GetString("liquidsMode", cultureInfo);
                case Mode.USER_MODE4:
                    return resourceManager.GetString("capsulesMode", cultureInfo);

                case Mode.ALLOYCUZN_MODE:
                    return resourceManager.GetString("electronicsMetalsMode", cultureInfo);
                case Mode.METALS_CERAMICS_MODE:
                    return resourceManager.GetString("metalsCeramocsMode", cultureInfo);

                case Mode.TEST_ALL_MODE:
                    return resourceManager.GetString("testAllMode", cultureInfo);

                case Mode.ALLOY_PASS_FAIL:
                    return resourceManager.GetString("alloysPassFailMode", cultureInfo);

                case Mode.TEST_ALL_GEO_MODE:
                    return resourceManager.GetString("testAllGeologyMode", cultureInfo);

                // The remaining user modes keep the generic name, as in version 7.
                case Mode.NEW_USER_MODE01:
                case Mode.NEW_USER_MODE02:
                case Mode.NEW_USER_MODE03:
                case Mode.NEW_USER_MODE04:
                case Mode.NEW_USER_MODE05:
                    return resourceManager.GetString("userMode", cultureInfo);

                case Mode.FACTORY_CALIBRATION:
                    return resourceManager.GetString("factoryCalibrationMode", cultureInfo);

            }

            // Same unknown fallback as the version 7 table.
            return resourceManager.GetString(UNKNOWN_MODES, cultureInfo);
        }

        /// <summary>
        /// Maps a mode to its group id. Mode.NOT_SPECIFIED has no case here and returns
        /// UNKNOWN_MODES.
        /// </summary>
        private static string getXL23DModeGroupId(Mode mode)
        {
            switch(mode)
            {
                // STD_PAINT_MODE and KL_SPECT_MODE are both lead paint modes. STD_SPECT_MODE is
                // named painted products and so gets its own group.
                case Mode.STD_PAINT_MODE:
                case Mode.KL_SPECT_MODE:
                    return LEAD_PAINT_MODES;

                case Mode.STD_SPECT_MODE:
                    return PRODUCT_PAINT_MODES;

                case Mode.TEACH_MODE:
                case Mode.SUPER_TEACH_MODE:
                case Mode.SUPER_PREC_TEACH_MODE:
                    return TEACH_MODES;

                case Mode.MATCH_MODE:
                case Mode.SUPER_MATCH_MODE:
                case Mode.SUPER_PREC_MATCH_MODE:
                    return MATCH_MODES;

                case Mode.BULK_MODE:
                    return SOIL_MODES;

                // Five filter modes share FILTER_MODES. FILTER_USER_MODE, named metal coatings, is
                // kept apart as COATINGS_MODES.
                case Mode.FILTER_37_MODE:
                case Mode.FILTER_TSP_MODE:
                case Mode.FILTER_WIPE_MODE:
                case Mode.FILTER_STD_MODE:
                case Mode.FILTER_25_MODE:
                    return FILTER_MODES;
                
                case Mode.FILTER_USER_MODE:
                    return COATINGS_MODES;

                case Mode.ALLOY2ALL_MODE: 
                case Mode.PMALLOY_MODE:
                case Mode.ALLOYALL_MODE:
                    return ALLOY_MODES;

                case Mode.FPBULKCUZN_MODE:
                case Mode.FPBULKTAHF_MODE:
                    return MINING_MODES;

                case Mode.ALLOYTAHF_MODE:
                    return PM_MODES;

                // Same group id that Katana system check readings get from getKatanaModeGroupId.
                case Mode.SHUTTER_CAL:
                    return SYSTEM_CHECK_MODES;

                case Mode.CD_IN_PLASTIC_PVC_MODE:
                case Mode.CD_IN_PLASTIC_ABS_MODE:
                    return PLASTICS_MODES;
                    
                case Mode.ALLOYCUZN_MODE:
                    return ELECTRONICS_MODE;

                case Mode.METALS_CERAMICS_MODE:
                    return METALS_CERAMICS_MODES;

                case Mode.TEST_ALL_MODE:
                    return TEST_ALL_MODES;

                case Mode.ALLOY_PASS_FAIL:
                    return PASS_FAIL_MODES;

                case Mode.TEST_ALL_GEO_MODE:
                    return TEST_ALL_GEO_MODES;

                // All user modes share one group whatever the CPU version, even the four that
                // version 8 names individually.
                case Mode.USER_MODE1:
                case Mode.USER_MODE2:
                case Mode.USER_MODE3:
                case Mode.USER_MODE4:
                case Mode.NEW_USER_MODE01:
                case Mode.NEW_USER_MODE02:
                case Mode.NEW_USER_MODE03:
                case Mode.NEW_USER_MODE04:
                case Mode.NEW_USER_MODE05:
                    return USER_MODES;

                case Mode.FACTORY_CALIBRATION:
                    return CALIBRATION_MODES;
            }

            return UNKNOWN_MODES;
        }

        /// <summary>
        /// True when the version string begins with "HH-XRF_8" or with "8". For example, "8.1.0"
        /// and "HH-XRF_8.2" count as version 8, while "7.9" and null do not and select the version
        /// 7 table.
        /// </summary>
        private static bool isVersion8(string versionString)
        {
            return versionString != null
                && (versionString.StartsWith("HH-XRF_8")
                || versionString.StartsWith("8"));
                
        }
    }
}
