/*
 * Flags choosing which test outcomes pass; the combined members are unions, for example
 * PositiveNegative = 1|4 = 5.
 */
using System;

namespace Lanrilio.Elemental.Cobra.Common
{
    [Flags]
    public enum TestResultFilter
    {
        None = 0,
        Positive = 1,
        Inconclusive = 2,
        Negative = 4,
        PositiveInconclusive = Positive | Inconclusive,
        PositiveNegative = Positive | Negative,
        InconclusiveNegative = Inconclusive | Negative,
        PositiveInconclusiveNegative = Positive | Inconclusive | Negative
    }
}
