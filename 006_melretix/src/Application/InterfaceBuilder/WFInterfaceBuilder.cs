namespace melretix.Application.InterfaceBuilder
{
    /// <summary>
    /// The root builder of a Windows Forms interface. It is the first builder on its own stack, so
    /// controls added outside any started builder go into the given control. With
    /// UseReverseControlsOrder each new control is put in front of the earlier ones, so controls
    /// docked to the same side stack in the order they were added.
    /// </summary>
    public class WFInterfaceBuilder : InterfaceBuilder<WFControlFactory>, IWFControl
    {
        private System.Windows.Forms.Control _control;

        public WFInterfaceBuilder(System.Windows.Forms.Control control)
        {
            _control = control;
            CurrentBuilder = this;
        }

        public System.Windows.Forms.Control Control
        {
            get { return _control; }
        }

        protected override void AddControl(Control control)
        {
            System.Windows.Forms.Control wfControl = ((IWFControl)control).Control;
            _control.Controls.Add(wfControl);
            if (UseReverseControlsOrder)
                _control.Controls.SetChildIndex(wfControl, 0);
        }

        public override bool IsEnabled
        {
            get { return _control.Enabled; }
            set { _control.Enabled = value; }
        }

        public override bool IsVisible
        {
            get { return _control.Visible; }
            set { _control.Visible = value; }
        }
    }
}
