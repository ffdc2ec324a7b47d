using System;
using System.ComponentModel;

using melretix.Serialization;

using talmeZa.Analysis;
using talmeZa.Analysis.Collections;
using melretix.Collections.Generic;

namespace talmeZa.Analysis.ReportIndicators.Collections
{
	/// <summary>
	/// A collection of objects of type ReportIndicator.
	/// </summary>
    [CustomSerializable("{2BB67920-8216-4fd6-AC08-CA7E99896A74}")]
    public class ReportIndicatorCollection : GenericListCollectionBaseWithEvents<ReportIndicator>, ICustomSerializable
	{
        #region Construction
		/// <summary>
		/// Initializes an empty ReportIndicator collection.
		/// </summary>
        public ReportIndicatorCollection()
            : base()
        {
        }

		/// <summary>
		/// Initializes the collection with the specified items.
		/// </summary>
		/// <param name="items">
		/// The items to add to the new collection.
		/// </param>
		public ReportIndicatorCollection(ReportIndicator[] items)
			: this()
		{
			// AddRange goes through Add, so each item gets its OnCalculate handler. A null array
			// throws.
			AddRange(items);
		}

        /// <summary>
		/// Initializes the collection with the specified items.
		/// </summary>
		/// <param name="items">
		/// The items to add to the new collection.
		/// </param>
		public ReportIndicatorCollection(ReportIndicatorCollection items)
			: this()
		{
			AddRange(items);
		}

        #endregion Construction

        #region Methods
        /// <summary>
        /// Adds the ReportIndicator items to the end of the current collection.
        /// </summary>
        /// <param name="items">
        /// An array of type ReportIndicator containing the items to be added to
        /// the list.
        /// </param>
        public virtual void AddRange(ReportIndicator[] items)
        {
            foreach (ReportIndicator item in items)
                this.Add(item);
        }

        /// <summary>
        /// Adds the ReportIndicator items to the end of the current collection.
        /// </summary>
        /// <param name="items">
        /// A collection of type ReportIndicator containing the items to be added to
        /// the list.
        /// </param>
        public virtual void AddRange(ReportIndicatorCollection items)
        {
            foreach (ReportIndicator item in items)
                this.Add(item);
        }
        #endregion Methods

		#region Overriden Methods
		public override void Add(ReportIndicator value)
		{
            base.Add(value);
		}
		public override bool Contains(ReportIndicator value)
		{
			return base.Contains(value);
		}
		public override int IndexOf(ReportIndicator value)
		{
			return base.IndexOf(value);
		}
		public override void Insert(int index, ReportIndicator value)
		{
			base.Insert(index, value);
		}
        /// <summary>
        /// Gets the item at the specified index; setting an item is not supported.
        /// </summary>
        public override ReportIndicator this[int index]
        {
            get
            {
                return base[index];
            }
            // Replacing an item by index is refused, so items change only through Add, Insert and
            // Remove, which keep the OnCalculate subscriptions in step.
            set
            {
                throw new System.NotSupportedException();
            }
        }
        public override bool Remove(ReportIndicator value)
		{
			return base.Remove(value);
        }

        protected override void OnSetComplete(int index, ReportIndicator oldValue, ReportIndicator newValue)
        {
            // The old item is unhooked before the base notification and the new one hooked after
            // it, leaving one subscription per stored indicator.
            if (oldValue != null)
                oldValue.OnCalculate -= new EventHandler(OnReportIndicatorCalculate);
            base.OnSetComplete(index, oldValue, newValue);
            if (newValue != null)
                newValue.OnCalculate += new EventHandler(OnReportIndicatorCalculate);
        }
        protected override void OnInsertComplete(int index, ReportIndicator value)
        {
            base.OnInsertComplete(index, value);
            // The value must not be null here, or the subscription throws after the base has
            // already stored it.
            value.OnCalculate += new EventHandler(OnReportIndicatorCalculate);
        }
        protected override void OnRemoveComplete(int index, ReportIndicator value)
        {
            // A fresh delegate still unsubscribes, because removal matches by target and method.
            value.OnCalculate -= new EventHandler(OnReportIndicatorCalculate);
            base.OnRemoveComplete(index, value);
        }
        protected override void OnClear()
        {
            // OnClear runs while the items are still in the list, so each can be unhooked before
            // they go.
            for (int i = 0; i < this.Count; ++i)
            {
                this[i].OnCalculate -= new EventHandler(OnReportIndicatorCalculate);
            }
            base.OnClear();
        }
		#endregion

        #region CustomSerializable
        /// <summary>
        /// Loading constructor that fills the collection from the serializer.
        /// </summary>
        public ReportIndicatorCollection(Serializer serializer)
        {
            Serialize(serializer);
        }

        public void Serialize(Serializer serializer)
        {
            // This handler is attached only for the duration of this call, so an unknown indicator
            // type becomes a MissingReportIndicator placeholder instead of failing the load.
            serializer.CustomSerializableTypeNotFound += new melretix.Serialization.CustomSerializableTypeNotFound(serializer_CustomSerializableTypeNotFound);
            int count = this.Count;
            serializer.StartElement("ReportIndicatorCollection");
            // When saving, this writes the current count. When loading, it returns the stored
            // count, which then drives the loop.
            count = serializer.ElementAttribute("Count", count);
            for (int i = 0; i < count; ++i)
            {
                // The same loop either saves or loads, depending on serializer.Saving.
                if (serializer.Saving)
                    serializer.DataElement<ReportIndicator>("ReportIndicator", this[i]);
                else
                    this.Add(serializer.DataElement("ReportIndicator", (ICustomSerializable)(null)) as ReportIndicator);
            }
            serializer.EndElement();
            serializer.CustomSerializableTypeNotFound -= new melretix.Serialization.CustomSerializableTypeNotFound(serializer_CustomSerializableTypeNotFound);
        }
        private void serializer_CustomSerializableTypeNotFound(object sender, melretix.Serialization.CustomSerializableTypeNotFoundArgs e)
        {
            // A substitute is only supplied if no other handler has already set one.
            if (e.Substitute == null)
                e.Substitute = new MissingReportIndicator(e.LocalName);
        }
        #endregion CustomSerializable

        #region ReportIndicator Sorting
        /// <summary>
        /// Works on InnerList directly, so no insert or remove events fire and the handlers stay
        /// attached; a single Refresh is raised instead. Nothing happens for the first item or one
        /// not in the list (index -1).
        /// </summary>
        public void MoveUp(ReportIndicator reportIndicator)
        {
            int currentIndex = IndexOf(reportIndicator);

            if (currentIndex >= 1)
            {
                InnerList.RemoveAt(currentIndex);
                InnerList.Insert(currentIndex - 1, reportIndicator);
                OnCollectionChanged(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, reportIndicator));
            }
        }

        public void MoveDown(ReportIndicator reportIndicator)
        {
            int currentIndex = IndexOf(reportIndicator);

            // Nothing happens for the last item or for an item not in the list.
            if (currentIndex >= 0 && currentIndex < (this.Count - 1))
            {
                InnerList.RemoveAt(currentIndex);
                InnerList.Insert(currentIndex + 1, reportIndicator);
                OnCollectionChanged(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, reportIndicator));
            }
        }
        #endregion ReportIndicator Sorting

        public event EventHandler ReportIndicatorCalculate;
        private void OnReportIndicatorCalculate(object sender, EventArgs e)
        {
            // Re-raised with the collection as sender, so subscribers do not see which indicator
            // calculated.
            if (ReportIndicatorCalculate != null)
                ReportIndicatorCalculate(this, e);
        }
    }
}
