using Lanrilio.Elemental.Extentions;
using Lanrilio.Elemental.Generalized;
using static Lanrilio.Elemental.Generalized.Reading;
using System;
using System.Runtime.Serialization;

namespace Lanrilio.Elemental.Materials
{
	/// <summary>
	/// This class contains the result for the assessment for one element.
	/// It contains three values:
	///  * Element,
	///  * Assessment, and
	///  * Quality which together form a assessment tripple.
	/// </summary>
	[Serializable]
	[KnownType(typeof(Element))]
	public class ElementAssessment : ISerializable
	{
		#region Constructors
		/// <summary>
		/// Plain community constructor. For internal purpose only.
		/// </summary>
		/// <param name="element"></param>
		/// <param name="assessment"></param>
		/// <param name="quality"></param>
		public ElementAssessment(Element element, float assessment, float quality)
		{
			// Values are stored as given; nothing here checks range or sign.
			Element = element;
			Assessment = assessment;
			Quality = quality;
		}

		/// <summary>
		/// Deserialization constructor
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public ElementAssessment(SerializationInfo info, StreamingContext context)
		{
			Element = (Element)info.GetValue("Element", typeof(Element));
			// A missing entry throws here, unlike the tolerant range specification constructors.
			Assessment = info.GetSingle("Assessment");
			Quality = info.GetSingle("Quality");
		}
		#endregion

		#region Properties
		/// <summary>
		/// Elemental source for the assessment.
		/// </summary>
		public Element Element { get; protected set; }

		/// <summary>
		/// Assessment value representing how well the element's abundance goodness towards the specification.
		/// </summary>
		public float Assessment { get; protected set; }

		/// <summary>
		/// Assessment quality of this ementry.
		/// </summary>
		public float Quality { get; protected set; }
		#endregion

		#region ISerializable
		/// <summary>
		/// Serialize instance.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Element", Element);
			info.AddValue("Assessment", Assessment);
			info.AddValue("Quality", Quality);
		}
		#endregion
	}
}
