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

namespace Lanrilio.Elemental.Cobra.Common.Localization
{
    /// <summary>
    /// Turns readings and their device modes into display names and group ids, one set of rules per
    /// device group.
    /// </summary>
    public static class ReadingModeLocalization 
    {
        /// <summary>
        /// Mode names come from the Local resources; any lookup whose key has no entry for the
        /// culture or its fallbacks returns null rather than throwing.
        /// </summary>
        private static readonly ResourceManager resourceManager = new ResourceManager(typeof(Local));
        private static Logger logger = LogManager.GetCurrentClassLogger();

        #region Device mode group identifiers

        /// <summary>
        /// These group ids are returned to callers, so changing a value changes the id seen by any
        /// code that stores or compares it.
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
        /// <summary>
        /// The values of CALIBRATION_MODES and UNKNOWN_MODES are singular, unlike the other ids;
        /// the unknown id is also used as a resource key for the unknown-mode name.
        /// </summary>
        public const string CALIBRATION_MODES = "calibrationMode";
        public const string USER_MODES = "userModes";
        public const string UNKNOWN_MODES = "unknownMode";

        #endregion Device mode group identifiers

        /// <summary>
        /// Returns the mode name of a reading in one culture. MVP1 readings give the raw
        /// cluster-sample text instead of a resource, and XL5 readings throw.
        /// </summary>
        public static string GetLocalizedModeName(
            this Reading reading, CultureInfo cultureInfo)
        {
            string versionString = null;

            // Device groups with no case here fall through to the "unspecifiedMode" text after the
            // switch.
            switch(reading.DeviceType.GetDeviceGroup())
            {
                case DeviceGroup.XL23DGroup:
                    // If the version entry is missing or its value is not a string, versionString
                    // stays null and the version 7 names are used.
                    if(reading.TryGetData(DataEntryId.ChemistryFgVersion, out DataEntry xl23dVersionData))
                        versionString = xl23dVersionData.Value as string;

                    // The mode value must be a defined Mode, so an out-of-range number never
                    // reaches the cast; such readings are named as Mode.Unspecified.
                    if(reading.Data.TryGetEntry(DataEntryId.DeviceMode, out DataEntry deviceModeEntry)
                        && Enum.IsDefined(typeof(Mode), deviceModeEntry.Value))
                    {
                        // Version 8 differs only in naming the four soil sample modes separately;
                        // version 7 names them all as user modes.
                        if(isVersion8(versionString))
                            return getLocalizedXL23DV8ModeName((Mode) deviceModeEntry.Value, cultureInfo);
                        else
                            return getLocalizedXL23DV7ModeName((Mode) deviceModeEntry.Value, cultureInfo);
                    }
                    else // maybe factory calibration, match, or other internal mode
                    {
                        if(isVersion8(versionString))
                            return getLocalizedXL23DV8ModeName(Mode.Unspecified, cultureInfo);
                        else
                            return getLocalizedXL23DV7ModeName(Mode.Unspecified, cultureInfo);
                    }

                case DeviceGroup.XL5Group:
                    throw new NotImplementedException("XL5 is not implemented.");

                case DeviceGroup.KatanaGroup:
                    return getLocalizedKatanaModeName(reading.Type, cultureInfo);

                case DeviceGroup.MVP1Group:
                    // This indexer result may be null, and that is checked below, so a reading
                    // without a cluster-sample entry yields null rather than throwing.
                    DataEntry clusterEntry = reading.Data[DataEntryId.ClusterSample];
                    if(clusterEntry == null)
                        return null;

                    object value = clusterEntry.Value;
                    return value == null ? null : value.ToString();
            }

            return getLocalizedNotSpecified(cultureInfo);
        }

        /// <summary>
        /// Joins the names from each culture with " / " and drops duplicates, so cultures sharing a
        /// translation show it once, e.g. "Alloys / Legierungen". An empty array yields whatever
        /// ConcatAsString gives for no items.
        /// </summary>
        public static string GetLocalizedModeName(
            this Reading reading, CultureInfo[] cultures)
        {
            var modeNames = new string[cultures.Length];
            for(int i = 0; i < modeNames.Length; i++)
                modeNames[i] = reading.GetLocalizedModeName(cultures[i]);

            string modeNamesString 
                = modeNames.Distinct().ConcatAsString(" / ");
            return modeNamesString;
        }

        /// <summary>
        /// Returns the group id used to sort a reading's mode. Unlike the name, the group does not
        /// depend on the firmware version.
        /// </summary>
        public static string GetModeGroupId(
            this Reading reading)
        {
            switch(reading.DeviceType.GetDeviceGroup())
            {
                case DeviceGroup.XL23DGroup:
                    if(reading.Data.TryGetEntry(DataEntryId.DeviceMode, out DataEntry deviceModeEntry)
                        && Enum.IsDefined(typeof(Mode), deviceModeEntry.Value))
                    {
                        return getXL23DModeGroupId((Mode) deviceModeEntry.Value);
                    }
                    else // maybe factory calibration, match, or other internally mode
                    {
                        return getXL23DModeGroupId(Mode.Unspecified);
                    }

                case DeviceGroup.XL5Group:
                    throw new NotImplementedException("XL5 is not implemented.");

                case DeviceGroup.KatanaGroup:
                    return getKatanaModeGroupId(reading.Type);

                case DeviceGroup.MVP1Group:
                    // MVP1 readings are always put in the alloy group.
                    return getXL23DModeGroupId(Mode.BasicAlloys);

                default:
                    // XL23D, Katana and MVP1 each return from their own case, so only device
                    // groups without a case get this id.
                    return UNKNOWN_MODES;
            }
        }

        private static string getLocalizedNotSpecified(CultureInfo cultureInfo)
        {
            return resourceManager.GetString("unspecifiedMode", cultureInfo);
        }
        
        /// <summary>
        /// Katana readings have only two names: system check, or alloys for every other reading
        /// type.
        /// </summary>
        private static string getLocalizedKatanaModeName(
            Reading.ReadingType readingType, CultureInfo cultureInfo)
        {
            return readingType == Reading.ReadingType.SystemCheck
                ? resourceManager.GetString("systemCheckMode", cultureInfo)
                : resourceManager.GetString("alloysMode", cultureInfo);
        }

        private static string getKatanaModeGroupId(Reading.ReadingType readingType)
        {
            return readingType == Reading.ReadingType.SystemCheck
                ? SYSTEM_CHECK_MODES
                : ALLOY_MODES;
        }

        /// <summary>
        /// Names for version 7 XL23D firmware. Modes with no case get the name stored under the
        /// unknown-modes key.
        /// </summary>
        private static string getLocalizedXL23DV7ModeName(
            Mode mode, CultureInfo cultureInfo)
        {
            switch(mode)
            {
                case Mode.Unspecified:
                    return resourceManager.GetString("unspecifiedMode", cultureInfo);

                case Mode.ActionLeadPaint:
                    return resourceManager.GetString("actionLeadPaintMode", cultureInfo);
                case Mode.ActionProductPaint:
                    return resourceManager.GetString("paintedProductsMode", cultureInfo);
                case Mode.LeadPaint:
                    return resourceManager.GetString("quantifyLeadPaintMode", cultureInfo);

                case Mode.Teach:
                case Mode.TeachAlloys:
                case Mode.TeachPlastics:
                    return resourceManager.GetString("teachMode", cultureInfo);

                case Mode.Match:
                case Mode.MatchAlloys:
                case Mode.MatchPlastics:
                    return resourceManager.GetString("matchMode", cultureInfo);
                    
                case Mode.SoilGeology:
                    return resourceManager.GetString("soilsMode", cultureInfo);

                case Mode.Filter37Mm:
                    return resourceManager.GetString("filter37mmMode", cultureInfo);
                case Mode.TspFilters:
                    return resourceManager.GetString("tspFiltersMode", cultureInfo);
                case Mode.DustWipes:
                    return resourceManager.GetString("dustWipesMode", cultureInfo);
                case Mode.StandardThinFilms:
                    return resourceManager.GetString("standardThinFilmMode", cultureInfo);
                case Mode.MetalCoatings:
                    return resourceManager.GetString("metalCoatingsMode", cultureInfo);
                case Mode.Filter25Mm:
                    return resourceManager.GetString("filter25mmMode", cultureInfo);
                
                case Mode.BasicAlloys:
                case Mode.PreciousAlloys:
                case Mode.Alloys:
                    return resourceManager.GetString("alloysMode", cultureInfo);

                case Mode.Exploration:
                case Mode.Grade:
                    return resourceManager.GetString("miningMode", cultureInfo);

                case Mode.PreciousMetals:
                    return resourceManager.GetString("preciousMetalsMode", cultureInfo);

                case Mode.Nist180:
                    return resourceManager.GetString("systemCheckMode", cultureInfo);

                case Mode.PlasticsPVC:
                    return resourceManager.GetString("plasticsPvcMode", cultureInfo);
                case Mode.Plastics:
                    return resourceManager.GetString("plasticsMode", cultureInfo);

                case Mode.Electronics:
                    return resourceManager.GetString("electronicsMetalsMode", cultureInfo);
                case Mode.MetalsCeramics:
                    // The resource key is spelled "metalsCeramocsMode"; renaming it here alone
                    // would make the lookup return null.
                    return resourceManager.GetString("metalsCeramocsMode", cultureInfo);

                case Mode.TestAll:
                    return resourceManager.GetString("testAllMode", cultureInfo);

                case Mode.PassFail:
                    return resourceManager.GetString("alloysPassFailMode", cultureInfo);

                case Mode.TestAllGeology:
                    return resourceManager.GetString("testAllGeologyMode", cultureInfo);

                // On version 7 the soil sample modes share the user-mode name, matching their
                // group id below.
                case Mode.SoilSolids:
                case Mode.SoilSemiSolids:
                case Mode.SoilLiquids:
                case Mode.SoilCapsules:
                case Mode.User1:
                case Mode.User2:
                case Mode.User3:
                case Mode.UserAlloy:
                case Mode.UserPlastics:
                    return resourceManager.GetString("userMode", cultureInfo);

                case Mode.Calibration:
                    return resourceManager.GetString("factoryCalibrationMode", cultureInfo);
            }

            return resourceManager.GetString(UNKNOWN_MODES, cultureInfo);
        }

        /// <summary>
        /// Names for version 8 XL23D firmware; matches version 7 except for the separate soil
        /// sample names.
        /// </summary>
        private static string getLocalizedXL23DV8ModeName(
            Mode mode, CultureInfo cultureInfo)
        {
            switch(mode)
            {
                case Mode.Unspecified:
                    return resourceManager.GetString("unspecifiedMode", cultureInfo);

                case Mode.ActionLeadPaint:
                    return resourceManager.GetString("actionLeadPaintMode", cultureInfo);
                case Mode.ActionProductPaint:
                    return resourceManager.GetString("paintedProductsMode", cultureInfo);
                case Mode.LeadPaint:
                    return resourceManager.GetString("quantifyLeadPaintMode", cultureInfo);

                case Mode.Teach:
                case Mode.TeachAlloys:
                case Mode.TeachPlastics:
                    return resourceManager.GetString("teachMode", cultureInfo);

                case Mode.Match:
                case Mode.MatchAlloys:
                case Mode.MatchPlastics:
                    return resourceManager.GetString("matchMode", cultureInfo);

                case Mode.SoilGeology:
                    return resourceManager.GetString("soilsMode", cultureInfo);

                case Mode.Filter37Mm:
                    return resourceManager.GetString("filter37mmMode", cultureInfo);
                case Mode.TspFilters:
                    return resourceManager.GetString("tspFiltersMode", cultureInfo);
                case Mode.DustWipes:
                    return resourceManager.GetString("dustWipesMode", cultureInfo);
                case Mode.StandardThinFilms:
                    return resourceManager.GetString("standardThinFilmMode", cultureInfo);
                case Mode.MetalCoatings:
                    return resourceManager.GetString("metalCoatingsMode", cultureInfo);
                case Mode.Filter25Mm:
                    return resourceManager.GetString("filter25mmMode", cultureInfo);

                case Mode.BasicAlloys:
                case Mode.PreciousAlloys:
                case Mode.Alloys:
                    return resourceManager.GetString("alloysMode", cultureInfo);

                case Mode.Exploration:
                case Mode.Grade:
                    return resourceManager.GetString("miningMode", cultureInfo);

                case Mode.PreciousMetals:
                    return resourceManager.GetString("preciousMetalsMode", cultureInfo);

                case Mode.Nist180:
                    return resourceManager.GetString("systemCheckMode", cultureInfo);

                case Mode.PlasticsPVC:
                    return resourceManager.GetString("plasticsPvcMode", cultureInfo);
                case Mode.Plastics:
                    return resourceManager.GetString("plasticsMode", cultureInfo);

                // These four soil modes keep USER_MODES as their group id even though version 8
                // gives them their own names.
                case Mode.SoilSolids:
                    return resourceManager.GetString("solidsMode", cultureInfo);
                case Mode.SoilSemiSolids:
                    return resourceManager.GetString("semiSolidsMode", cultureInfo);
                case Mode.SoilLiquids:
                    return resourceManager.GetString("liquidsMode", cultureInfo);
                case Mode.SoilCapsules:
                    return resourceManager.GetString("capsulesMode", cultureInfo);

                case Mode.Electronics:
                    return resourceManager.GetString("electronicsMetalsMode", cultureInfo);
                case Mode.MetalsCeramics:
                    return resourceManager.GetString("metalsCeramocsMode", cultureInfo);

                case Mode.TestAll:
                    return resourceManager.GetString("testAllMode", cultureInfo);

                case Mode.PassFail:
                    return resourceManager.GetString("alloysPassFailMode", cultureInfo);

                case Mode.TestAllGeology:
                    return resourceManager.GetString("testAllGeologyMode", cultureInfo);

                case Mode.User1:
                case Mode.User2:
                case Mode.User3:
                case Mode.UserAlloy:
                case Mode.UserPlastics:
                    return resourceManager.GetString("userMode", cultureInfo);

                case Mode.Calibration:
                    return resourceManager.GetString("factoryCalibrationMode", cultureInfo);

            }

            return resourceManager.GetString(UNKNOWN_MODES, cultureInfo);
        }

        /// <summary>
        /// Maps a mode to its group id. Mode.Unspecified has no case here and returns
        /// UNKNOWN_MODES.
        /// </summary>
        private static string getXL23DModeGroupId(Mode mode)
        {
            switch(mode)
            {
                case Mode.ActionLeadPaint:
                case Mode.LeadPaint:
                    return LEAD_PAINT_MODES;

                case Mode.ActionProductPaint:
                    return PRODUCT_PAINT_MODES;

                case Mode.Teach:
                case Mode.TeachAlloys:
                case Mode.TeachPlastics:
                    return TEACH_MODES;

                case Mode.Match:
                case Mode.MatchAlloys:
                case Mode.MatchPlastics:
                    return MATCH_MODES;

                case Mode.SoilGeology:
                    return SOIL_MODES;

                case Mode.Filter37Mm:
                case Mode.TspFilters:
                case Mode.DustWipes:
                case Mode.StandardThinFilms:
                case Mode.Filter25Mm:
                    return FILTER_MODES;
                
                case Mode.MetalCoatings:
                    return COATINGS_MODES;

                case Mode.BasicAlloys: 
                case Mode.PreciousAlloys:
                case Mode.Alloys:
                    return ALLOY_MODES;

                case Mode.Exploration:
                case Mode.Grade:
                    return MINING_MODES;

                case Mode.PreciousMetals:
                    return PM_MODES;

                case Mode.Nist180:
                    return SYSTEM_CHECK_MODES;

                case Mode.PlasticsPVC:
                case Mode.Plastics:
                    return PLASTICS_MODES;
                    
                case Mode.Electronics:
                    return ELECTRONICS_MODE;

                case Mode.MetalsCeramics:
                    return METALS_CERAMICS_MODES;

                case Mode.TestAll:
                    return TEST_ALL_MODES;

                case Mode.PassFail:
                    return PASS_FAIL_MODES;

                case Mode.TestAllGeology:
                    return TEST_ALL_GEO_MODES;

                case Mode.SoilSolids:
                case Mode.SoilSemiSolids:
                case Mode.SoilLiquids:
                case Mode.SoilCapsules:
                case Mode.User1:
                case Mode.User2:
                case Mode.User3:
                case Mode.UserAlloy:
                case Mode.UserPlastics:
                    return USER_MODES;

                case Mode.Calibration:
                    return CALIBRATION_MODES;
            }

            return UNKNOWN_MODES;
        }

        /// <summary>
        /// Version 8 when the version text begins with "HH-XRF_8" or with "8"; e.g. "8.1" counts
        /// and "7.4" does not. Null counts as version 7.
        /// </summary>
        private static bool isVersion8(string versionString)
        {
            return versionString != null
                && (versionString.StartsWith("HH-XRF_8")
                || versionString.StartsWith("8"));
                
        }
    }
}
