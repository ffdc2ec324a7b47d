using System;

using melretix;
using melretix.Collections;
using melretix.Drawing;
using melretix.Drawing.Charts.Components;
using melretix.Serialization;

using talmeZa.Analysis.Collections;

namespace talmeZa.Analysis.Indicators.Collections
{
	/// <summary>
	/// melretix.Collections.Generic.GenericListCollectionBaseWithEvents is a strongly typed collection that provides REALLY basic functionality like
	/// Add, Remove, Contains, and enumerators.  If you derive a class from it, you have count, list operations, and extensibility for
	/// a specific type.  More functionality may be added to derived classes as needed.
	/// </summary>
	[CustomSerializable("{5E247F8A-405F-4893-9F52-D25D9DC436C2}")]
	[Serializable()]
	public class IndicatorCollection : melretix.Collections.Generic.GenericListCollectionBaseWithEvents<Indicator>, ICustomSerializable, IListWithChangeCollectionOrderSupport<Indicator>
	{
		#region Add, Remove, Clear, & Insert

		public IndicatorCollection()
		{
		}

		/// <summary>
		/// Initializes a new instance of the talmeZa.Analysis.Indicators.Collections.IndicatorCollection class that contains
		/// the specifies items.
		/// </summary>
		/// <param name="items">The array of items to add to the collection.</param>
		public IndicatorCollection(Indicator[] items)
		{
			AddRange(items);
		}

		/// <summary>
		/// Initializes a new instance of the talmeZa.Analysis.Indicators.Collections.IndicatorCollection class that contains
		/// the specifies items.
		/// </summary>
		/// <param name="items">The collection of items to add to the collection.</param>
		public IndicatorCollection(IndicatorCollection items)
		{
			AddRange(items);
		}

		/// <summary>
        /// Adds the specified items to the talmeZa.Analysis.Indicators.Collections.IndicatorCollection.
		/// </summary>
        /// <param name="items">The array of items to add to the talmeZa.Analysis.Indicators.Collections.IndicatorCollection.</param>
		public virtual void AddRange(Indicator[] items)
		{
			foreach (Indicator value in items)
			{
				Add(value);
			}
		}

		/// <summary>
        /// Adds the specified items to the talmeZa.Analysis.Indicators.Collections.IndicatorCollection.
		/// </summary>
        /// <param name="items">The talmeZa.Analysis.Indicators.Collections.IndicatorCollection that contains the items to add to the talmeZa.Analysis.Indicators.Collections.IndicatorCollection.</param>
		public virtual void AddRange(IndicatorCollection items)
		{
			foreach (Indicator value in items)
			{
				Add(value);
			}
		}

        public override void Add(Indicator value)
		{
			base.Add (value);
		}

        public override bool Contains(Indicator value)
		{
			return base.Contains (value);
		}

        public override int IndexOf(Indicator value)
		{
			return base.IndexOf (value);
		}

        public override void Insert(int index, Indicator value)
		{
			base.Insert (index, value);
		}

        public override Indicator this[int index]
		{
			get
			{
				return base[index];
			}
			set
			{
				// Items can only be added, inserted or removed; replacing one in place is rejected
				// so that event wiring stays in the add and remove hooks.
				throw new NotSupportedException();
			}
		}

        public override bool Remove(Indicator value)
		{
			return base.Remove (value);
		}

		#endregion

		#region "Events"

		protected override void OnSetComplete(int index, Indicator oldValue, Indicator newValue)
		{
			if (oldValue != null)
			{
				// Handlers are removed before being added back so an item moved in or out never
				// stays subscribed twice.
				oldValue.OnCalculate -= new EventHandler(OnIndicatorCalculate);
			}

			base.OnSetComplete (index, oldValue, newValue);

			if (newValue != null)
			{
				newValue.OnCalculate += new EventHandler(OnIndicatorCalculate);
			}
		}

		protected override void OnInsertComplete(int index, Indicator value)
		{
			base.OnInsertComplete (index, value);

			value.OnCalculate += new EventHandler(OnIndicatorCalculate);
		}

		protected override void OnRemoveComplete(int index, Indicator value)
		{
			value.OnCalculate -= new EventHandler(OnIndicatorCalculate);

			base.OnRemoveComplete (index, value);
		}

		protected override void OnClear()
		{
			// Unsubscribes every item before the list is emptied, since no remove hook runs for a
			// clear.
			for (int list_index = 0; list_index < Count; ++list_index)
			{
				this[list_index].OnCalculate -= new EventHandler(OnIndicatorCalculate);
			}

			base.OnClear ();
		}

		#endregion

		#region Serialization & Xml - New item of derived type deserialized with default constructor, then serialize

		/// <summary>
		/// Used for XML deserialization.
		/// </summary>
		/// <param name="serializer">Not exposed/documented.</param>
		public IndicatorCollection(Serializer serializer)
		{
			Serialize(serializer);
		}

		/// <summary>
		/// Registered in the serialization process in the melretix.Serialization.Serializer class.  Not exposed/documented.
		/// Implements the melretix.Serialization.ICustomSerializable interface.
		/// </summary>
		/// <param name="serializer">Not exposed/documented.</param>
		public void Serialize(Serializer serializer)
		{
			// The handler is attached only for the duration of this call, so a substitute is
			// supplied only while this collection is read.
			serializer.CustomSerializableTypeNotFound += new CustomSerializableTypeNotFound(serializer_CustomSerializableTypeNotFound);

			int count = Count;

			serializer.StartElement("IndicatorCollection");

			// When saving this writes the current count; when loading it returns the stored count
			// that drives the loop.
			count = serializer.ElementAttribute("Count", count);

			for (int index = 0; index < count; ++index)
			{
				if (serializer.Saving)
				{
                    serializer.DataElement<Indicator>("Indicator", this[index]);
				}
				else
				{
                    // An entry that cannot be cast to Indicator is added as null.
                    Add(serializer.DataElement("Indicator", (ICustomSerializable)null) as Indicator);
				}
			}

			serializer.EndElement();

			serializer.CustomSerializableTypeNotFound -= new CustomSerializableTypeNotFound(serializer_CustomSerializableTypeNotFound);
		}

		private void serializer_CustomSerializableTypeNotFound(object sender, CustomSerializableTypeNotFoundArgs e)
		{
			if (e.Substitute == null)
			{
				// An entry whose type cannot be found is kept as a placeholder under its stored
				// name, so loading continues and the list keeps its order.
				e.Substitute = new MissingIndicator(e.LocalName);
			}
		}

		#endregion
		
		#region IListWithChangeCollectionOrderSupport<Indicator> Members

		public void MoveUp(Indicator indicator)
		{
			int index = IndexOf(indicator);

			if (index >= 1)
			{
				// Changes the inner list directly so no remove or insert hooks run and the
				// calculate subscription stays in place; a single Refresh change is raised
				// instead.
				InnerList.RemoveAt(index);
				InnerList.Insert(index - 1, indicator);

				OnCollectionChanged(this, new System.ComponentModel.CollectionChangeEventArgs(System.ComponentModel.CollectionChangeAction.Refresh, indicator));
			}
		}

		public void MoveDown(Indicator indicator)
		{
			int index = IndexOf(indicator);

			// Indicators not in the list (index -1) and the last item are left unchanged.
			if (index >= 0 && index < Count - 1)
			{
				InnerList.RemoveAt(index);
				InnerList.Insert(index + 1, indicator);

				OnCollectionChanged(this, new System.ComponentModel.CollectionChangeEventArgs(System.ComponentModel.CollectionChangeAction.Refresh, indicator));
			}
		}

		#endregion

		#region IndicatorCalculate event

		public event EventHandler IndicatorCalculate;
		private void OnIndicatorCalculate(object sender, EventArgs e)
		{
			if (IndicatorCalculate != null)
			{
				// Re-raised with the collection as the sender, so subscribers cannot tell which
				// indicator calculated.
				IndicatorCalculate(this, e);
			}
		}

		#endregion
	}
}
