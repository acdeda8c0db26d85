/*
 * Lists measurement units, each tagged with a UnitAttribute giving its display string, unit type
 * and a factor counting units per base unit of that type. Converters divide the target factor by
 * the source factor, so factors are comparable only within one UnitType. NONE and OTHER carry no
 * attribute; they stand for no unit and for unrecognised text. The concentration units pass a
 * second value equal to their factor.
 */
namespace Lanrilio.Elemental
{
	public enum Unit
	{
		NONE = 0,
		OTHER = 1,

		/// <summary>
		/// COUNTS has its own UnitType, so it never matches the count-rate units.
		/// </summary>
		[UnitAttribute("counts", UnitType.COUNTS, 1.0f)]
		COUNTS = 10,

		[UnitAttribute("cps", UnitType.COUNT_RATE, 1.0f)]
		CPS = 20,

		/// <summary>
		/// A rate factor of 60 means 1 cps equals 60 cpm; these factors are not used by
		/// GetConvertToFactor.
		/// </summary>
		[UnitAttribute("cpm", UnitType.COUNT_RATE, 60.0f)]
		CPM = 21,

		[UnitAttribute("cps/A", UnitType.COUNT_RATE_PER_CURRENT, 1.0f)]
		CPS_A = 100,

		[UnitAttribute("cps/mA", UnitType.COUNT_RATE_PER_CURRENT, 1e-3f)]
		CPS_MA = 101,

		[UnitAttribute("cps/µA", UnitType.COUNT_RATE_PER_CURRENT, 1e-6f)]
		CPS_UA = 102,

		/// <summary>
		/// Combines per-minute and per-ampere scaling, e.g. cpm/mA is 60 × 1e-3.
		/// </summary>
		[UnitAttribute("cpm/A", UnitType.COUNT_RATE_PER_CURRENT, 60.0f)]
		CPM_A = 103,

		[UnitAttribute("cpm/mA", UnitType.COUNT_RATE_PER_CURRENT, 6e-2f)]
		CPM_MA = 104,

		[UnitAttribute("cpm/µA", UnitType.COUNT_RATE_PER_CURRENT, 6e-5f)]
		CPM_UA = 105,

		/// <summary>
		/// Concentrations are relative to a fraction of one: 1e+2 percent or 1e+6 ppm equals 1, so
		/// 1 % is 10000 ppm.
		/// </summary>
		[UnitAttribute("%", UnitType.CONCENTRATION, 1e+2f, 1e+2f)]
		PERCENT = 1001,

		[UnitAttribute("ppm", UnitType.CONCENTRATION, 1e+6f, 1e+6f)]
		PPM = 1002,

		[UnitAttribute("ppb", UnitType.CONCENTRATION, 1e+9f, 1e+9f)]
		PPB = 1003,

		[UnitAttribute("ppt", UnitType.CONCENTRATION, 1e+12f, 1e+12f)]
		PPT = 1004,

		// Mass types

		[UnitAttribute("kg", UnitType.MASS, 1e-3f)]
		KG = 2000,

		/// <summary>
		/// Mass factors count units per gram, e.g. kg is 1e-3, so 1 g is 1e-3 kg, and mg is 1e+3.
		/// </summary>
		[UnitAttribute("g", UnitType.MASS, 1e+0f)]
		G = 2001,

		[UnitAttribute("mg", UnitType.MASS, 1e+3f)]
		MG = 2002,

		[UnitAttribute("µg", UnitType.MASS, 1e+6f)]
		UG = 2003,

		[UnitAttribute("ng", UnitType.MASS, 1e+9f)]
		NG = 2004,

		[UnitAttribute("pg", UnitType.MASS, 1e+12f)]
		PG = 2005,

		[UnitAttribute("fg", UnitType.MASS, 1e+15f)]
		FG = 2006,

		// Length

		[UnitAttribute("m", UnitType.LENGTH, 1e+0f)]
		M = 3000,

		/// <summary>
		/// Length factors count units per metre, e.g. 1 m is 1e+3 mm, 1e+10 Å or 3.93701E+01 in.
		/// </summary>
		[UnitAttribute("mm", UnitType.LENGTH, 1e+3f)]
		MM = 3001,

		[UnitAttribute("µm", UnitType.LENGTH, 1e+6f)]
		UM = 3002,

		[UnitAttribute("nm", UnitType.LENGTH, 1e+9f)]
		NM = 3003,

		[UnitAttribute("pm", UnitType.LENGTH, 1e+12f)]
		PM = 3004,

		[UnitAttribute("Å", UnitType.LENGTH, 1e+10f)]
		ANGSTROM = 3005,

		[UnitAttribute("in", UnitType.LENGTH, 3.93701E+01f)]
		INCH = 3100,

		[UnitAttribute("µin", UnitType.LENGTH, 3.93701E+07f)]
		UINCH = 3101,

		/// <summary>
		/// thou and mil share the factor 3.93701E+04, which is the inch factor times 1000.
		/// </summary>
		[UnitAttribute("thou", UnitType.LENGTH, 3.93701E+04f)]
		THOU = 3102,

		[UnitAttribute("mil", UnitType.LENGTH, 3.93701E+04f)]
		MIL = 3103,

		/// <summary>
		/// Area density factors are relative to g/m², e.g. g/cm² is 1e-4 because 1 m² is 1e+4 cm².
		/// </summary>
		[UnitAttribute("kg/m²", UnitType.AREA_DENSITY, 1e-3f)]
		KG_M2 = 4000,

		[UnitAttribute("g/m²", UnitType.AREA_DENSITY, 1e+0f)]
		G_M2 = 4001,

		[UnitAttribute("mg/m²", UnitType.AREA_DENSITY, 1e+3f)]
		MG_M2 = 4002,

		[UnitAttribute("µg/m²", UnitType.AREA_DENSITY, 1e+6f)]
		UG_M2 = 4003,

		[UnitAttribute("kg/cm²", UnitType.AREA_DENSITY, 1e-7f)]
		KG_CM2 = 4100,

		[UnitAttribute("g/cm²", UnitType.AREA_DENSITY, 1e-4f)]
		G_CM2 = 4101,

		[UnitAttribute("mg/cm²", UnitType.AREA_DENSITY, 1e-1f)]
		MG_CM2 = 4102,

		[UnitAttribute("µg/cm²", UnitType.AREA_DENSITY, 1e+2f)]
		UG_CM2 = 4103,

		/// <summary>
		/// Square-foot factors follow from 1 ft² being 0.092903 m², so 1 g/m² is 9.2903E-02 g/ft²,
		/// and kg/ft² is a thousandth of that.
		/// </summary>
		[UnitAttribute("kg/ft²", UnitType.AREA_DENSITY, 9.2903E-05f)]
		KG_FT2 = 4500,

		[UnitAttribute("g/ft²", UnitType.AREA_DENSITY, 9.2903E-02f)]
		G_FT2 = 4501,

		[UnitAttribute("mg/ft²", UnitType.AREA_DENSITY, 9.2903E+01f)]
		MG_FT2 = 4502,

		/// <summary>
		/// Divides the g/ft² factor by about 28.3495 g per ounce: 9.2903E-02 / 28.3495 ≈
		/// 3.27706E-03.
		/// </summary>
		[UnitAttribute("oz/ft²", UnitType.AREA_DENSITY, 3.27706E-03f)]
		OZ_FT2 = 4600,

		// Ferrite content (named by the table report, 007)

		[UnitAttribute("FN", UnitType.UNSPECIFIED, 1.0f)]
		FERRITE_NUMBER = 5000
	};

	/// <summary>
	/// GetConvertToFactor converts only MASS and CONCENTRATION; LENGTH, AREA_DENSITY and the count
	/// types throw there, and UNSPECIFIED is also what GetUnitType returns for units without an
	/// attribute.
	/// </summary>
	public enum UnitType
	{
		UNSPECIFIED = 0,
		CONCENTRATION = 1,
		MASS = 2,
		LENGTH = 3,
		AREA_DENSITY = 4,
		COUNTS = 5,
		COUNT_RATE = 6,
		COUNT_RATE_PER_CURRENT = 7
	}
}
