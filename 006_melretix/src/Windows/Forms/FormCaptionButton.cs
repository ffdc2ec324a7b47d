/*
 * Caption-bar button that never takes focus, uses an 8-point system font and widens itself to fit
 * each new text.
 */
using System.Windows.Forms;
using System.Drawing;

namespace melretix.Windows.Forms
{
    public class FormCaptionButton : System.Windows.Forms.Button
    {
        public FormCaptionButton()
            : base()
        {
            SetStyle(ControlStyles.Selectable, false);

            Font = new Font("System", 8f, FontStyle.Regular);
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                using (Graphics g = CreateGraphics())
                {
                    // The width is the measured text width, truncated, plus 10 pixels; text
                    // measuring 40.7 gives a width of 50.
                    Width = (int)g.MeasureString(value, Font).Width + 10;
                }
            }
        }
    }
}
