/*
 * Holds an optional minimum and maximum for one element in a given unit, and grades a
 * Reading.Result against that range as a grade and a trust value. The public Assess methods reject
 * null and dispatch on the exact runtime type to StdDev or MinMax helpers. Each helper first
 * converts the limits into the result's unit through prepareMinMaxValues, then takes the range
 * midpoint, never below 1, as the full grade. A value inside the range gets the full grade with
 * trust 1. Outside it, trust falls with the distance measured in the result's own uncertainty, and
 * the grade is trust times the full grade.
 */
using Lanrilio.Elemental.Extentions;
using NLog;
using System;
using System.Runtime.Serialization;

namespace Lanrilio.Elemental.Generalized
{
    [Serializable]
    [KnownType(typeof(Element))]
    [KnownType(typeof(Unit))]
    public class SimpleElementRangeSpecification : ISerializable, IElementRangeSpecification
    {
        /// <summary>
        /// Shared NLog logger; the assessments write their inputs and resulting grade at Trace
        /// level.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();
        public SimpleElementRangeSpecification(Element element, float? minimum, float? maximum, Unit unit)
        {
            Element = element;
            SpecifiedMinimum = minimum;
            SpecifiedMaximum = maximum;
            Unit = unit;
        }

        /// <summary>
        /// Starts from null limits, no element and Unit.NONE, then applies entries by name. Absent
        /// bounds stay null to match GetObjectData, but a missing Element makes the deserialization
        /// fail.
        /// </summary>
        public SimpleElementRangeSpecification(SerializationInfo info, StreamingContext context)
        {
            SpecifiedMinimum = null;
            SpecifiedMaximum = null;
            Element = null;
            Unit = Unit.NONE;

            SerializationInfoEnumerator iterator = info.GetEnumerator();
            while (iterator.MoveNext())
            {
                SerializationEntry current = iterator.Current;
                switch (current.Name)
                {
                    case "Element":
                        Element = (Element)current.Value;
                        break;
                    case "SpecifiedMinimum":
                        SpecifiedMinimum = (float?)current.Value;
                        break;
                    case "SpecifiedMaximum":
                        SpecifiedMaximum = (float?)current.Value;
                        break;
                    case "Unit":
                        Unit = (Unit)current.Value;
                        break;
                }
            }

            if (Element == null)
            {
                throw new NullReferenceException("Element still null after deserialization.");
            }
        }

        public virtual Element Element { get; set; }

        public virtual Unit Unit { get; set; }

        public virtual float? SpecifiedMinimum { get; set; }

        public virtual float? SpecifiedMaximum { get; set; }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Element", Element);
            if (SpecifiedMinimum.HasValue) info.AddValue("SpecifiedMinimum", SpecifiedMinimum);
            if (SpecifiedMaximum.HasValue) info.AddValue("SpecifiedMaximum", SpecifiedMaximum);
            info.AddValue("Unit", Unit);
        }

        /// <summary>
        /// Requires matching unit types between result and specification. The type test is exact,
        /// so a subclass of StdDev or MinMax is rejected with ArgumentException.
        /// </summary>
        public (float Grade, float Trust) AssessResult(Reading.Result result)
        {
            if (result is null) throw new ArgumentNullException("Result is null.");
            if(result.Unit.GetUnitType() != this.Unit.GetUnitType()) throw new Exception(string.Format("Result unit {0} and specification unit {1} are not compatible.", result.Unit, this.Unit));

            if (result.GetType() == typeof(Reading.Result.StdDev))
            {
                return assessResultStdDev(result as Reading.Result.StdDev);
            }
            if (result.GetType() == typeof(Reading.Result.MinMax))
            {
                return assessResultMinMax(result as Reading.Result.MinMax);
            }
            throw new ArgumentException(string.Format("Unexpected result type {0}.", result.GetType()));
        }

        /// <summary>
        /// TRAMP mode: inside the range as AssessResult; outside, trust has no 1 offset and is
        /// -(distance / two sigma)². MinMax results are rated as in AssessResult.
        /// </summary>
        public (float Grade, float Trust) AssessTrampResult(Reading.Result result)
        {
            // Unlike AssessResult, no unit-type compatibility check is made here before grading.
            if (result is null) throw new ArgumentNullException("Result is null.");

            if (result.GetType() == typeof(Reading.Result.StdDev))
            {
                return assessTrampResultStdDev(result as Reading.Result.StdDev);
            }
            if (result.GetType() == typeof(Reading.Result.MinMax))
            {
                return assessResultMinMax(result as Reading.Result.MinMax);
            }
            throw new ArgumentException(string.Format("Unexpected result type {0}.", result.GetType()));
        }

        /// <summary>
        /// Worked example: limits 10 to 20 give a full grade of 15. A value of 22 with Error 2 at
        /// Sigma 2 gives twoSigma 2, distance 1, trust -1 and grade -15. The square makes trust
        /// negative whichever side of the range the value falls on.
        /// </summary>
        protected (float Grade, float Trust) assessTrampResultStdDev(Reading.Result.StdDev result)
        {
            prepareMinMaxValues(result, out float min, out float max);
            float perfectResult = calculatePerfectAssessment(min, max);

            if (min <= result.Value && result.Value <= max)
            {
                return (perfectResult, 1);
            }

            // Error / Sigma is one standard deviation, so this is two of them; e.g. Error 3 at
            // Sigma 3 gives 2.
            float twoSigma = result.Error / (float)result.Sigma * 2f;
            float distance = result.Value < min ? (min - result.Value) / twoSigma : (result.Value - max) / twoSigma;
            float trust = -(distance * distance);

            logger.Trace($"Tramp assesment of {Element.Symbol}: Min={min}, Max={max}, Value={result.Value}, TwoSigma={twoSigma} is outside spec gives {trust * perfectResult}.");
            return (trust * perfectResult, trust);
        }

        /// <summary>
        /// Outside the range, trust is 1 minus the distance in two-sigma units: 1 at the limit, 0
        /// two sigma away, negative beyond. Example: limits 10 to 20 (full grade 15), value 21,
        /// Error 2, Sigma 2 gives twoSigma 2, trust 0.5 and grade 7.5.
        /// </summary>
        protected (float Grade, float Trust) assessResultStdDev(Reading.Result.StdDev result)
        {
            float min, max;
            prepareMinMaxValues(result, out min, out max);
            float perfectResult = calculatePerfectAssessment(min, max);

            if (min <= result.Value && result.Value <= max)
            {
                logger.Trace($"Assesment of {Element.Symbol}: Min={min}, Max={max}, Value={result.Value} is inside spec, gives {perfectResult}.");
                return (perfectResult, 1);
            }

            float twoSigma = result.Error / (float)result.Sigma * 2f;
            float trust;

            if (result.Value < min)
            {
                trust = 1 - (min - result.Value) / twoSigma;
            }
            else if (result.Value > max)
            {
                trust = 1 - (result.Value - max) / twoSigma;
            }
            else
            {
                // Reached only when a comparison involves NaN, since any other value outside the
                // range is below min or above max.
                trust = -10000f;
            }


            float resultGrade = trust * perfectResult;
            logger.Trace($"Assesment of {Element.Symbol}: Min={min}, Max={max}, Value={result.Value}, TwoSigma={twoSigma} is outside spec gives {resultGrade}.");
            return (resultGrade, trust);
        }

        /// <summary>
        /// Same grading as the StdDev form, but the distance is divided by the result's own gap on
        /// the side facing the limit: Value - Minimum below, Maximum - Value above. Example: limits
        /// 10 to 20, Value 9 and Minimum 7 give a lower gap of 2, trust 1 - 1/2 = 0.5 and grade
        /// 7.5.
        /// </summary>
        protected (float Grade, float Trust) assessResultMinMax(Reading.Result.MinMax result)
        {
            float min, max;
            prepareMinMaxValues(result, out min, out max);
            float perfectResult = calculatePerfectAssessment(min, max);

            if (min <= result.Value && result.Value <= max)
            {
                logger.Trace($"Assesment of {Element.Symbol}: Min={min}, Max={max}, Value={result.Value} is inside spec, gives {perfectResult}.");
                return (perfectResult, 1);
            }

            float lowerError = result.Value - result.Minimum;
            float upperError = result.Maximum - result.Value;
            float trust;

            if (result.Value < min)
            {
                trust = 1 - (min - result.Value) / lowerError;
            }
            else if (result.Value > max)
            {
                trust = 1 - (result.Value - max) / upperError;
            }
            else
            {
                trust = -10000f;
            }

            float resultGrade = trust * perfectResult;
            logger.Trace($"Assesment of {Element.Symbol}: MinSpec={min}, MaxSpec={max}, Value={result.Value}, MinValue={result.Minimum}, MaxValue={result.Maximum} is outside spec, gives {resultGrade}.");
            return (resultGrade, trust);
        }

        protected void prepareMinMaxValues(Reading.Result result, out float min, out float max)
        {
            // The limits are converted into the unit of the result, so the comparisons use result
            // units. An unbounded maximum is converted as well.
            float convertFactor = this.Unit.GetConvertToFactor(result.Unit);

            if (SpecifiedMinimum.HasValue)
            {
                min = (float)this.SpecifiedMinimum * convertFactor;
            }
            else
            {
                // A missing minimum means zero, which needs no conversion.
                min = 0;
            }

            if (SpecifiedMaximum.HasValue)
            {
                max = (float)this.SpecifiedMaximum * convertFactor;
            }
            else
            {
                // Get the upper limit of the unit as generic max value.
                max = this.Unit.GetMaxValue() * convertFactor;
            }
        }

        /// <summary>
        /// Midpoint of the converted limits, floored at 1; e.g. limits 0 to 1 give 1 rather than
        /// 0.5, and limits 10 to 20 give 15.
        /// </summary>
        protected float calculatePerfectAssessment(float min, float max)
        {
            return Math.Max((min + max) / 2f, 1f);
        }
    }
}
