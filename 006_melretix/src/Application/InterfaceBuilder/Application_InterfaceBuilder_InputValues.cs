/*
 * Wraps typed values so they can be set directly or parsed from text, notifying listeners when
 * they change, and adds a list-item type whose indexers append styled sub-items. InputValue holds
 * the validity flag and both events. Parse runs the subclass's ParseInternal; on success, and when
 * asked, OnValueChanged marks the value valid and raises ValueChanged and then Changed.
 * InputValueBase<T> keeps the value in a protected field, which the numeric and boolean subclasses
 * fill using the framework TryParse methods. ListViewItem and its nested sub-item types are plain
 * data holders built up by chained indexer reads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;


using PointF = System.Drawing.PointF;

namespace melretix.Application.InterfaceBuilder {
	/// <summary>
	/// InputValue provides a raw interface for all the variables.  Fully
	/// abstract.
	/// </summary>
	public abstract class InputValue {
		#region Ctor

		protected InputValue() {
		}

		#endregion

		#region Evens

		/// <summary>
		/// Used for subscribing one input to another at the first try and on every change
		/// </summary>
		internal event EventHandler ValueChanged;

		public event ParameterlessEventHandler Changed;

		#endregion Events

		#region Private members

		/// <summary>
		/// Subclasses turn text into their value and report success; on failure they set Valid to
		/// false and raise nothing.
		/// </summary>
		abstract public bool ParseInternal(string text);

		#endregion

		protected bool Valid = true;

		/// <summary>Flag to indicate whether the value is valid.</summary>
		public bool IsValid {
			get { return Valid; }
		}

		#region Methods

		public bool Parse(string text) {
			return Parse(text, true);
		}

		/// <summary>
		/// When fireValueChangedEvent is false, a successful parse raises no event and leaves Valid
		/// as it was, since only OnValueChanged sets it back to true.
		/// </summary>
		public bool Parse(string text, bool fireValueChangedEvent) {
			if(ParseInternal(text)) {
				if(fireValueChangedEvent)
					OnValueChanged();
				return true;
			}

			return false;
		}

		protected void OnValueChanged() {
			Valid = true;

			if(ValueChanged != null)
				ValueChanged(this, new EventArgs());

			if(Changed != null)
				Changed();
		}



		#endregion Methods

	}

	public abstract class InputValueBase<T> : InputValue {
		#region Ctor

		public InputValueBase() {}

		public InputValueBase(T value) {
			InternalValue = value;
		}

		#endregion

		#region Public members

		protected T InternalValue;

		public T Value {
			get {
				return InternalValue;
			}
			set {
				// Assigning the same value again still raises both events, because no comparison
				// is made first.
				InternalValue = value;
				OnValueChanged();
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Lets an instance be used wherever T is expected; converting a null instance throws
		/// NullReferenceException.
		/// </summary>
		public static implicit operator T(InputValueBase<T> value) {
			return value.InternalValue;
		}

		public override string ToString() {
			// Throws when the stored value is null, as with a StringValue built by the
			// parameterless constructor.
			return InternalValue.ToString();
		}

		#endregion
	}

	public class IntegerValue : InputValueBase<int> {
		public IntegerValue() {}

		public IntegerValue(int value) : base(value) {}

		public override bool ParseInternal(string text) {
			// On failure TryParse also writes zero into InternalValue, so a bad string replaces
			// the old value with 0 without raising any event; FloatValue and DoubleValue behave
			// the same way.
			if(Int32.TryParse(text, out InternalValue))
				return true;

			Valid = false;
			return false;
		}
	}

	public class FloatValue : InputValueBase<float> {
		public FloatValue() {}

		public FloatValue(float value) : base(value) {}

		public override bool ParseInternal(string text) {
			if(Single.TryParse(text, out InternalValue))
				return true;

			Valid = false;
			return false;
		}
	}

	public class DoubleValue : InputValueBase<double> {
		public DoubleValue() {}

		public DoubleValue(double value) : base(value) {}

		public override bool ParseInternal(string text) {
			if(Double.TryParse(text, out InternalValue))
				return true;

			Valid = false;
			return false;
		}
	}

	public class BooleanValue : InputValueBase<bool> {
		public BooleanValue() {}

		public BooleanValue(bool value) : base(value) {}

		public override bool ParseInternal(string text) {
			// On failure the value becomes false; Boolean.TryParse accepts only "true" or "false",
			// in any case and with surrounding white space.
			if(Boolean.TryParse(text, out InternalValue))
				return true;

			Valid = false;
			return false;
		}
	}

	public class StringValue : InputValueBase<string> {
		public StringValue() {}

		public StringValue(string value) : base(value) {}

		public override bool ParseInternal(string text) {
			// Any text, including null, is stored as is, so this override never sets Valid to
			// false.
			InternalValue = text;
			return true;
		}
	}

	public class ObjectValue : InputValueBase<object> {
		public ObjectValue() {}

		public ObjectValue(object value) : base(value) {}

		public override bool ParseInternal(string text) {
			// Text is never turned into an object here, and Valid is left unchanged.
			return false;
		}
	}

	public class ListViewItem : SubControl {
		#region Ctor
		public ListViewItem(string text) {
			Text = text;
		}

		public ListViewItem(string text, Color foreColor) : this(text) {
			ForeColor = foreColor;
		}

		public ListViewItem(string text, Color foreColor, Color backColor) : this(text, foreColor) {
			BackColor = backColor;
		}

		public ListViewItem(string text, Color foreColor, Color backColor, Font font) : this(text, foreColor, backColor) {
			Font = font;
		}
		#endregion Ctor

		#region Members
		public string Text;
		public Font Font;
		/// <summary>
		/// Color.Empty marks a color that was not given.
		/// </summary>
		public Color ForeColor = Color.Empty;
		public Color BackColor = Color.Empty;

		public ListViewSubItemCollection SubItems = new ListViewSubItemCollection();
		#endregion Members

		#region Properties
		/// <summary>
		/// Reading this indexer appends a sub-item and returns the same item, so reads chain:
		/// item["A"]["B", Color.Red] adds sub-item A and then B in red, in that order.
		/// </summary>
		public virtual ListViewItem this[string subItemText] {
			get {
				SubItems.Add(subItemText);
				return this;
			}
		}

		public virtual ListViewItem this[string subItemText, Color subItemForeColor] {
			get {
				ListViewSubItem sub = SubItems.Add(subItemText);
				sub.ForeColor = subItemForeColor;
				return this;
			}
		}

		public virtual ListViewItem this[string subItemText, Color subItemForeColor, Color subItemBackColor] {
			get {
				ListViewSubItem sub = SubItems.Add(subItemText);
				sub.ForeColor = subItemForeColor;
				sub.BackColor = subItemBackColor;
				return this;
			}
		}

		public virtual ListViewItem this[string subItemText, Color subItemForeColor, Color subItemBackColor, Font subItemFont] {
			get {
				// Uses the collection's four-argument Add, which passes every style value to the
				// sub-item constructor.
				SubItems.Add(subItemText, subItemForeColor, subItemBackColor, subItemFont);
				return this;
			}
		}
		#endregion Properties

		#region Nested classes
		public class ListViewSubItem {
			#region Ctor
			public ListViewSubItem(string text) {
				Text = text;
			}

			public ListViewSubItem(string text, Color foreColor) : this(text) {
				ForeColor = foreColor;
			}

			public ListViewSubItem(string text, Color foreColor, Color backColor) : this(text, foreColor) {
				BackColor = backColor;
			}

			public ListViewSubItem(string text, Color foreColor, Color backColor, Font font) : this(text, foreColor, backColor) {
				Font = font;
			}
			#endregion Ctor

			#region Members
			public string Text;
			public Font Font;
			public Color ForeColor = Color.Empty;
			public Color BackColor = Color.Empty;
			#endregion Members
		}

		/// <summary>
		/// Inherits List&lt;T&gt;, so the base Add(ListViewSubItem) stays available beside these
		/// overloads, which build the sub-item and return it for further styling.
		/// </summary>
		public class ListViewSubItemCollection : System.Collections.Generic.List<ListViewSubItem> {
			public ListViewSubItem Add(string text) {
				ListViewSubItem sub = new ListViewSubItem(text);
				base.Add(sub);
				return sub;
			}

			public ListViewSubItem Add(string text, Color foreColor, Color backColor, Font font) {
				ListViewSubItem sub = new ListViewSubItem(text, foreColor, backColor, font);
				base.Add(sub);
				return sub;
			}
		}
		#endregion Nested classes
	}
}
