/*
 * Declares the contracts shared across device types. Devices and queried readings convert into
 * generalized records. Materials hold element range specifications and a tramp limit. A readings
 * source fetches readings asynchronously, either by condition or by storage id.
 */
using System;
using System.Threading.Tasks;

namespace Lanrilio.Elemental.Generalized
{
	public interface IDevice
	{
		string SerialNumber { get; }
		DeviceType DeviceType { get; }
		Device GetGeneralizedDeviceInfo();
	}

	/// <summary>
	/// AssessResult and AssessTrampResult return a (grade, trust) pair for a result; the specified
	/// bounds are nullable and may be absent.
	/// </summary>
	public interface IElementRangeSpecification
	{
		Element Element { get; set; }
		float? SpecifiedMinimum { get; set; }
		float? SpecifiedMaximum { get; set; }
		Unit Unit { get; set; }

		(float Grade, float Trust) AssessResult(Reading.Result result);
		(float Grade, float Trust) AssessTrampResult(Reading.Result result);
	}

	/// <summary>
	/// Internal, so only this assembly can implement or call it.
	/// </summary>
	internal interface IEmsa
	{
		string[] GetEmsa(string readingIdentifier, DateTime timeStamp);
	}

	public interface IMaterial
	{
		string Name { get; }

		System.Collections.Generic.List<IElementRangeSpecification> ElementRangeSpecifications { get; }

		/// <summary>
		/// Meant to be read together with TrampLimitUnit, which gives its unit.
		/// </summary>
		float TrampLimit { get; }

		Unit TrampLimitUnit { get; }
	}

	public interface IQueryReading
	{
		string SerialNumber { get; }
		DeviceType DeviceType { get; }
		int Number { get; }
		DateTime TimeStamp { get; }

		QueryReading GetGeneralized();
	}

	public interface IReadingsSource
	{
		/// <summary>
		/// Returns every reading the condition matches as one array.
		/// </summary>
		Task<Reading[]> Get(Condition.Readings condition);
		Task<Reading> GetReading(long storageId);
	}
}
