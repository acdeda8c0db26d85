using System;
using System.Net.Sockets;
using System.Xml.Serialization;
using System.Xml.Schema;

using Lanrilio;
using NLog;

namespace Lanrilio.Elemental.XL23D
{
    ///<summary>
    /// Feature flags for XL23
    ///</summary>
    [Flags]
    public enum Feature
    {
        /// Almost a duplicate. Not selectable.
        STD_PAINT_MODE_ENABLE = 0x01,
        /// Almost a duplicate. Not selectable.
        STD_SPECT_MODE_ENABLE = 0x02,
        /// Not Selectable.
        KL_SPECT_MODE_ENABLE = 0x04,
        /// Duplicate of standard bulk mode enable flag. Not selectable.
        BULK_MODE_ENABLE = 0x08,
        /// (PVC mode)
        FILTER_37_MODE_ENABLE = 0x10,
        /// (plastic mode)
        FILTER_TSP_MODE_ENABLE = 0x20,
        /// (paint mode)
        FILTER_WIPE_MODE_ENABLE = 0x40,
        /// Seems to be unused. Mode is  enabled anyway.
        FILTER_STD_MODE_ENABLE = 0x80,
        /// User mode filter.
        FILTER_USER_MODE_ENABLE = 0x100,
        /// Duplicate of TSP mode enable flag(plastic mode)
        FILTER_25_MODE_ENABLE = 0x200,

        /// A duplicate. Not selectable.
        ALLOYALL_MODE_ENABLE = 0x400,
        /// A duplicate. Not selectable.
        ALLOYCUZN_MODE_ENABLE = 0x800,
        /// A duplicate. Not selectable.
        ALLOYTAHF_MODE_ENABLE = 0x1000,
        
        /// Capital mode.
        PMALLOY_MODE_ENABLE_BASE = 0x2000,
        /// Capital mode.
        FPBULKCUZN_MODE_ENABLE = 0x4000,
        /// Capital mode.
        FPBULKTAHF_MODE_ENABLE = 0x8000,
        /// Capital mode.
        FPBULKPM_MODE_ENABLE = 0x10000,

        /// Superalloy (CoNiCr).
        SIG_MODE_ENABLE = 0x20000,
        /// Superalloy (CoNiCrTaMoWNbHf).
        SUPER_SIG_MODE_ENABLE = 0x40000,
        /// Superalloy (CoNiCrTaMoWNbHfAlTiZr).
        SUPER_PREC_SIG_MODE_ENABLE = 0x80000,
        /// Force shutter during calibration.
        SHUTTER_CAL_ENABLE = 0x100000,
        /// Enable plastics mode.
        PLASTIC_MODE_ENABLE = 0x200000,
        /// Advanced user mode. Enable user defined mode via polynomial coeffs.
        USER_MODE_ENABLE = 0x400000,
        /// FE-55, XRANS, plastic.
        OES_MODE_ENABLE = 0x800000,
        /// The primary cause of alloy mode enablement.
        ALLOY2_MODE_ENABLE = 0x1000000,
        /// Another alloy mode enablement check.
        ALLOY2CUZN_MODE_ENABLE = 0x2000000,
        /// Another alloy mode enablement check.
        ALLOY2TAHF_MODE_ENABLE = 0x4000000,
        /// Not selectable. Change to enable.
        TOY_MODE_ENABLE = 0x8000000,
        /// Enable coatings mode.
        COATINGS_MODE_ENABLE = 0x10000000,
        /// Enable solid mode.
        SOLID_MODE_ENABLE = 0x800000,
        /// Enable semi-solid mode.
        SEMI_SOLID_MODE_ENABLE = 0x100000,
        /// Enable liquid mode.
        LIQUID_MODE_ENABLE = 0x10000,
        /// (can_55)
        CAPSULE_MODE_ENABLE = 1 << 31,
        /// Mask for all of the thin mode bits.
        ALL_THIN_ENABLE = FILTER_37_MODE_ENABLE | FILTER_TSP_MODE_ENABLE | FILTER_WIPE_MODE_ENABLE | FILTER_STD_MODE_ENABLE | FILTER_25_MODE_ENABLE,
        /// Enable alloy mode.
        ALLOY_ENABLE = ALLOYALL_MODE_ENABLE | ALLOYCUZN_MODE_ENABLE | ALLOYTAHF_MODE_ENABLE | SIG_MODE_ENABLE | SUPER_SIG_MODE_ENABLE,
        /// Enable mining mode.
        MINING_MODE_ENABLE = FPBULKCUZN_MODE_ENABLE | FPBULKTAHF_MODE_ENABLE,
        /// Enable paint mode.
        PAINT_MODE_ENABLE = STD_PAINT_MODE_ENABLE | KL_SPECT_MODE_ENABLE,
        /// <summary>
        /// Groups the three ALLOY2 bits (0x1000000, 0x2000000, 0x4000000), so ALLOY2_ENABLE is
        /// 0x7000000 and testing it with a bitwise AND is true if any one of them is set.
        /// </summary>
        ALLOY2_ENABLE = ALLOY2_MODE_ENABLE | ALLOY2CUZN_MODE_ENABLE | ALLOY2TAHF_MODE_ENABLE,
        /// Application level defined mask of all possible modes.
        ALL_MODES_ENABLE = ALL_THIN_ENABLE | PAINT_MODE_ENABLE | ALLOY_ENABLE | MINING_MODE_ENABLE | ALLOY2_ENABLE | PLASTIC_MODE_ENABLE | USER_MODE_ENABLE | SUPER_PREC_SIG_MODE_ENABLE,
        /// (OES_ALLOY_MODE)
        AM_ALLOY_ENABLE = ALLOYALL_MODE_ENABLE | ALLOYCUZN_MODE_ENABLE | ALLOYTAHF_MODE_ENABLE | SIG_MODE_ENABLE | SUPER_SIG_MODE_ENABLE,
        /// PMALLOY_MODE
        XRT_ALLOY_ENABLE = ALLOYALL_MODE_ENABLE | ALLOYCUZN_MODE_ENABLE | ALLOYTAHF_MODE_ENABLE | SIG_MODE_ENABLE | SUPER_SIG_MODE_ENABLE,
        /// PM_ALLOY_MODE
        PMALLOY_MODE_ENABLE = PMALLOY_MODE_ENABLE_BASE | SUPER_PREC_SIG_MODE_ENABLE,
    }

    ///<summary>
    /// Flag for 37 KeV filter. Only works in PVC mode.
    ///</summary>
    [Flags]
    public enum Filter
    {
        /// <summary>
        /// Bit values combine into one word; MAIN | HIGH is 0x05. The numbers are the device's own
        /// codes, so they must not be renumbered.
        /// </summary>
        MAIN = 0x01,
        LOW = 0x02,
        HIGH = 0x04,
        LIGHT = 0x08
    }
    ///<summary>
    /// Mode, as seen by XL23.ToString().
    ///</summary>
    public enum Mode
    {
        /// <summary>
        /// Zero means no mode was given; the codes are the device's own, so new members must keep
        /// their values.
        /// </summary>
        NOT_SPECIFIED = 0,
        STD_PAINT_MODE = 1,
        STD_SPECT_MODE = 2,
        KL_SPECT_MODE = 3,
        TEACH_MODE = 4,
        MATCH_MODE = 5,
        BULK_MODE = 6,
        FILTER_37_MODE = 7,                /* PVC mode */
        FILTER_TSP_MODE = 8,               /* Plastic mode */
        FILTER_WIPE_MODE = 9,              /* Paint mode */
        FILTER_STD_MODE = 10,               /* "analyze all elements" mode */
        FILTER_USER_MODE = 11,               /* "analyze custom element" mode */
        FILTER_25_MODE = 12,               /* duplicate of Plastic mode */
        ALLOYALL_MODE = 13,                /* standard alloy mode */
        ALLOYCUZN_MODE = 14,               /* high Cu/Zn alloys */
        ALLOYTAHF_MODE = 15,               /* high Ta/Hf alloys */
        FPBULKCUZN_MODE = 16,              /* Mining mode */
        FPBULKTAHF_MODE = 17,              /* Mining mode */
        PMALLOY_MODE = 18,                 /* FPXRF mode, Diff signal element(precision mode) */
        SUPER_PREC_TEACH_MODE = 19,        /* Precision Superalloy mode */
        SUPER_PREC_MATCH_MODE = 20,        /* Precision Superalloy mode */
        SHUTTER_CAL = 21,                  /* Shutter cal */

        CD_IN_PLASTIC_PVC_MODE = 22,       /* Cd in PVC mode */
        CD_IN_PLASTIC_ABS_MODE = 23,       /* Cd in ABS mode */

        SUPER_TEACH_MODE = 24,             /* Super Alloy mode */
        SUPER_MATCH_MODE = 25,
        USER_MODE1 = 26,                   /* Additional User Modes */
        USER_MODE2 = 27,
        USER_MODE3 = 28,
        USER_MODE4 = 29,

        /// <summary>
        /// Code 32 has no member, so a raw 32 cast to Mode prints as the number rather than a name.
        /// </summary>
        ALLOY2ALL_MODE = 30,
        METALS_CERAMICS_MODE = 31,
        TEST_ALL_MODE = 33,
        ALLOY_PASS_FAIL = 34,
        TEST_ALL_GEO_MODE = 35,
        /// <summary>
        /// New user modes start at 0x200 and run one per code up to 0x212, for 19 modes;
        /// NEW_USER_MODE10 is 0x209, not 0x210.
        /// </summary>
        NEW_USER_MODE01 = 0x200,
        NEW_USER_MODE02 = 0x201,
        NEW_USER_MODE03 = 0x202,
        NEW_USER_MODE04 = 0x203,
        NEW_USER_MODE05 = 0x204,
        NEW_USER_MODE06 = 0x205,
        NEW_USER_MODE07 = 0x206,
        NEW_USER_MODE08 = 0x207,
        NEW_USER_MODE09 = 0x208,
        NEW_USER_MODE10 = 0x209,
        NEW_USER_MODE11 = 0x20a,
        NEW_USER_MODE12 = 0x20b,
        NEW_USER_MODE13 = 0x20c,
        NEW_USER_MODE14 = 0x20d,
        NEW_USER_MODE15 = 0x20e,
        NEW_USER_MODE16 = 0x20f,
        NEW_USER_MODE17 = 0x210,
        NEW_USER_MODE18 = 0x211,
        NEW_USER_MODE19 = 0x212,

        /// <summary>
        /// Form test (plastics) and custom dark matrix modes. The readings of these modes carry no
        /// extra flags; their codes follow the ranges above.
        /// </summary>
        FORMTEST_PP1_MODE = 36,
        FORMTEST_PP2_MODE = 37,
        FORMTEST_PS_MODE = 38,
        FORMTEST_HDPE_MODE = 39,
        FORMTEST_ABS_MODE = 40,
        FORMTEST_HIPS_MODE = 41,
        FORMTEST_PC_MODE = 42,
        FORMTEST_PA6_MODE = 43,
        FORMTEST_PMMA_MODE = 44,
        FORMTEST_PVC_MODE = 45,
        FORMTEST_GENERIC_MODE = 46,
        FORMTEST_PLASTIC_MODE = 47,
        FORMTEST_BOOST1_MODE = 48,
        FORMTEST_BOOST2_MODE = 49,
        CUSTOM_DARK_MATRIX_MODE_01 = 0x300,
        CUSTOM_DARK_MATRIX_MODE_02 = 0x301,
        CUSTOM_DARK_MATRIX_MODE_03 = 0x302,
        CUSTOM_DARK_MATRIX_MODE_04 = 0x303,
        CUSTOM_DARK_MATRIX_MODE_05 = 0x304,
        CUSTOM_DARK_MATRIX_MODE_06 = 0x305,
        CUSTOM_DARK_MATRIX_MODE_07 = 0x306,
        CUSTOM_DARK_MATRIX_MODE_08 = 0x307,
        CUSTOM_DARK_MATRIX_MODE_09 = 0x308,
        CUSTOM_DARK_MATRIX_MODE_10 = 0x309,
        CUSTOM_DARK_MATRIX_MODE_11 = 0x30a,
        CUSTOM_DARK_MATRIX_MODE_12 = 0x30b,
        CUSTOM_DARK_MATRIX_MODE_13 = 0x30c,
        CUSTOM_DARK_MATRIX_MODE_14 = 0x30d,
        CUSTOM_DARK_MATRIX_MODE_15 = 0x30e,
        CUSTOM_DARK_MATRIX_MODE_16 = 0x30f,
        CUSTOM_DARK_MATRIX_MODE_17 = 0x310,
        CUSTOM_DARK_MATRIX_MODE_18 = 0x311,
        CUSTOM_DARK_MATRIX_MODE_19 = 0x312,
        CUSTOM_DARK_MATRIX_MODE_20 = 0x313,

        /// <summary>
        /// Kept far above every other code so it cannot collide with the user-mode range that ends
        /// at 0x212.
        /// </summary>
        FACTORY_CALIBRATION = 999,

    }

    /// <summary>
    ///<para>
    /// Option flags in Startup.bin(id==6).
    ///</para>
    ///</summary>
    [Flags]
    public enum Option
    {
        /// <summary>
        /// Each option is one bit of the word read from Startup.bin, so several options can be set
        /// at once.
        /// </summary>
        ADJUST_XRAY = 0x02,  /* The anode voltage needs adjustment. */
        WELD_MASK_OK = 0x04, /* The XRay source can be operated for longer than just the Prep Delay. */
        HELIUM_PURGE = 0x08, /* The XRay source has been purged with Helium. */
        EASY_TRIGGER = 0x10, /* Easy trigger is in effect */
        FRENCH_LANGUAGE = 0x20, /* French language version */
        NO_HALL = 0x40, /* No battery Hall effect sensor */
        TWO_HANDED = 0x80, /* requires both hands to fire - set if side handles */
        SMALL_SPOT = 0x100,
        CANADA = 0x200,
        THREE_SIG = 0x400, /* Three signature measurement per test, available only in super alloy mode. */
        NO_WIRELESS = 0x0800, /* disables wireless */
        EXTERNAL = 0x1000, /* Unit mounted in a test stand */
        CAMERA = 0x2000, /* Video camera installed */
        LOANER = 0x4000, /* Loaner unit - Don't erase Startup.bin */
        TOYS = 0x8000, /* Toy and mini toy modes */
        IDGLOBAL = 0x10000, /* use IDG version of HP admin screens */
        NEEDS_TESTSTAND = 0x20000, /* The FPXRF can't be used without a test stand (mining system) */
        /// <summary>
        /// Takes the lowest bit, 0x01, which the list otherwise leaves free; it sits out of numeric
        /// order but its value is what matters.
        /// </summary>
        SPOT_3MM = 0x0001, /* Use XRT with 3 mm spot size */
        /// <summary>
        /// 0x80000 and 0x100000 follow the 0x20000 bit; 0x40000 has no member here.
        /// </summary>
        LIGHT_ELEMENTS = 0x80000,
        DETECTOR_SHIELD = 0x10000,
        DISABLE_EASYTRIGGER_BACKSCATTER = 0x100000,
    }

    /// <summary>
    ///<para>
    /// Mask for XL23.ToString().
    ///</para>
    ///</summary>
    [Flags]
    public enum ResultStatus
    {
        /// <summary>
        /// These are sequential codes rather than single bits, even though the type carries
        /// [Flags]. INCONCLUSIVE (3) equals POSITIVE | NEGATIVE, so HasFlag(POSITIVE) is true for 3
        /// and for 7; compare whole values to tell the codes apart.
        /// </summary>
        NONE = 0,
        POSITIVE = 1,
        NEGATIVE = 2,
        INCONCLUSIVE = 3,
        INCOMPLETE = 4,
        TEST_NOT_DONE = 5,
        UNKNOWN_6 = 6,
        UNKNOWN_7 = 7,
        /// <summary>
        /// 8 is the first code with only a high bit set; OUT_OF_SPECIFICATION | POSITIVE gives 9,
        /// which has no name.
        /// </summary>
        OUT_OF_SPECIFICATION = 8,
    }

    ///<summary>
    ///<para>
    /// Flags indicating which modes are enabled in small spot tube mode.
    ///</para>
    ///</summary>
    [Flags]
    public enum SmallSpotModes
    {
        /// <summary>
        /// One bit per mode family that may run with the small-spot tube; ALLOY2_SS | MINING_SS is
        /// 0x05.
        /// </summary>
        ALLOY2_SS = 0x01,
        PLASTICS_SS = 0x02,
        MINING_SS = 0x04,
        PMALLOY_SS = 0x08,
        ALLOY_SS = 0x10,
    }

    ///<summary>
    ///<para>
    /// This is a list of XRay sources which may be(or MUST be) present in
    ///  an XL23.
    ///</para>
    ///</summary>
    [Flags]
    public enum Source
    {
        /// <summary>
        /// Several sources can be fitted together, so these bits are OR-ed; an FE55 and AM241 unit
        /// reads 0x05.
        /// </summary>
        FE55 = 0x01,
        CD109 = 0x02,
        AM241 = 0x04,
        /// <summary>
        /// With this bit set the first source is the tube, not an isotope.
        /// </summary>
        XRTUBE = 0x08, /* Analyzer uses Tube instead of Isotope as 1st source */
        AMONLY = 0x10,
        /// <summary>
        /// Marks a second tube port; it is a separate bit from XRTUBE, so a unit may report both.
        /// </summary>
        XRTUBE2 = 0x20, /* Analyzer has dual ported tubes for analyzing pad prints */
    }

    ///<summary>
    /// Index into Test-All result classification probabilities array.
    ///</summary>
    public enum TestAllModeTypes
    {
        /// <summary>
        /// Each value is a zero-based position in the Test-All probabilities array, so the order
        /// and the run from 0 to 10 must match that array; an array with fewer than 11 entries
        /// cannot be indexed by OTHER.
        /// </summary>
        PVC_TYPE = 0,
        PLASTIC = 1,
        PAINTED_METAL = 2,
        METAL = 3,
        THIN_PLASTIC = 4,
        THIN_METAL = 5,
        NON_METAL = 6,
        LAYERED_MATERIAL = 7,
        ALUMINUM = 8,
        PLASTIC_PVC = 9,
        /// <summary>
        /// Highest index; an array covering every class needs OTHER + 1, that is 11, entries.
        /// </summary>
        OTHER = 10,
    }

    ///<summary>
    ///<para>
    /// Display units of measurement provided by the XL23.
    ///</para>
    ///<para>
    /// NOTE: <code>PERCENT_STORED_PPM</code> is obsolete. Try and avoid it.
    ///</para>
    ///</summary>
    public enum Unit
    {
        /// <summary>
        /// Zero is µg/cm², so a unit field left at its default reads as UGCM2, not as UNKNOWN.
        /// </summary>
        UGCM2 = 0x00,
        PPM = 0x01,
        /// <summary>
        /// Handle this code the same way as USER.
        /// </summary>
        PERCENT_STORED_PPM = 0x02,  /* Obsolete unit - treated same as custom */
        CPS = 0x03,
        CPM = 0x04,
        /// <summary>
        /// A code of its own (5), separate from the default of zero.
        /// </summary>
        UNKNOWN = 0x05,
        UG = 0x06,
        MGCM2 = 0x07,
        PERCENT = 0x08,  /* Percent by mass unit */
        /// <summary>
        /// 0xff is the largest value one byte holds and stands apart from the small sequential
        /// codes; it marks a custom unit.
        /// </summary>
        USER = 0xff /* Custom Unit */
    }
}
