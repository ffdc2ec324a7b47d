using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace melretix.Windows.Forms.CustomValidation
{
	/// <summary>
	/// Checks one control each time it is validated. When EvaluateIsValid fails, an error icon with
	/// ErrorMessage is shown beside the control and the focus stays on it.
	/// </summary>
	public abstract class BaseValidator : Component
	{
		private Control _controlToValidate;
		private string _errorMessage = "";
		private ErrorProvider _errorProvider = new ErrorProvider();

		[Category("Behavior"), DefaultValue(null), TypeConverter(typeof(ValidatableControlConverter)), Description("Sets or returns the control to validate.")]
		public Control ControlToValidate
		{
			get { return _controlToValidate; }
			set
			{
				if (_controlToValidate != null)
					_controlToValidate.Validating -= ControlToValidate_Validating;
				_controlToValidate = value;
				if (_controlToValidate != null)
					_controlToValidate.Validating += ControlToValidate_Validating;
			}
		}

		[Category("Appearance"), DefaultValue(""), Description("Sets or returns the text shown when the control is invalid.")]
		public string ErrorMessage
		{
			get { return _errorMessage; }
			set { _errorMessage = value; }
		}

		/// <summary>
		/// Position of the control in the tab order of its whole window, counting the controls of
		/// nested containers in place; -1 when there is no control or it is not in that order.
		/// </summary>
		[Browsable(false)]
		public int FlattenedTabIndex
		{
			get
			{
				if (_controlToValidate == null)
					return -1;
				Control top = _controlToValidate.TopLevelControl ?? _controlToValidate;
				int index = 0;
				for (Control c = top.GetNextControl(null, true); c != null; c = top.GetNextControl(c, true), index++)
					if (c == _controlToValidate)
						return index;
				return -1;
			}
		}

		protected abstract bool EvaluateIsValid();

		private void ControlToValidate_Validating(object sender, CancelEventArgs e)
		{
			bool valid = EvaluateIsValid();
			_errorProvider.SetError(_controlToValidate, valid ? "" : _errorMessage);
			e.Cancel = !valid;
		}
	}

	/// <summary>
	/// A validator that reads the control's text as a value of some type.
	/// </summary>
	public abstract class BaseCompareValidator : BaseValidator
	{
	}

	/// <summary>
	/// A validator that checks the control's value against a range; its icon also marks the
	/// NumberValidator.
	/// </summary>
	public abstract class RangeValidator : BaseCompareValidator
	{
	}

	/// <summary>
	/// The number styles NumberValidator accepts; each value is the NumberStyles value of the same
	/// name.
	/// </summary>
	public enum NumberValidatorNumberStyles
	{
		Any = NumberStyles.Any
	}
}
