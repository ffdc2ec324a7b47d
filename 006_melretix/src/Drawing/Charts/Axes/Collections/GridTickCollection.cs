/*
 * A list of GridTick items built on the event-raising generic list. Every add, insert, set and
 * removal reaches the paired before and after events and CollectionChanged. The constructors and
 * AddRange overloads copy items one at a time through Add, and the remaining overrides only
 * forward to the base class.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using melretix;
using melretix.Collections.Generic;
using melretix.Drawing.Charts.Axes;

namespace melretix.Drawing.Charts.Axes.Collections
{
	public class GridTickCollection : GenericListCollectionBaseWithEvents<GridTick>
	{
		public GridTickCollection() : base()
		{
		}
		//-----------------------------------------------------------
		public GridTickCollection(GridTick[] items) : base()
		{
			// A null array makes the foreach in AddRange throw NullReferenceException.
			this.AddRange(items);
		}
		//-----------------------------------------------------------
		public GridTickCollection(GridTickCollection items) : base()
		{
			this.AddRange(items);
		}
		//-----------------------------------------------------------
		
		public virtual void AddRange(GridTick[] items) 
		{
			// One Add per element, so handlers see a separate Inserting/Inserted pair and
			// CollectionChanged for each item rather than one batch notification. An empty array
			// adds nothing and raises nothing.
			foreach (GridTick item in items) 
			{
				this.Add(item);
			}
		}
		//-----------------------------------------------------------
		public virtual void AddRange(GridTickCollection items) 
		{
			// Same per-item path as the array overload, enumerating the given collection in its
			// order.
			foreach (GridTick item in items) 
			{
				this.Add(item);
			}
		}
		//-----------------------------------------------------------

		public override void Add(GridTick value) {
			// Forwards unchanged to the base implementation; the members below do the same.
			base.Add(value);
		}
		//-----------------------------------------------------------
		public override bool Contains(GridTick value) {
			return base.Contains(value);
		}
		//-----------------------------------------------------------
		public override int IndexOf(GridTick value) {
			return base.IndexOf(value);
		}
		//-----------------------------------------------------------
		public override void Insert(int index, GridTick value) {
			base.Insert(index, value);
		}
		//-----------------------------------------------------------
		public override GridTick this[int index] {
			get {
				return base[index];
			}
			set {
				base[index] = value;
			}
		}
		//-----------------------------------------------------------
		public override bool Remove(GridTick value) {
			return base.Remove(value);
		}
		//-----------------------------------------------------------
	}
}
