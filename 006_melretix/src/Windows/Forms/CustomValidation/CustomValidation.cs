/*
 * Holds form validators that each judge a control's trimmed Text by overriding EvaluateIsValid
 * from BaseValidator. It also holds two design-time converters that limit which components a
 * property can reference, and a comparer that orders validators by FlattenedTabIndex.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design; 
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Text.RegularExpressions;
namespace melretix.Windows.Forms.CustomValidation
{
	#region Converters
	/// <summary>
	/// Filters the designer's reference list so that only the control kinds tested below can be
	/// picked.
	/// </summary>
	public class ValidatableControlConverter : ReferenceConverter 
	{
		public ValidatableControlConverter(Type type) : base(type) {}
		
		protected override bool IsValueAllowed(ITypeDescriptorContext context, object value)
		{
			return (value is TextBox || value is ListBox || value is ComboBox || 
				value is UserControl || value is DateTimePicker || value is NumericUpDown);
		}
	}

	public class ContainerControlConverter : ReferenceConverter
	{
		public ContainerControlConverter (Type type) : base(type) {}
		
		protected override bool IsValueAllowed(ITypeDescriptorContext context, object value)
		{
			return (value is GroupBox || value is TabControl ||
				value is Panel || value is TabPage ||
				value is Form || value is UserControl);
		}
	}
	#endregion

	/// <summary>
	/// Casts both arguments to BaseValidator, so any other object makes the cast throw. Validators
	/// sort in ascending FlattenedTabIndex.
	/// </summary>
	public class BaseValidatorComparer: IComparer
	{
		public int Compare(object x, object y)
		{
			return(((BaseValidator)x).FlattenedTabIndex).CompareTo(((BaseValidator)y).FlattenedTabIndex);
		}
	}

	#region Validator
	[ToolboxBitmap(typeof(RequiredFieldValidator),"RequiredFieldValidator.ico")]
	public class RequiredFieldValidator : BaseValidator
	{
		private string _initialValue;

		[Category("Behavior"), DefaultValue(null), Description("Sets or returns the base value for the validator. The default value is null.")]
		public string InitialValue
		{
			get{return _initialValue;}
			set{_initialValue = value;}
		}
		/// <summary>
		/// Text is invalid when, once trimmed, it still equals the trimmed InitialValue, and a null
		/// InitialValue counts as empty. With InitialValue null, text "  " gives "" == "", so it is
		/// invalid, while text "a" is valid.
		/// </summary>
		protected override bool EvaluateIsValid()
		{
			string controlValue = ControlToValidate.Text.Trim();
			string initialValue = _initialValue==null ? "" : _initialValue.Trim();

			return controlValue != initialValue;
		}
	}

	[ToolboxBitmap(typeof(RegularExpressionValidator),"RegularExpressionValidator.ico")]
	public class RegularExpressionValidator : BaseValidator
	{
		private string _validationExpression = "";

		[Category("Behavior"), DefaultValue(""), Description("Sets or returns the regular expression that determines the pattern used to validate a field.")]
		public string ValidationExpression
		{
			get{return _validationExpression;}
			set{_validationExpression = value;}
		}

		protected override bool EvaluateIsValid()
		{
			// Blank or whitespace-only text passes, so only non-blank text is checked against the
			// pattern.
			if(ControlToValidate.Text.Trim() == "")
				return true;

			string valueToValidate = ControlToValidate.Text.Trim();
			// IsMatch succeeds on a match anywhere in the text unless the pattern is anchored, so
			// "\d+" accepts "ab1". An empty pattern accepts everything.
			return  Regex.IsMatch(valueToValidate,_validationExpression.Trim());
		}
	}

	[ToolboxBitmap(typeof(CustomValidator),"CustomValidator.ico")]
	[DefaultEvent("Validating")]
	public class CustomValidator: BaseValidator
	{
		#region Usercontrol Validating Event

		#region Delegate
		public delegate void ValidatingEventHandler(object sender, ValidatingCancelEventArgs e);

		public class ValidatingCancelEventArgs
		{
			bool valid;
			Control controltovalidate;

			public ValidatingCancelEventArgs(bool valid, Control controlToValidate)
			{
				this.valid = valid;
				this.controltovalidate = controlToValidate;
			}

			public bool Valid
			{
				get{return valid;}
				set{valid = value;}
			}

			public Control ControlToValidate
			{
				get{return controltovalidate;}
				set{controltovalidate = value;}
			}
		}
		#endregion

		[Category("Action")]
		[Description("Occurs when the CustomValidator validates the value of the ControlToValidate property.")]
		public event ValidatingEventHandler Validating;

		public void OnValidating(ValidatingCancelEventArgs e)
		{
			if(Validating!=null)
				Validating(this, e);
		}
		#endregion

		protected override bool EvaluateIsValid()
		{
			// Valid starts as false, so the value fails when no handler is attached or when no
			// handler sets Valid. All handlers share this one args object, so the last one to set
			// Valid decides.
			ValidatingCancelEventArgs  e = new ValidatingCancelEventArgs(false, ControlToValidate);
			OnValidating(e);
			return e.Valid;
		}
	}
	#endregion
}
