using System;

using melretix;
using melretix.Collections;
using melretix.Drawing;
using melretix.Drawing.Charts.Components;
using melretix.Serialization;

using talmeZa.Analysis.Collections;

namespace talmeZa.Analysis.ReportGraphComponents.Collections
{
	/// <summary>
	/// melretix.Collections.Generic.GenericListCollectionBaseWithEvents is a strongly typed collection that provides REALLY basic functionality like
	/// Add, Remove, Contains, and enumerators.  If you derive a class from it, you have count, list operations, and extensibility for
	/// a specific type.  More functionality may be added to derived classes as needed.
	/// </summary>
	[CustomSerializable("{206FBBE2-526D-4123-9203-1CF19B788D08}")]
	[Serializable()]
	public class ReportGraphComponentCollection : melretix.Collections.Generic.GenericListCollectionBaseWithEvents<ReportGraphComponent>, ICustomSerializable
	{
		#region Add, Remove, Clear, & Insert

		public ReportGraphComponentCollection()
		{
		}

		/// <summary>
		/// Initializes a new instance of the talmeZa.Analysis.ReportGraphComponents.Collections.ReportGraphComponentCollection class that contains
		/// the specifies items.
		/// </summary>
		/// <param name="items">The array of items to add to the collection.</param>
		public ReportGraphComponentCollection(ReportGraphComponent[] items)
		{
			AddRange(items);
		}

		/// <summary>
		/// Initializes a new instance of the talmeZa.Analysis.ReportGraphComponents.Collections.ReportGraphComponentCollection class that contains
		/// the specifies items.
		/// </summary>
		/// <param name="items">The collection of items to add to the collection.</param>
		public ReportGraphComponentCollection(ReportGraphComponentCollection items)
		{
			AddRange(items);
		}

		/// <summary>
        /// Adds the specified items to the talmeZa.Analysis.ReportGraphComponents.Collections.ReportGraphComponentCollection.
		/// </summary>
        /// <param name="items">The array of items to add to the talmeZa.Analysis.ReportGraphComponents.Collections.ReportGraphComponentCollection.</param>
		public virtual void AddRange(ReportGraphComponent[] items)
		{
			foreach (ReportGraphComponent value in items)
			{
				Add(value);
			}
		}

		/// <summary>
        /// Adds the specified items to the talmeZa.Analysis.ReportGraphComponents.Collections.ReportGraphComponentCollection.
		/// </summary>
        /// <param name="items">The talmeZa.Analysis.ReportGraphComponents.Collections.ReportGraphComponentCollection that contains the items to add to the talmeZa.Analysis.ReportGraphComponents.Collections.ReportGraphComponentCollection.</param>
		public virtual void AddRange(ReportGraphComponentCollection items)
		{
			foreach (ReportGraphComponent value in items)
			{
				Add(value);
			}
		}

        public override void Add(ReportGraphComponent value)
		{
			base.Add (value);
		}

        public override bool Contains(ReportGraphComponent value)
		{
			return base.Contains (value);
		}

        public override int IndexOf(ReportGraphComponent value)
		{
			return base.IndexOf (value);
		}

        public override void Insert(int index, ReportGraphComponent value)
		{
			base.Insert (index, value);
		}

        public override ReportGraphComponent this[int index]
		{
			get
			{
				return base[index];
			}
			set
			{
				// Replacing an item in place is rejected so that subscriptions are managed only by
				// the insert and remove hooks.
				throw new NotSupportedException();
			}
		}

        public override bool Remove(ReportGraphComponent value)
		{
			return base.Remove (value);
		}

		#endregion

		#region "Events"

		protected override void OnSetComplete(int index, ReportGraphComponent oldValue, ReportGraphComponent newValue)
		{
			if (oldValue != null)
			{
				// Unhooks the replaced item before hooking the new one so that neither stays
				// subscribed twice.
				oldValue.OnCalculate -= new EventHandler(OnReportGraphComponentCalculate);
			}

			base.OnSetComplete (index, oldValue, newValue);

			if (newValue != null)
			{
				newValue.OnCalculate += new EventHandler(OnReportGraphComponentCalculate);
			}
		}

		protected override void OnInsertComplete(int index, ReportGraphComponent value)
		{
			base.OnInsertComplete (index, value);

			value.OnCalculate += new EventHandler(OnReportGraphComponentCalculate);
		}

		protected override void OnRemoveComplete(int index, ReportGraphComponent value)
		{
			value.OnCalculate -= new EventHandler(OnReportGraphComponentCalculate);

			base.OnRemoveComplete (index, value);
		}

		protected override void OnClear()
		{
			// Clear does not run the remove hook, so each item is unsubscribed here before the
			// list is emptied.
			for (int list_index = 0; list_index < Count; ++list_index)
			{
				this[list_index].OnCalculate -= new EventHandler(OnReportGraphComponentCalculate);
			}

			base.OnClear ();
		}

		#endregion

		#region Serialization & Xml - New item of derived type deserialized with default constructor, then serialize

		/// <summary>
		/// Used for XML deserialization.
		/// </summary>
		/// <param name="serializer">Not exposed/documented.</param>
		public ReportGraphComponentCollection(Serializer serializer)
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
			// The handler is attached only while this call runs, so only this collection supplies
			// substitutes for unknown types.
			serializer.CustomSerializableTypeNotFound += new CustomSerializableTypeNotFound(serializer_CustomSerializableTypeNotFound);

			int count = Count;

			serializer.StartElement("ReportGraphComponentCollection");

			// When saving this writes the current count; when loading it returns the stored count
			// that drives the loop.
			count = serializer.ElementAttribute("Count", count);

			for (int index = 0; index < count; ++index)
			{
				if (serializer.Saving)
				{
                    serializer.DataElement<ReportGraphComponent>("ReportGraphComponent", this[index]);
				}
				else
				{
                    // An element that cannot be cast to ReportGraphComponent is added as null.
                    Add(serializer.DataElement("ReportGraphComponent", (ICustomSerializable)null) as ReportGraphComponent);
				}
			}

			serializer.EndElement();

			serializer.CustomSerializableTypeNotFound -= new CustomSerializableTypeNotFound(serializer_CustomSerializableTypeNotFound);
		}

		private void serializer_CustomSerializableTypeNotFound(object sender, CustomSerializableTypeNotFoundArgs e)
		{
			if (e.Substitute == null)
			{
				// A component of an unknown type becomes a placeholder under its stored name, so
				// the rest of the collection still loads in order.
				e.Substitute = new MissingReportGraphComponent(e.LocalName);
			}
		}

		#endregion

		public void MoveUp(ReportGraphComponent reportGraphComponent)
		{
			int index = IndexOf(reportGraphComponent);

			if (index >= 1)
			{
				// Uses the inner list so no remove or insert hooks run and subscriptions stay in
				// place; one Refresh change reports the move.
				InnerList.RemoveAt(index);
				InnerList.Insert(index - 1, reportGraphComponent);

				OnCollectionChanged(this, new System.ComponentModel.CollectionChangeEventArgs(System.ComponentModel.CollectionChangeAction.Refresh, reportGraphComponent));
			}
		}

		public void MoveDown(ReportGraphComponent reportGraphComponent)
		{
			int index = IndexOf(reportGraphComponent);

			// Missing items (index -1) and the last item do not move.
			if (index >= 0 && index < Count - 1)
			{
				InnerList.RemoveAt(index);
				InnerList.Insert(index + 1, reportGraphComponent);

				OnCollectionChanged(this, new System.ComponentModel.CollectionChangeEventArgs(System.ComponentModel.CollectionChangeAction.Refresh, reportGraphComponent));
			}
		}

		#region ReportGraphComponentCalculate event

		public event EventHandler ReportGraphComponentCalculate;
		private void OnReportGraphComponentCalculate(object sender, EventArgs e)
		{
			if (ReportGraphComponentCalculate != null)
			{
				// The collection is the sender, not the component that calculated.
				ReportGraphComponentCalculate(this, e);
			}
		}

		#endregion
	}
}
