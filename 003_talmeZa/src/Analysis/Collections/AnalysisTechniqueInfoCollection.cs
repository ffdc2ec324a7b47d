using System.Collections.Generic;

using melretix.Collections.Generic;

namespace talmeZa.Analysis.Collections
{
	/// <summary>
	/// A collection of AnalysisTechniqueInfo.
	/// </summary>
	public class AnalysisTechniqueInfoCollection : List<AnalysisTechniqueInfo>
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public AnalysisTechniqueInfoCollection()
		{
		}

		/// <summary>
		/// Constructs a new collection from an array of AnalysisTechniqueInfo's.
		/// </summary>
		/// <param name="items">
		/// An array of AnalysisTechniqueInfo types.
		/// </param>
		public AnalysisTechniqueInfoCollection(AnalysisTechniqueInfo[] items)
		{
			// A null array throws ArgumentNullException from List.AddRange.
			base.AddRange(items);
		}

		/// <summary>
		/// Constructs a new collection from another collection of AnalysisTechniqueInfo's.
		/// </summary>
		/// <param name="items">
		/// A collection of AnalysisTechniqueInfo types.
		/// </param>
		public AnalysisTechniqueInfoCollection(AnalysisTechniqueInfoCollection items)
		{
			base.AddRange(items);
		}

		/// <summary>
		/// Gets an item from the collection with the specified name.
		/// </summary>
		/// <param name="analysisTechniqueName">The name of the required analysis technique.</param>
		/// <returns>
		/// The analysis technique with the matching name, or null if one does not exist.
		/// </returns>
		public AnalysisTechniqueInfo this[string analysisTechniqueName]
		{
			get
			{
				// Linear search using case-sensitive ==. The first match wins when names repeat,
				// and null is returned when none match.
				for (int i = 0; i < Count; ++i)
				{
					if (this[i].Name == analysisTechniqueName)
						return this[i];
				}
				return null;
			}
		}
	}
}
