/*
 * Validates that the validated control's text parses as a number under a chosen set of number
 * styles.
 */
using System.Globalization;
using System.Threading;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Globalization;

namespace melretix.Windows.Forms.CustomValidation
{
    [ToolboxBitmap(typeof(RangeValidator), "RangeValidator.ico")]
    public class NumberValidator: BaseCompareValidator
    {
        NumberValidatorNumberStyles _number_style = NumberValidatorNumberStyles.Any;
        [
        DefaultValue(NumberValidatorNumberStyles.Any),
        Category("Behavior"),
        Description("Sets or returns the number style to check. The default value is an empty string Any.")
        ]
        public NumberValidatorNumberStyles NumberStyle
        {
            get { return _number_style; }
            set { _number_style = value; }
        }
        protected override bool EvaluateIsValid()
        {
            double result;
            // The style enum is cast straight to NumberStyles, so its values must line up with
            // NumberStyles flags. The current thread's culture supplies separators and signs. The
            // parsed number is discarded, since only success matters.
            return double.TryParse(ControlToValidate.Text, (NumberStyles)NumberStyle, Thread.CurrentThread.CurrentCulture.NumberFormat, out result);
        }
    }
}
