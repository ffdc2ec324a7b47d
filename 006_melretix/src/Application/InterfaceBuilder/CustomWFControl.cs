/*
 * Wraps an existing Windows Forms control so the interface builder can drive it through its own
 * Control base class. IsEnabled and IsVisible keep no state here. They read and write the wrapped
 * control's Enabled and Visible directly, so changes made either way are seen both ways.
 */
using System.Windows.Forms;

namespace melretix.Application.InterfaceBuilder
{
    public class CustomWFControl : Control, IWFControl
    {
        private System.Windows.Forms.Control _control;

        public CustomWFControl(System.Windows.Forms.Control control)
        {
            _control = control;
        }

        public System.Windows.Forms.Control Control
        {
            get { return _control; }
        }

        public override bool IsEnabled
        {
            get
            {
                return _control.Enabled;
            }
            set
            {
                _control.Enabled = value;
            }
        }

        public override bool IsVisible
        {
            get
            {
                return _control.Visible;
            }
            set
            {
                _control.Visible = value;
            }
        }
    }
}
