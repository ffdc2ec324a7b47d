/*
 * A ListView that makes its protected painting settings, control styles and double buffering,
 * changeable by code outside the control.
 */
using System.ComponentModel;
using System.Windows.Forms;



namespace melretix.Windows.Forms
{
    [DesignTimeVisible(true)]
    public class ListViewWithStyle : ListView
    {
        public ListViewWithStyle()
        {
        }

        /// <summary>
        /// SetStyle is protected on Control, so this public method is the only outside route to it.
        /// </summary>
        public void SetControlStyle(ControlStyles flag, bool value)
        {
            base.SetStyle(flag, value);
        }

        public void SetDoubleBuffered(bool doubleBuffered)
        {
            DoubleBuffered = doubleBuffered;
        }
    }
}
