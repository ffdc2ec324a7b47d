/*
 * Wraps one string as a SubControl whose ToString returns that string unchanged, null included.
 */
using System.Windows.Forms;

namespace melretix.Application.InterfaceBuilder
{
    public class ComboBoxItem : SubControl
    {
        public string Text;
        public ComboBoxItem(string text)
        {
            Text = text;
        }
        public override string ToString()
        {
            return Text;
        }
    }
}
