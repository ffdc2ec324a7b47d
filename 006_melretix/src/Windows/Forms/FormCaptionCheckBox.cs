/*
 * Caption-bar check box that never takes focus, with an 8-point system font, text at the bottom
 * left, one extra pixel of top padding and automatic sizing.
 */
using System.Drawing;
using System.Windows.Forms;

namespace melretix.Windows.Forms
{
    public class FormCaptionCheckBox : CheckBox
    {
        public FormCaptionCheckBox()
            : base()
        {
            SetStyle(ControlStyles.Selectable, false);
            Padding = new Padding(Padding.Left, Padding.Top + 1, Padding.Right, Padding.Bottom);
            TextAlign = ContentAlignment.BottomLeft;

            Font = new Font("System", 8f, FontStyle.Regular);
            AutoSize = true;
        }
    }
}
