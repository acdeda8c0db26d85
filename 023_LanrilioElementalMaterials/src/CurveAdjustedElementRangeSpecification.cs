using Lanrilio.Elemental.Extentions;
using Lanrilio.Elemental.Generalized;
using static Lanrilio.Elemental.Generalized.Reading;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;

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
	[KnownType(typeof(Vector2))]
	[KnownType(typeof(Vector2[]))]
	public class CurveAdjustedElementRangeSpecification : ISerializable, IElementRangeSpecification
	{
		#region Logger
		/// <summary>
		/// One logger per class shared by all instances.
		/// </summary>
		private static Logger logger = LogManager.GetCurrentClassLogger();
		#endregion

		#region nested class

		protected class Vector2XComparer : IComparer<Vector2>
		{
			public int Compare(Vector2 a, Vector2 b)
			{
				// Points are ordered and compared only by X, so the set treats two points with
				// equal X as the same point.
				return a.X.CompareTo(b.X);
			}
		}

		#endregion
		#region member variables
		protected SortedSet<Vector2> assessmentGraph;
		/// <summary>
		/// Guards the graph; every read and write of assessmentGraph below takes this lock.
		/// </summary>
		protected ReaderWriterLockSlim assessmentGraphLock;
		#endregion

		#region Constructors
		/// <summary>
		/// Create an empty specification.
		/// </summary>
		public CurveAdjustedElementRangeSpecification()
		{
			assessmentGraph = new SortedSet<Vector2>(new Vector2XComparer());
			assessmentGraphLock = new ReaderWriterLockSlim();

			Element = null;
			Unit = Unit.NONE;
			SpecifiedMinimum = null;
			SpecifiedMaximum = null;
		}

		/// <summary>
		/// Create a specification for the given element with a specific unit.
		/// </summary>
		/// <param name="element"></param>
		public CurveAdjustedElementRangeSpecification(Element element, Unit unit)
			: this()
		{
			Element = element;
			Unit = unit;
		}

		/// <summary>
		/// Create a specification for the given element with a specific unit.
		/// </summary>
		/// <param name="element"></param>
		public CurveAdjustedElementRangeSpecification(Element element, Unit unit, float minimum, float maximum)
			: this()
		{
			Element = element;
			Unit = unit;
			SpecifiedMinimum = minimum;
			SpecifiedMaximum = maximum;
		}

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public CurveAdjustedElementRangeSpecification(SerializationInfo info, StreamingContext context)
			: this()
		{
			try
			{
				SerializationInfoEnumerator infoEnum = info.GetEnumerator();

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
							SpecifiedMinimum = (float?)e.Value;
							break;
						case ("SpecifiedMaximum"):
							SpecifiedMaximum = (float?)e.Value;
							break;
						case ("AssessmentGraph"):
							// The deserialized graph replaces the empty one; duplicate X values in
							// the array collapse silently, since the set drops equal-X points
							// without the check in AssessmentPointAdd.
							assessmentGraph = new SortedSet<Vector2>((Vector2[])e.Value, new Vector2XComparer());
							break;
						default:
							logger.Warn("Found unexpected SerializationEntry '" + e.Name + "' with value '" + e.Value.ToString() + " in element range specification deserialization.");
							break;
					};
				};
			}
			catch (Exception ex)
			{
				logger.Error(ex, "Error deserializing ulysses element range specification.");
				throw new SerializationException("Error deserializing ulysses element range specification.", ex);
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
		/// The raw assessment graph.
		/// </summary>
		public IReadOnlyList<Vector2> AssessmentGraph
		{
			get
			{
				// Returns a copy, so callers cannot change the graph; the copy is taken under the
				// read lock.
				assessmentGraphLock.EnterReadLock();
				try
				{
					return assessmentGraph.ToList();
				}
				finally
				{
					assessmentGraphLock.ExitReadLock();
				}
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Add a new assessment point to the result curve.
		/// </summary>
		/// <param name="point"></param>
		public void AssessmentPointAdd(Vector2 point)
		{
			// The check and the add run under one write lock so no concurrent add can slip in a
			// point with the same X.
			assessmentGraphLock.EnterWriteLock();

			// Do we already contain any element of nye same x-coordinate?
			if (assessmentGraph.Any(vector => vector.X == point.X))
			{
				// The lock is released before throwing, since nothing else would release it.
				assessmentGraphLock.ExitWriteLock();
				throw new ArgumentException("Cannot add two points with the same x coordinate.");
			};

			// Add new point.
			assessmentGraph.Add(point);

			assessmentGraphLock.ExitWriteLock();
		}

		/// <summary>
		/// Add multiple cuve points at once.
		/// </summary>
		/// <param name="points"></param>
		public void AssessmentPointAddRanage(IEnumerable<Vector2> points)
		{
			// Points are added one by one, so a duplicate stops the loop and leaves earlier points
			// added.
			foreach (Vector2 point in points)
			{
				AssessmentPointAdd(point);
			};
		}

		/// <summary>
		/// Remove the given assessment point from the curve.
		/// </summary>
		/// <param name="point"></param>
		public void AssessmentPointRemove(Vector2 point)
		{
			assessmentGraphLock.EnterWriteLock();

			// Removal matches by X alone through the comparer, so any point with the same X is
			// removed.
			assessmentGraph.Remove(point);

			assessmentGraphLock.ExitWriteLock();
		}

		/// <summary>
		/// Assess a reading on how well it matches with this specification of the element abundance.
		/// </summary>
		/// <param name="reading"></param>
		/// <returns>weighted assessment value and a quality value between 0 and 1.</returns>
		public (float, float) AssessResult(Result result)
		{
			// The read lock covers validation and the whole assessment; each exit path releases it
			// before returning or throwing.
			assessmentGraphLock.EnterReadLock();

			if (result == null)
			{
				assessmentGraphLock.ExitReadLock();
				throw new ArgumentNullException("Result is null.");
			};

			// Do not evaluate if we do not have a minimum of 2 points.
			if (assessmentGraph.Count < 2)
			{
				assessmentGraphLock.ExitReadLock();
				// At least two points are needed so the graph has an interval to interpolate on.
				throw new Exception("Not enough points in assessment graph.");
			};

			// Check unit compatibility of specification and reading.
			if (result.Unit.GetUnitType() != Unit.GetUnitType())
			{
				assessmentGraphLock.ExitReadLock();
				throw new Exception(String.Format("Result unit {0} and specification unit {1} are not compatible.", result.Unit, Unit));
			};

			// Which readings type do we have?
			if (result.GetType() == typeof(Result.StdDev))
			{
				// Call method for this type of result.
				(float, float) assessment;
				try
				{
					assessment = assessResultStdDev(result as Result.StdDev);
				}
				finally
				{
					assessmentGraphLock.ExitReadLock();
				}
				return assessment;
			}
			else
			{
				assessmentGraphLock.ExitReadLock();
				// MinMax readings are not supported by curve specifications.
				throw new ArgumentException(String.Format("Unexpected result type {0}.", result.GetType()));
			}
		}

		/// <summary>
		/// Serialize object instance.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			assessmentGraphLock.EnterReadLock();

			info.AddValue("Element", Element);
			info.AddValue("Unit", Unit);
			info.AddValue("SpecifiedMinimum", SpecifiedMinimum);
			info.AddValue("SpecifiedMaximum", SpecifiedMaximum);
			// Written as a copied array so the stream holds a plain array instead of the sorted
			// set and its comparer.
			info.AddValue("AssessmentGraph", assessmentGraph.Select(vector => new Vector2(vector)).ToArray());

			assessmentGraphLock.ExitReadLock();
		}

		/// <summary>
		/// Evaluate result of StdDev kind with respect to specification of this instance.
		/// </summary>
		/// <param name="reading"></param>
		/// <returns>Assessment value and quality value, between 0 and 1.</returns>
		protected (float, float) assessResultStdDev(Result.StdDev result)
		{
			// Prepare data in graph unit.
			prepareGraphValues(result, out List<Vector2> assessmentGraphForReadingUnit, out Vector2 pointMinX, out Vector2 pointMaxX);

			// Prepare default value - perfectly bad assessment
			float assessment = -10000.0f;
			// These defaults remain only if no branch below applies, which does not happen for a
			// finite value; a NaN value keeps them.
			float quality = -10000.0f;

			// Check if point in graph range of x-coordinates
			if (pointMinX.X <= result.Value && result.Value <= pointMaxX.X)
			{
				// Inside the graph, interpolation is used; a value exactly at an end point also
				// takes this path.
				logger.Trace($"Assesment of {Element.Symbol}: Min={pointMinX.X}, Max={pointMaxX.X}, Value={result.Value} is inside the graph, interpolate...");
				(assessment, quality) = interpolateGraph(result.Value, assessmentGraphForReadingUnit);
			};

			// Calculate the twoSigma error
			float twoSigmaError = (result.Error / result.Sigma) * 2.0f;

			// Check if point is below minimum
			if (result.Value < pointMinX.X)
			{
				(assessment, quality) = extrapolateBelowGraph(result.Value, twoSigmaError, pointMinX, assessmentGraphForReadingUnit);
			}

			// Check if point is above maximum
			else if (result.Value > pointMaxX.X)
			{
				(assessment, quality) = extrapolateAboveGraph(result.Value, twoSigmaError, pointMaxX, assessmentGraphForReadingUnit);
			};

			logger.Trace($"Assesment of {Element.Symbol}: Assessment graph, Value={result.Value} gives {assessment}, quality {quality}.");

			return (assessment, quality);
		}

		/// <summary>
		/// Prepare assessment graph values in reading unit.
		/// </summary>
		/// <param name="result"></param>
		/// <returns></returns>
		protected void prepareGraphValues(Result result, out List<Vector2> assessmentGraphForReadingUnit, out Vector2 pointMinX, out Vector2 pointMaxX)
		{
			assessmentGraphForReadingUnit = new List<Vector2>();
			pointMinX = Vector2.Zero;
			pointMaxX = Vector2.Zero;

			// With an empty graph both end points stay at zero; AssessResult never gets here with
			// fewer than two points.
			if (!assessmentGraph.Any())
				return;

			float convert = Unit.GetConvertToFactor(result.Unit);
			foreach (Vector2 point in assessmentGraph)
			{
				// Only X is converted into the reading unit; Y stays an assessment value. The list
				// keeps the sorted order of the set.
				assessmentGraphForReadingUnit.Add(new Vector2(convert * point.X, point.Y));
			};

			// The sorted order makes First the lowest and Last the highest X.
			pointMinX = assessmentGraphForReadingUnit.First();
			pointMaxX = assessmentGraphForReadingUnit.Last();
		}

		/// <summary>
		/// Get point(s) with a maximum assessment and calculate average.
		/// </summary>
		/// <param name="assessmentGraphForReadingUnit"></param>
		/// <returns></returns>
		protected Vector2 calculatePerfectAssessment(List<Vector2> assessmentGraphForReadingUnit)
		{
			// Determine the perfect assessment value - which is the maximum value one.
			float maximumValue = assessmentGraphForReadingUnit.Max(point => point.Y);

			// Lookup any point with that value...
			IList<Vector2> maximumPoints = assessmentGraphForReadingUnit.Where(point => point.Y == maximumValue).ToList();
			// Never true once the graph has points, because the maximum always comes from one of
			// them.
			if (!maximumPoints.Any())
				throw new Exception("No maximum value points.");

			// Obtain minimum and maximum x-coordinates of perfect assessment points
			Vector2 pointMinX = maximumPoints.First();
			// When several points share the top Y, the perfect X is the middle of the first and
			// last; e.g. maxima at X 4 and 8 give perfect X 6.
			Vector2 pointMaxX = maximumPoints.Last();

			// Prepare perfect value x-coordinate. It is taken as the mean value of the interval of points with
			// maximum assessment value.
			return new Vector2((pointMinX.X + pointMaxX.X) / 2.0f, maximumValue);
		}

		/// <summary>
		/// Calculate result assessment by interpolation in assessment graph values.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="assessmentGraphForReadingUnit"></param>
		/// <returns></returns>
		protected (float, float) interpolateGraph(float value, List<Vector2> assessmentGraphForReadingUnit)
		{
			// Determine the perfect assessment value - which is the maximum value one.
			Vector2 perfect = calculatePerfectAssessment(assessmentGraphForReadingUnit);

			// Search for the points right below and right above the given x-coordinate.
			Vector2 previousPoint = assessmentGraphForReadingUnit.Last(point => point.X <= value);
			// Both searches succeed because the value lies between the graph end points; on an
			// exact hit both return the same point.
			Vector2 nextPoint = assessmentGraphForReadingUnit.First(point => point.X >= value);

			// Determine what to do...
			if (previousPoint == nextPoint)
			{
				// Our point hit a point on the assessment graph. Directly return the value.
				return (previousPoint.Y * perfect.X, previousPoint.Y / perfect.Y);
			}
			else
			{
				// Calculate linear interpolation, as the y coordinate is linear in x in the interval between x-coordinates of
				// nextPoint and previousPoint.
				float assessment = (previousPoint.Y * (nextPoint.X - value) + nextPoint.Y * (value - previousPoint.X)) / (nextPoint.X - previousPoint.X) / perfect.Y;

				// and return the result.
				return (assessment * perfect.X * perfect.Y, assessment);
			}
		}

		/// <summary>
		/// Calculate result assessment by extrapolation below the assessment graph.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="twoSigmaError"></param>
		/// <param name="pointMinX"></param>
		/// <param name="assessmentGraphForReadingUnit"></param>
		/// <returns></returns>
		protected (float, float) extrapolateBelowGraph(float value, float twoSigmaError, Vector2 pointMinX, List<Vector2> assessmentGraphForReadingUnit)
		{
			// Determine the perfect assessment value - which is the maximum value one.
			Vector2 perfect = calculatePerfectAssessment(assessmentGraphForReadingUnit);

			// Derive a extrapolation point negative slope. Note that pointMinX is itself an element of AssessmentGraph.
			// We assume that we evaluate sigma error in trap uncertance region, i.e. twoSigmaError
			// is the error of the result reading.
			Vector2 derivative = new Vector2(-1.0f, -perfect.Y / twoSigmaError);

			// Extrapolate
			Vector2 extrapolated = pointMinX + derivative * (pointMinX.X - value);

			// and return result.
			return ((extrapolated.Y * perfect.X), (extrapolated.Y / perfect.Y));
		}

		/// <summary>
		/// Calculate result assessment by extrapolation above the assessment graph.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="twoSigmaError"></param>
		/// <param name="pointMaxX"></param>
		/// <param name="assessmentGraphForReadingUnit"></param>
		/// <returns></returns>
		protected (float, float) extrapolateAboveGraph(float value, float twoSigmaError, Vector2 pointMaxX, List<Vector2> assessmentGraphForReadingUnit)
		{
			// Determine the perfect assessment value - which is the maximum value one.
			Vector2 perfect = calculatePerfectAssessment(assessmentGraphForReadingUnit);

			// Derive a extrapolation point positive slope. Note that pointMaxX is itself an element of AssessmentGraph.
			// We assume that we evaluate sigma error in trap uncertance region, i.e. twoSigmaError
			// is the error of the result reading.
			Vector2 derivative = new Vector2(1.0f, -perfect.Y / twoSigmaError);

			// Extrapolate
			Vector2 extrapolated = pointMaxX + derivative * (value - pointMaxX.X);

			// and return result.
			return ((extrapolated.Y * perfect.X), (extrapolated.Y / perfect.Y));
		}

		/// <summary>
		/// TRAMP mode assessment is not available for curve adjusted specifications.
		/// </summary>
		/// <param name="result"></param>
		/// <returns></returns>
		public (float, float) AssessTrampResult(Result result)
		{
			// Curve specifications always reject TRAMP mode.
			throw new NotSupportedException("TRAMP assessment is not supported by curve adjusted element range specifications.");
		}
		#endregion
	}
}
