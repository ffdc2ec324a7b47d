/*
 * Holds the strategies in an ordered list in which those flagged for initial calculation are kept
 * at the front. New items are placed by that flag and reset as they are added. Each member's
 * OnCalculate event is relayed as the collection's StrategyCalculate event. Subscriptions are
 * attached on insert or set and detached on remove or clear. The list reads from and writes to a
 * Serializer, and strategies can be reordered only within their own group.
 */
using System;
using System.ComponentModel;
using melretix.Collections.Generic;
using melretix.Serialization;
using talmeZa.Analysis.Collections;

namespace talmeZa.Analysis.Strategies.Collections
{
    [CustomSerializable("{4B60C3B5-7B6F-4e3d-AFD3-DA52F2F7885A}")]
    public class StrategyCollection : GenericListCollectionBaseWithEvents<Strategy>, ICustomSerializable, IListWithChangeCollectionOrderSupport<Strategy>
    {
        /// <summary>
        /// Raised whenever any contained strategy raises OnCalculate; the sender is this
        /// collection, not the strategy.
        /// </summary>
        public event System.EventHandler StrategyCalculate;

        public StrategyCollection()
        {
        }

        public StrategyCollection(Strategy[] items)
        {
            AddRange(items);
        }

        public StrategyCollection(StrategyCollection items)
        {
            AddRange(items);
        }

        /// <summary>
        /// Loads contents through Serialize, which adds each loaded strategy through Add, so
        /// grouping and Reset apply.
        /// </summary>
        public StrategyCollection(Serializer serializer)
        {
            Serialize(serializer);
        }

        public virtual void AddRange(Strategy[] items)
        {
            foreach (Strategy strategy in items)
            {
                Add(strategy);
            }
        }

        /// <summary>
        /// Goes straight to the base Add rather than this class's override, so the front grouping
        /// and the Reset call made there are not applied to these items.
        /// </summary>
        public virtual void AddRange(StrategyCollection items)
        {
            foreach (Strategy strategy in items)
            {
                base.Add(strategy);
            }
        }

        public override void Add(Strategy value)
        {
            if (!value.IsInitialCalculation)
            {
                base.Add(value);
            }
            else
            {
                int position = 0;
                while (position < Count && this[position].IsInitialCalculation)
                {
                    position++;
                }
                base.Insert(position, value);
            }
            value.Reset();
        }

        public override bool Contains(Strategy value)
        {
            return base.Contains(value);
        }

        public override int IndexOf(Strategy value)
        {
            return base.IndexOf(value);
        }

        /// <summary>
        /// Places the item at the given index without checking the grouping, then resets it.
        /// </summary>
        public override void Insert(int index, Strategy value)
        {
            base.Insert(index, value);
            value.Reset();
        }

        public override Strategy this[int index]
        {
            get { return base[index]; }
            // Replacing an item by index is rejected; changes must go through Add, Insert or
            // Remove.
            set { throw new NotSupportedException(); }
        }

        public override bool Remove(Strategy value)
        {
            return base.Remove(value);
        }

        protected override void OnSetComplete(int index, Strategy oldValue, Strategy newValue)
        {
            if (oldValue != null)
            {
                oldValue.OnCalculate -= OnStrategyCalculate;
            }
            base.OnSetComplete(index, oldValue, newValue);
            if (newValue != null)
            {
                newValue.OnCalculate += OnStrategyCalculate;
            }
        }

        protected override void OnInsertComplete(int index, Strategy value)
        {
            base.OnInsertComplete(index, value);
            value.OnCalculate += OnStrategyCalculate;
        }

        protected override void OnRemoveComplete(int index, Strategy value)
        {
            value.OnCalculate -= OnStrategyCalculate;
            base.OnRemoveComplete(index, value);
        }

        /// <summary>
        /// Detaches the relay from every current item while they are still present, before the base
        /// clears them.
        /// </summary>
        protected override void OnClear()
        {
            for (int i = 0; i < Count; i++)
            {
                this[i].OnCalculate -= OnStrategyCalculate;
            }
            base.OnClear();
        }

        public void Serialize(Serializer serializer)
        {
            // The substitution handler is attached only for the duration of this call.
            serializer.CustomSerializableTypeNotFound += serializer_CustomSerializableTypeNotFound;

            int count = Count;
            serializer.StartElement("StrategyCollection");
            // When saving, this writes the current count. When loading, it returns the stored
            // count that drives the loop.
            count = serializer.ElementAttribute("Count", count);
            for (int i = 0; i < count; i++)
            {
                if (serializer.Saving)
                {
                    serializer.DataElement<Strategy>("Strategy", this[i]);
                }
                else
                {
                    // Loaded strategies are placed through Add, so their positions follow the
                    // initial-calculation grouping, not only the stored order.
                    Add(serializer.DataElement("Strategy", (ICustomSerializable)null) as Strategy);
                }
            }
            serializer.EndElement();

            serializer.CustomSerializableTypeNotFound -= serializer_CustomSerializableTypeNotFound;
        }

        private void serializer_CustomSerializableTypeNotFound(object sender, CustomSerializableTypeNotFoundArgs e)
        {
            // Another handler may already have supplied a substitute; only when none has is a
            // MissingStrategy created from the element's local name.
            if (e.Substitute == null)
            {
                e.Substitute = new MissingStrategy(e.LocalName);
            }
        }

        private void OnStrategyCalculate(object sender, EventArgs e)
        {
            if (StrategyCalculate != null)
            {
                StrategyCalculate(this, e);
            }
        }

        public bool CanMoveUp(Strategy strategy)
        {
            int index = IndexOf(strategy);
            return index >= 1 && this[index].IsInitialCalculation == this[index - 1].IsInitialCalculation;
        }

        public void MoveUp(Strategy strategy)
        {
            int index = IndexOf(strategy);
            if (index >= 1 && this[index].IsInitialCalculation == this[index - 1].IsInitialCalculation)
            {
                // Edits InnerList directly, so insert and remove hooks, event rewiring and Reset
                // are skipped; one Refresh change notification is raised instead.
                InnerList.RemoveAt(index);
                InnerList.Insert(index - 1, strategy);
                OnCollectionChanged(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, strategy));
            }
        }

        public bool CanMoveDown(Strategy strategy)
        {
            int index = IndexOf(strategy);
            return index >= 0 && index < Count - 1 && this[index].IsInitialCalculation == this[index + 1].IsInitialCalculation;
        }

        public void MoveDown(Strategy strategy)
        {
            int index = IndexOf(strategy);
            if (index >= 0 && index < Count - 1 && this[index].IsInitialCalculation == this[index + 1].IsInitialCalculation)
            {
                InnerList.RemoveAt(index);
                InnerList.Insert(index + 1, strategy);
                OnCollectionChanged(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, strategy));
            }
        }
    }
}
