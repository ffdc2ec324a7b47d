/*
 * Gives the abstract ListBox its hand-written fluent setup: indexers that apply a setting or
 * register a handler and return the same ListBox so calls chain, plus an Items list that
 * AddSubControl fills with ListBoxItem sub-controls. Setting a populate trigger calls
 * OnPopulateTriggerSet, which runs the populate handlers and then the subclass's UpdateItems.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using melretix.Application.InterfaceBuilder.Collections;

namespace melretix.Application.InterfaceBuilder
{
	public abstract partial class ListBox : Control, IUpdatebleItems, ICompositeControl
	{
		private PopulateListBoxEventHandler PopulateEventHandler;

		private TriggerCollection PopulateTriggers = new TriggerCollection();

		public abstract void UpdateItems();

		public ListBox()
		{
            PopulateTriggers.TriggerSet += new ParameterlessEventHandler(this.OnPopulateTriggerSet);
		}

		/// <summary>
		/// Does nothing until a populate handler is registered; otherwise the handlers run first,
		/// with this ListBox as argument, and UpdateItems runs after them.
		/// </summary>
		protected virtual void OnPopulateTriggerSet()
		{
			if (PopulateEventHandler != null)
			{
				this.PopulateEventHandler(this);
				this.UpdateItems();
			}
		}

		/// <summary>
		/// Turns AutoSize off and Dock to None before applying the size; each step chains on the
		/// ListBox the previous one returns.
		/// </summary>
		public virtual ListBox this[int width, int height] { get { return this[AutoSize, false][Dock, DockStyle.None][Size, new System.Drawing.Size(width, height)]; } }

		public virtual ListBox this[int x, int y, int width, int height] { get { return this[AutoSize, false][Dock, DockStyle.None][Location, new System.Drawing.Point(x, y)][Size, new System.Drawing.Size(width, height)]; } }

		public virtual ListBox this[IntegerValue inputValue]
		{
			get
			{
				this.AddInputValue(inputValue);
				return this;
			}
		}

		public virtual ListBox this[ParameterlessEventHandler inputValueChanged]
		{
			get
			{
				this.InputValueChangedHandler = inputValueChanged;
				return this;
			}
		}

		public virtual ListBox this[PopulateListBoxEventHandler populate]
        {
            get
            { 
				// Uses += so repeated calls add handlers, and passing the same delegate twice
				// makes it run twice.
				this.PopulateEventHandler += populate;
				return this;
			}
		}

		public virtual ListBox this[Trigger populateTrigger]
		{
			get 
			{
				this.PopulateTriggers.Add(populateTrigger);
				return this;
			}
		}

		public void AddSubControl(SubControl subControl)
		{
			if (subControl is ListBoxItem)
			{
				this.Items.Add((ListBoxItem)subControl);
			}
			else this.OnUnknownSubControl(subControl);
		}

		private List<object> _items = new List<object>();

		public List<object> Items
		{
			get
			{
				return _items;
			}
		}
	}
}
