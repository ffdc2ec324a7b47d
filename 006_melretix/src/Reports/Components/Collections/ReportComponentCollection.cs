/*
 * Keeps a report component's children in a CollectionBase list; the indexer casts each item back
 * to ReportComponent.
 */
using System.Collections;

namespace melretix.Reports.Components.Collections
{
	/// <summary>
	/// Typed list of ReportComponent items
	/// </summary>
	public class ReportComponentCollection : CollectionBase
	{
		public virtual void Add(ReportComponent value)
		{
			List.Add(value);
		}

		public virtual ReportComponent this[int index]
		{
			get
			{
				return (ReportComponent)List[index];
			}
			set
			{
				List[index] = value;
			}
		}
	}
}
