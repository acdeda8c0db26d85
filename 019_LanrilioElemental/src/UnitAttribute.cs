/*
 * Attribute, usable only inside this assembly, holding a unit string, unit type, scale factor and
 * maximum value; the maximum defaults to positive infinity.
 */
namespace Lanrilio.Elemental {
    using System;

    internal class UnitAttribute : Attribute {
        internal UnitAttribute(string unitString, UnitType unitType, float factor, float maxValue = float.PositiveInfinity) {
            UnitString = unitString;
            UnitType = unitType;
            Factor = factor;
            MaxValue = maxValue;
        }

        internal string UnitString { get; }

        public UnitType UnitType { get; }

        public float Factor { get; }

        public float MaxValue { get; }
    }
}
