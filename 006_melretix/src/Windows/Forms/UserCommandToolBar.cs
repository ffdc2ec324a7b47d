/*
 * A flat, non-wrapping toolbar whose own ButtonClick handler passes each click on to the clicked
 * button's PerformClick when that button is a ConfigurableToolBarButton.
 */
using System.Windows.Forms;

namespace melretix.Windows.Forms
{
	/// <summary>
	/// User Command Tool Bar, on which ConfigurableToolBarButtons can be put.
    /// </summary>
	public class UserCommandToolBar : ToolBar
	{
        private void internal_constract()
        {
            Appearance = ToolBarAppearance.Flat;
            Divider=false;
            Dock = DockStyle.None;
            DropDownArrows=true;
            ShowToolTips=true;
            Wrappable=false;
            // This subscription is what routes clicks to the buttons; without it a
            // ConfigurableToolBarButton click would do nothing here.
            this.ButtonClick+=new ToolBarButtonClickEventHandler(ToolBar_ButtonClick);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name"></param>
        public UserCommandToolBar(string name)
        {
            Name=name;
            internal_constract();
        }

        private void ToolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // Plain ToolBarButtons fail this cast and yield null, so their clicks are ignored by
            // this handler.
            ConfigurableToolBarButton c = e.Button as ConfigurableToolBarButton;
            if (c != null)
            {
                c.PerformClick();
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

	}


}
