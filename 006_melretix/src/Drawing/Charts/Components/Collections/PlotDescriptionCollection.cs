/*
 * Keeps an ordered list of PlotDescription objects and raises a Refresh collection change whenever
 * a stored item's SetValue event fires. Add, Insert and the indexer setter subscribe item_Changed,
 * and the AddRange overloads and constructors store items through Add. Remove unsubscribes it. The
 * same Serialize method writes the list while saving and rebuilds it while loading.
 */
namespace melretix.Drawing.Charts.Components.Collections
{
	using System;
	using System.ComponentModel;
	using melretix.Collections.Generic;
	using melretix.Serialization;
	using melretix.Windows.Forms;

	[CustomSerializable("{0D38D9BC-5948-4850-BE11-D74206A6190E}")]
	public class PlotDescriptionCollection : GenericListCollectionBaseWithEvents<PlotDescription>, ICustomSerializable
	{
		public PlotDescriptionCollection() : base()
		{
		}

		public PlotDescriptionCollection(PlotDescription[] items)
		{
			AddRange(items);
		}

		public PlotDescriptionCollection(PlotDescriptionCollection items)
		{
			AddRange(items);
		}

		public virtual void AddRange(PlotDescription[] items)
		{
			foreach(PlotDescription item in items) Add(item);
		}

		public virtual void AddRange(PlotDescriptionCollection items)
		{
			foreach(PlotDescription item in items) Add(item);
		}

		/// <summary>
		/// A null value fails at the subscription before anything is stored.
		/// </summary>
		public override void Add(PlotDescription value)
		{
			value.SetValue += new PropertySpecEventHandler(item_Changed);
			base.Add(value);
		}

		public override bool Contains(PlotDescription value)
		{
			return base.Contains(value);
		}

		public override int IndexOf(PlotDescription value)
		{
			return base.IndexOf (value);
		}

		public override void Insert(int index, PlotDescription value)
		{
			value.SetValue += new PropertySpecEventHandler(item_Changed);
			base.Insert(index, value);
		}

		public override PlotDescription this[int index]
		{
			get
			{
				// An index at or past Count returns null instead of throwing; negative indexes
				// still go to the base indexer.
				if (index < Count)
				{
					return base[index];
				}

				return null;
			}
			set
			{
				value.SetValue += new PropertySpecEventHandler(item_Changed);
				base[index] = value;
			}
		}

		public override bool Remove(PlotDescription value)
		{
			// A new delegate built from the same method and target equals the subscribed one, so
			// this detaches it.
			value.SetValue -= new PropertySpecEventHandler(item_Changed);
			return base.Remove (value);
		}

		public override int GetHashCode()
		{
			// Weights each hash by its 1-based position so order matters: hashes 10 then 20 give
			// 10*1 + 20*2 = 50, reversed they give 60.
			long hashCode = 0;

			for(int i = 0; i < Count; i++)
			{
				hashCode += this[i].GetHashCode() * (i + 1);
			}

			return hashCode.GetHashCode();
		}

		public PlotDescriptionCollection(Serializer serializer)
		{
			Serialize(serializer);
		}

		public virtual void Serialize(Serializer serializer)
		{
			int cnt = Count;
			serializer.StartElement("PlotDescriptionCollection");

			// save the count
			cnt = serializer.ElementAttribute("Count", cnt);

			// When loading, cnt is the count read from the element, and each item read passes
			// through Add so it is subscribed like any other.
			for(int i = 0; i < cnt; i++)
			{
				if (serializer.Saving)
				{
					serializer.DataElement<PlotDescription>("PlotDescription", this[i]);
				}
				else
				{
					Add(serializer.DataElement("PlotDescription", (ICustomSerializable)null) as PlotDescription);
				}
			}

			serializer.EndElement();
		}

		private void item_Changed(object sender, PropertySpecEventArgs e)
		{
			OnCollectionChanged(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));
		}
	}
}
