using System;

namespace melretix.Windows.Forms
{
	public delegate void PropertySpecValidateEventHandler(object sender, PropertySpecValidateEventArgs e);

	/// <summary>
	/// A value about to be stored: a handler clears Correct to refuse it. Correct starts true.
	/// </summary>
	public class PropertySpecValidateEventArgs : EventArgs
	{
		private readonly object _old_value;
		private readonly object _new_value;
		private bool _correct = true;

		public PropertySpecValidateEventArgs(object oldValue, object newValue)
		{
			_old_value = oldValue;
			_new_value = newValue;
		}

		public object OldValue
		{
			get { return _old_value; }
		}

		public object NewValue
		{
			get { return _new_value; }
		}

		public bool Correct
		{
			get { return _correct; }
			set { _correct = value; }
		}
	}
}
