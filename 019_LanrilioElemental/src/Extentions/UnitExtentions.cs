/*
 * Reads the UnitAttribute on a Unit member by reflection to get its unit string, type, factor and
 * maximum, and derives conversion factors and display precision from them. Each call reflects
 * afresh. Members without the attribute yield null, UNSPECIFIED, infinity or 0.
 */
using System;
using System.Reflection;

namespace Lanrilio.Elemental.Extentions
{
	public static class UnitExtentions
	{
		public static string AsString(this Unit unit)
		{
			var info = typeof(Unit).GetField(unit.ToString());
			return info?.GetCustomAttribute<UnitAttribute>()?.UnitString;
		}

		public static UnitType GetUnitType(this Unit unit)
		{
			var info = typeof(Unit).GetField(unit.ToString());
			return info?.GetCustomAttribute<UnitAttribute>()?.UnitType ?? UnitType.UNSPECIFIED;
		}

		public static float GetConvertToFactor(this Unit from, Unit to)
		{
			// Checked before the types, so even NONE to NONE gives 1.
			if (from == to)
			{
				return 1.0f;
			}

			// Units of the same type still throw below unless that type is MASS or CONCENTRATION.
			if (from.GetUnitType() != to.GetUnitType())
			{
				throw new Exception($"Cannot convert from {from} to {to}.");
			}

			switch (from.GetUnitType())
			{
				case UnitType.MASS:
				case UnitType.CONCENTRATION:
					// Factors count units per base unit, so the ratio is how many target units one
					// source unit makes, e.g. G to MG is 1e+3 / 1e+0 = 1000, and PERCENT to PPM is
					// 1e+6 / 1e+2 = 10000.
					return to.getFactor() / from.getFactor();
				default:
					throw new Exception($"Cannot convert unit {from} as the type is unspecified or it is not implemented.");
			}
		}

		/// <summary>
		/// How many digits after the decimal place should be used for typical application.
		/// </summary>
		public static int GetDecimalDigits(this Unit self)
		{
			switch (self)
			{
				// The default is written first but only applies to units not listed below, e.g.
				// PERCENT and G get 3 digits.
				default:
					return 3;
				case Unit.PPM:
				case Unit.PPB:
				case Unit.PPT:
				case Unit.FG:
				case Unit.ANGSTROM:
					return 0;
				case Unit.COUNTS:
				case Unit.NM:
				case Unit.PM:
				case Unit.NG:
				case Unit.PG:
					return 1;
			}
		}

		public static float GetMaxValue(this Unit unit)
		{
			var info = typeof(Unit).GetField(unit.ToString());
			return info?.GetCustomAttribute<UnitAttribute>()?.MaxValue ?? float.PositiveInfinity;
		}

		private static float getFactor(this Unit unit)
		{
			var info = typeof(Unit).GetField(unit.ToString());
			return info?.GetCustomAttribute<UnitAttribute>()?.Factor ?? 0.0f;
		}
	}
}
