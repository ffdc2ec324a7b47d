/*
 * Keeps indicator info entries in a list and adds a lookup by name.
 */
using System.Collections.Generic;

namespace talmeZa.Analysis.Indicators.Collections
{
	public class IndicatorInfoCollection : List<IndicatorInfo>
	{
		public IndicatorInfoCollection() : base()
		{
		}

		public IndicatorInfoCollection(IndicatorInfo[] items)
		{
			AddRange(items);
		}

		public IndicatorInfoCollection(IndicatorInfoCollection items)
		{
			AddRange(items);
		}

		/// <summary>
		/// Scans from the front and returns the first entry whose Name equals indicatorName
		/// exactly, or null when none matches.
		/// </summary>
		public IndicatorInfo this[string indicatorName]
		{
			get
			{
				for (int i = 0; i < this.Count; i++)
				{
					if (this[i].Name == indicatorName)
						return this[i];
				}

				return null;
			}
		}
	}
}
