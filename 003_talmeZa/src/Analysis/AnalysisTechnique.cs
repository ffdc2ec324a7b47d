/*
 * Abstract base for analysis techniques: subclasses supply a chart component, name and category
 * and may override serialization, and static helpers abort a calculation by throwing
 * NotEnoughDataException or MissingDataException.
 */
using melretix;
using melretix.Drawing.Charts.Components;
using melretix.Serialization;
using talmeZa.Data;

namespace talmeZa.Analysis
{
	public abstract class AnalysisTechnique : IGraphComponent, ICustomSerializable
	{
		public abstract GraphComponent GraphComponent { get; }
		public abstract string Name { get; }
		public abstract string Category { get; }

		public AnalysisTechnique()
		{
		}

		public AnalysisTechnique(Serializer serializer)
		{
			// Serialize is virtual, so a subclass override runs here before the subclass
			// constructor body.
			Serialize(serializer);
		}

		public virtual void Serialize(Serializer serializer)
		{
			serializer.StartElement("AnalysisTechnique");
			serializer.EndElement();
		}

		public static void NotEnoughDataToCalculate()
		{
			throw new NotEnoughDataException(-1, "User-thrown");
		}

		public static void NeedDataToCalculate(int missingDataNumber)
		{
			throw new MissingDataException(missingDataNumber);
		}

		public static bool IsNullObject(object objectToTest)
		{
			return objectToTest == null;
		}
	}
}
