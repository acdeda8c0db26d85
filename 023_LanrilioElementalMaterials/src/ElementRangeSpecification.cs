using Lanrilio.Elemental.Extentions;
using Lanrilio.Elemental.Generalized;
using static Lanrilio.Elemental.Generalized.Reading;
using NLog;
using System;
using System.Runtime.Serialization;

namespace Lanrilio.Elemental.Materials
{
	/// <summary>
	/// A instance of this class encapsulates the data for a single element range specification.
	/// </summary>
	/// <remarks>
	/// It defines a range for the desired value of an element's composition.
	/// By this it can be used to evaluate how well a given reading of an element's abundance
	/// matches the criteria of the specification.
	/// </remarks>
	[Serializable]
	[KnownType(typeof(Element))]
	[KnownType(typeof(Unit))]
	public class ElementRangeSpecification : ISerializable, IElementRangeSpecification
	{
		#region Logger
		private static Logger logger = LogManager.GetCurrentClassLogger();
		#endregion

		#region Constructors
		/// <summary>
		/// Create an empty specification.
		/// </summary>
		public ElementRangeSpecification()
		{
			// Every property is reset here; the other constructors chain through this one, so any
			// entry missing from a serialized stream keeps these defaults.
			Element = null;
			Unit = Unit.NONE;
			// A weight of 1 leaves the perfect assessment equal to the range centre, e.g. range
			// 2..6 gives a perfect score of 4.
			MatchingWeight = 1.0f;
			SpecifiedMinimum = null;
			SpecifiedMaximum = null;
			MatchingMinimum = null;
			MatchingMaximum = null;
		}

		/// <summary>
		/// Create a specification for the given element with a specific unit.
		/// </summary>
		/// <param name="element"></param>
		public ElementRangeSpecification(Element element, Unit unit)
			: this()
		{
			Element = element;
			Unit = unit;
		}

		/// <summary>
		/// Create a specification for the given element with a specific unit.
		/// </summary>
		/// <param name="element"></param>
		public ElementRangeSpecification(Element element, Unit unit, float minimum, float maximum)
			: this()
		{
			Element = element;
			Unit = unit;
			// Already set by the chained constructor; kept so the weight stays 1 even if that
			// default changes.
			MatchingWeight = 1.0f;
			SpecifiedMinimum = minimum;
			SpecifiedMaximum = maximum;
		}

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public ElementRangeSpecification(SerializationInfo info, StreamingContext context)
			: this()
		{
			try
			{
				SerializationInfoEnumerator infoEnum = info.GetEnumerator();

				// Entries are matched by name rather than fetched with GetValue, so a missing
				// entry leaves its default and an unknown one is only logged.
				while (infoEnum.MoveNext())
				{
					SerializationEntry e = infoEnum.Current;

					switch (e.Name)
					{
						case ("Element"):
							Element = (Element)e.Value;
							break;
						case ("Unit"):
							Unit = (Unit)e.Value;
							break;
						case ("SpecifiedMinimum"):
							// Nullable floats are boxed as the plain float or as null, so this
							// cast yields either the value or null.
							SpecifiedMinimum = (float?)e.Value;
							break;
						case ("SpecifiedMaximum"):
							SpecifiedMaximum = (float?)e.Value;
							break;
						case ("MatchingMinimum"):
							MatchingMinimum = (float?)e.Value;
							break;
						case ("MatchingMaximum"):
							MatchingMaximum = (float?)e.Value;
							break;
						case ("MatchingWeight"):
							MatchingWeight = (float)e.Value;
							break;
						default:
							// An unknown entry with a null value makes ToString throw here, which
							// the catch below turns into a SerializationException.
							logger.Warn("Found unexpected SerializationEntry '" + e.Name + "' with value '" + e.Value.ToString() + " in element range specification deserialization.");
							break;
					};
				};
			}
			catch (Exception ex)
			{
				logger.Error(ex, "Error deserializing element range specification.");
				// Any cast or read failure surfaces as SerializationException, keeping the
				// original as the inner exception.
				throw new SerializationException("Error deserializing element range specification.", ex);
			};
		}
		#endregion

		#region Properties
		/// <summary>
		/// The element this instance attains to.
		/// </summary>
		public Element Element { get; set; }

		/// <summary>
		/// Specification unit.
		/// </summary>
		public Unit Unit { get; set; }

		/// <summary>
		/// The lower limit of the range.
		/// </summary>
		public float? SpecifiedMinimum { get; set; }

		/// <summary>
		/// The upper limit of the range.
		/// </summary>
		public float? SpecifiedMaximum { get; set; }

		/// <summary>
		/// The lower limit of the boarder, where perfect matching reaches zero.
		/// If null, matching equals specified minimum.
		/// </summary>
		public float? MatchingMinimum { get; set; }

		/// <summary>
		/// The upper limit of the boarder, where perfect matching reaches zero.
		/// If null, matching equals specified maximum.
		/// </summary>
		public float? MatchingMaximum { get; set; }

		/// <summary>
		/// The weight of the specification.
		/// </summary>
		public float MatchingWeight { get; set; }
		#endregion

		#region Methods

		/// <summary>
		/// Assess a reading on how well it matches with this specification of the element abundance.
		/// </summary>
		/// <param name="reading"></param>
		/// <returns>weighted assessment value and a quality value between 0 and 1.</returns>
		public (float, float) AssessResult(Result result)
		{
			if (result == null)
				throw new ArgumentNullException("Result is null.");

			// Only the unit type has to agree; differing units of one type are converted later by
			// the factor from GetConvertToFactor.
			if (result.Unit.GetUnitType() != Unit.GetUnitType())
				throw new Exception(String.Format("Result unit {0} and specification unit {1} are not compatible.", result.Unit, Unit));

			// Which readings type do we have?
			if (result.GetType() == typeof(Result.StdDev))
			{
				// Call method for this type of result.
				return assessResultStdDev(result as Result.StdDev);
			}
			else if (result.GetType() == typeof(Result.MinMax))
			{
				// The exact type is compared, so a subclass of StdDev or MinMax falls through to
				// the ArgumentException.
				return assessResultMinMax(result as Result.MinMax);
			}
			else
				throw new ArgumentException(String.Format("Unexpected result type {0}.", result.GetType()));

		}
		/// <summary>
		/// Assess a reading on how well it matches with this specification of the element abundance in TRAMP mode.
		/// </summary>
		/// <param name="reading"></param>
		/// <returns>weighted assessment value and a quality value between 0 and 1.</returns>
		public (float, float) AssessTrampResult(Result result)
		{
			// Unlike AssessResult, no unit compatibility check is done in TRAMP mode.
			if (result == null)
				throw new ArgumentNullException("Result is null.");

			// Which readings type do we have?
			if (result.GetType() == typeof(Result.StdDev))
			{
				// Call method for this type of result.
				return assessTrampResultStdDev(result as Result.StdDev);
			}
			else if (result.GetType() == typeof(Result.MinMax))
			{
				// MinMax readings have no separate TRAMP rule and are rated exactly as in normal
				// mode.
				return assessResultMinMax(result as Result.MinMax);
			}
			else
				throw new ArgumentException(String.Format("Unexpected result type {0}.", result.GetType()));

		}
		#endregion

		#region ISerializable
		/// <summary>
		/// Serialize object instance.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The names written here must match the case labels of the deserialization
			// constructor.
			info.AddValue("Element", Element);
			info.AddValue("Unit", Unit);
			info.AddValue("SpecifiedMinimum", SpecifiedMinimum);
			info.AddValue("SpecifiedMaximum", SpecifiedMaximum);
			info.AddValue("MatchingMinimum", MatchingMinimum);
			info.AddValue("MatchingMaximum", MatchingMaximum);
			info.AddValue("MatchingWeight", MatchingWeight);
		}
		#endregion

		#region Helper
		/// <summary>
		/// Evaluate result of StdDev kind with respect to specification of this instance.
		/// </summary>
		/// <param name="reading"></param>
		/// <returns>weighted value and quality value, between 0 and 1.</returns>
		protected (float, float) assessResultStdDev(Result.StdDev result)
		{
			// Prepare data in result unit.
			prepareMinMaxValues(result, out float min, out float max);

			// Prepare perfect value, which does not depend on value.
			// The perfect assessment equals MatchingWeight times the center of the range,
			// with the center taken as at least 1.0f.
			float perfectAssessment = calculatePerfectAssessment(min, max);

			// First, evaluate whether min/max of result is inside the specification's range.
			if (min <= result.Value && result.Value <= max)
			{
				// Inside the range the score is the full perfect assessment, e.g. weight 2 and
				// range 2..6 give 8 with quality 1.
				logger.Trace($"Assesment of {Element.Symbol}: Min={min}, Max={max}, Value={result.Value}, Weight={MatchingWeight} is inside spec, gives {perfectAssessment}, quality 1.");
				return (perfectAssessment, 1.0f);
			}

			// Calculate error width for 2Sigma rating
			float twoSigmaError = (result.Error / result.Sigma) * 2.0f;

			// Score is scaled with specification.
			// Value is below matching-interval.
			// We calculate the quality factor.
			// If value is `twoSigmaError`-below minimum of the matching interval, then the quality factor is zero.
			// Formula is 1 - ( (min - value) / twoSigmaError )^2
			float quality, value;
			// Quality falls quadratically and reaches zero one twoSigmaError outside the range;
			// further out it goes negative without bound. E.g. min 10, value 8, twoSigmaError 4
			// gives 1 - 0.5² = 0.75.
			if (result.Value < min)
			{
				// A zero Error makes twoSigmaError zero and the division gives infinity, so
				// quality becomes negative infinity.
				float distance = (min - result.Value) / twoSigmaError;
				quality = 1.0f - (distance * distance);
			}
			else if (result.Value > max)
			{
				float distance = (result.Value - max) / twoSigmaError;
				quality = 1.0f - (distance * distance);
			}
			else
				quality = 1.0f;

			// The score keeps the sign of quality, so readings far outside the range subtract from
			// a summed score.
			value = quality * perfectAssessment;

			logger.Trace($"Assesment of {Element.Symbol}: Min={min}, Max={max}, Value={result.Value}, TwoSigma={twoSigmaError}, Weight={MatchingWeight} is outside spec gives {value}, quality {quality}.");

			return (value, quality);
		}

		/// <summary>
		/// Evaluate result of StdDev kind with respect to specification in TRAMP mode.
		/// </summary>
		/// <param name="reading"></param>
		/// <returns>weighted value and quality value, between 0 and 1.</returns>
		protected (float, float) assessTrampResultStdDev(Result.StdDev result)
		{
			// Prepare data in result unit.
			prepareMinMaxValues(result, out float min, out float max);

			// Prepare perfect value, which does not depend on value.
			// The perfect assessment equals MatchingWeight times the center of the range,
			// with the center taken as at least 1.0f.
			float perfectAssessment = calculatePerfectAssessment(min, max);

			// First, evaluate whether min/max of result is inside the specification's range.
			if (min <= result.Value && result.Value <= max)
			{
				// Inside the range TRAMP mode rates exactly like normal mode.
				logger.Trace($"Assesment of {Element.Symbol}: Min={min}, Max={max}, Value={result.Value}, Weight={MatchingWeight} is inside spec, gives {perfectAssessment}, quality 1.");
				return (perfectAssessment, 1.0f);
			}

			// Calculate error width for 2Sigma rating
			float twoSigmaError = (result.Error / result.Sigma) * 2.0f;

			// Score is scaled with specification.
			// Value is outside the matching-interval.
			// We calculate the quality factor.
			// Formula is -( (min - value) / twoSigmaError )^2
			float quality, value;
			// In TRAMP mode there is no 1 offset: any reading outside the range gets zero or
			// negative quality at once. E.g. min 10, value 8, twoSigmaError 4 gives -0.25.
			if (result.Value < min)
			{
				float distance = (min - result.Value) / twoSigmaError;
				quality = -(distance * distance);
			}
			else if (result.Value > max)
			{
				float distance = (result.Value - max) / twoSigmaError;
				quality = -(distance * distance);
			}
			else
				quality = 1.0f;

			value = quality * perfectAssessment;

			logger.Trace($"Assesment of {Element.Symbol}: Min={min}, Max={max}, Value={result.Value}, TwoSigma={twoSigmaError}, Weight={MatchingWeight} is outside spec gives {value}, quality {quality}.");

			return (value, quality);
		}

		/// <summary>
		/// Evaluate result of MMnmax kind with respect to specification of this instance.
		/// </summary>
		/// <param name="reading"></param>
		/// <returns>weighted value and quality value, between 0 and 1.</returns>
		protected (float, float) assessResultMinMax(Result.MinMax result)
		{
			// Prepare data in result unit.
			prepareMinMaxValues(result, out float min, out float max);

			// Prepare perfect value, which does not depend on value.
			// The perfect assessment equals MatchingWeight times the center of the range,
			// with the center taken as at least 1.0f.
			float perfectAssessment = calculatePerfectAssessment(min, max);

			// First, evaluate whether min/max of result is inside the specification's range.
			if (min <= result.Value && result.Value <= max)
			{
				logger.Trace($"Assesment of {Element.Symbol}: Min={min}, Max={max}, Value={result.Value}, Weight={MatchingWeight} is inside spec, gives {perfectAssessment}, quality 1.");
				return (perfectAssessment, 1.0f);
			}

			// The error is taken from the distance of the reading's value to its own minimum and maximum.
			float minError = result.Value - result.Minimum;
			// These widths come from the reading itself, not from Sigma; a zero width makes the
			// division below infinite.
			float maxError = result.Maximum - result.Value;

			// Score is scaled with specification.
			// We calculate the quality factor.
			// It decreases linearly with the distance to the matching interval, measured
			// in units of the reading's lower (below) or upper (above) error.
			float quality;
			if (result.Value < min)
			{
				// Linear drop: quality is zero when the range minimum lies one lower error above
				// the value. E.g. min 10, value 8, Minimum 6 gives 1 - 2/2 = 0.
				quality = 1.0f - (min - result.Value) / minError;
			}
			else if (result.Value > max)
			{
				quality = 1.0f - (result.Value - max) / maxError;
			}
			else
				quality = -10000.0f;

			float value = quality * perfectAssessment;

			logger.Trace($"Assesment of {Element.Symbol}: MinSpec={min}, MaxSpec={max}, Value={result.Value}, MinValue={result.Minimum}, MaxValue={result.Maximum}, Weight={MatchingWeight} is outside spec, gives {value}, quality {quality}.");

			return (value, quality);
		}

		/// <summary>
		/// Prepare min and max specification values in result's unit.
		/// </summary>
		/// <param name="result"></param>
		/// <returns></returns>
		protected void prepareMinMaxValues(Result result, out float min, out float max)
		{
			// Converts from the specification unit into the result unit, so all limits below are
			// in the result unit.
			float convert = Unit.GetConvertToFactor(result.Unit);

			// Min value is taken from matching value if such is provided.
			// If such is not provided, we scale the specified value.
			// If neither is given, we take zero as minimum.
			if (MatchingMinimum != null)
				min = MatchingMinimum.Value * convert;
			else
			{
				// Matching limits take priority over specified limits; with neither, the lower
				// bound is zero.
				if (SpecifiedMinimum != null)
					min = SpecifiedMinimum.Value * convert;
				else
					min = 0.0f;
			};

			// Max value is taken from matching value if such is provided.
			// If such is not provided, we scale the specified value.
			// If neither is given, we take the max represantation value of the qunatity.
			if (MatchingMaximum != null)
				max = MatchingMaximum.Value * convert;
			else
			{
				// With no upper limit the unit's maximum value is used, which also drives the
				// centre and thus the perfect assessment.
				if (SpecifiedMaximum != null)
					max = SpecifiedMaximum.Value * convert;
				else
					max = Unit.GetMaxValue() * convert;
			};
		}

		/// <summary>
		/// Prepare perfect value, which does not depend on value.
		/// The perfect assessment equals MatchingWeight times the center of the range,
		/// with the center taken as at least 1.0f.
		/// </summary>
		/// <param name="min">minimum limit of specification acceptance range, in result unit</param>
		/// <param name="max">maximum limit of specification acceptance range, in result unit</param>
		/// <returns></returns>
		protected float calculatePerfectAssessment(float min, float max)
		{
			// The centre is kept at least 1 so narrow or low ranges still score. E.g. range 0..1
			// gives centre 0.5, raised to 1; range 4..8 with weight 0.5 gives 3.
			return MatchingWeight * Math.Max((min + max) / 2.0f, 1.0f);
		}
		#endregion
	}
}
