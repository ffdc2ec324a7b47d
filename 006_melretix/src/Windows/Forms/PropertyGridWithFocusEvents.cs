using System;
using System.Windows.Forms;

namespace melretix.Windows.Forms
{
    /// <summary>
    /// Property grid that raises its own focus events when any of its child controls gains or loses focus.
    /// </summary>
    public class PropertyGridWithFocusEvents : PropertyGrid
    {
        public PropertyGridWithFocusEvents()
        {
            // Hooks only direct children that exist after the base constructor ran; controls added
            // later or nested deeper never forward focus.
            foreach( Control control_tmp in this.Controls )
            {
                control_tmp.GotFocus += new System.EventHandler(this.contols_GotFocus);
                control_tmp.LostFocus += new System.EventHandler(this.controls_LostFocus);
            }
        }
        private void contols_GotFocus(object sender, System.EventArgs e)
        {
            // Moving focus between two children also raises both grid events.
            this.OnGotFocus(e);
        }

        private void controls_LostFocus(object sender, System.EventArgs e)
        {
            this.OnLostFocus(e);
        }
    }
}
