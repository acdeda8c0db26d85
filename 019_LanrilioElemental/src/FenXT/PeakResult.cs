/*
 * Stores one fitted peak's areas, standard deviations, fit quality, names and unit, and serializes
 * it through ISerializable under fixed entry names. GetObjectData writes each property under its
 * own name, and the serialization constructor reads the entries back by matching those names.
 * Renaming an entry therefore means changing both sides.
 */
using System;
using System.Runtime.Serialization;

namespace Lanrilio.Elemental.FenXT
{
	[KnownType(typeof(Unit))]
	[Serializable]
    public class PeakResult: ISerializable
	{
		public double BackgroundArea { get; set; }
		public double BackgroundStddev { get; set; }
		/// <summary>
		/// Only the two background values can change after construction; the remaining properties
		/// have private setters.
		/// </summary>
		public double ChiSquared { get; private set; }
		public string ConditionName { get; private set; }
		public string EvaluatedLineGroup { get; private set; }
		public string Name { get; private set; }
		public double PeakArea { get; private set; }
		public double PeakStddev { get; private set; }
		public Unit Unit { get; private set; }

		/// <summary>
		/// Arguments map one to one onto properties, with no checks.
		/// </summary>
		public PeakResult(double backgroundArea, double backgroundStddev, double chiSquared, string conditionName, string evaluatedLineGroup, string name, double peakArea, double peakStddev, Unit unit)
		{
			BackgroundArea = backgroundArea;
			BackgroundStddev = backgroundStddev;
			ChiSquared = chiSquared;
			ConditionName = conditionName;
			EvaluatedLineGroup = evaluatedLineGroup;
			Name = name;
			PeakArea = peakArea;
			PeakStddev = peakStddev;
			Unit = unit;
		}

		/// <summary>
		/// Walks the stored entries instead of fetching by name, so entry order does not matter,
		/// missing entries leave defaults and unknown names are ignored.
		/// </summary>
		public PeakResult(SerializationInfo info, StreamingContext context)
		{
			var sinfoEnum = info.GetEnumerator();

			while (sinfoEnum.MoveNext())
			{
				var entryField = sinfoEnum.Current;

				switch (entryField.Name)
				{
					case ("BackgroundArea"):
						// Direct casts throw InvalidCastException if a stored value has another
						// type, e.g. a float where a double is expected.
						BackgroundArea = (double)entryField.Value;
						break;
					case ("BackgroundStddev"):
						BackgroundStddev = (double)entryField.Value;
						break;
					case ("ChiSquared"):
						ChiSquared = (double)entryField.Value;
						break;
					case ("ConditionName"):
						ConditionName = (string)entryField.Value;
						break;
					case ("EvaluatedLineGroup"):
						EvaluatedLineGroup = (string)entryField.Value;
						break;
					case ("Name"):
						Name = (string)entryField.Value;
						break;
					case ("PeakArea"):
						PeakArea = (double)entryField.Value;
						break;
					case ("PeakStddev"):
						PeakStddev = (double)entryField.Value;
						break;
					case ("Unit"):
						// The unit is stored as the enum value; the KnownType attribute lets
						// data-contract serializers expect the Unit type.
						Unit = (Unit)entryField.Value;
						break;
				}
			}
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("BackgroundArea", this.BackgroundArea);
			info.AddValue("BackgroundStddev", this.BackgroundStddev);
			info.AddValue("ChiSquared", this.ChiSquared);
			info.AddValue("ConditionName", this.ConditionName);
			info.AddValue("EvaluatedLineGroup", this.EvaluatedLineGroup);
			info.AddValue("Name", this.Name);
			info.AddValue("PeakArea", this.PeakArea);
			info.AddValue("PeakStddev", this.PeakStddev);
			info.AddValue("Unit", this.Unit);
		}
	}
}
