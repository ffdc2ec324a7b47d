using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Xml.Serialization;

namespace melretix.Drawing
{
    /// <summary>
    /// Dialog that edits a Brush value - solid color or hatch
    /// </summary>
    public partial class EditableBrushEditorDialog : Form
    {
        public Brush Brush;

        /// <summary>
        /// Constructor
        /// </summary>
        public EditableBrushEditorDialog()
        {
            
            InitializeComponent();
        }

        /// <summary>
        /// Overiding of OnLoad method
        /// </summary>
        /// <param name="e">A EventArgs that contains information about the event</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // A null Brush is edited as solid blue. Any Brush other than HatchBrush or SolidBrush
            // fails the cast below.
            if (Brush == null)
            {
                Brush = Brushes.Blue;
            }
            ColorGenericValueEditor.EditedType = typeof(Color);
            BackColorGenericValueEditor.EditedType = typeof(Color);
            HatchStyleGenericValueEditor.EditedType = typeof(HatchStyle);
            if (Brush is HatchBrush)
            {
                // Checking the box raises CheckedChanged, which may fill default hatch values. The
                // brush's own values are assigned afterwards and replace them.
                HatchFillCheckBox.Checked = true;
                ColorGenericValueEditor.Value = ((HatchBrush)Brush).ForegroundColor;
                BackColorGenericValueEditor.Value = ((HatchBrush)Brush).BackgroundColor;
                HatchStyleGenericValueEditor.Value = ((HatchBrush)Brush).HatchStyle;
            }
            else
            {
                HatchFillCheckBox.Checked = false;
                ColorGenericValueEditor.Value = ((SolidBrush)Brush).Color;
            }
            // Setting Checked to the value it already holds raises no CheckedChanged, so the
            // control state is applied here explicitly.
            update_buttons_state();
        }

        /// <summary>
        /// Overiding of OnClosed method.
        /// On exit returns the brush object in the Brush field.
        /// </summary>
        /// <param name="e">A EventArgs that contains information about the event</param>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Brush is replaced only on OK from Save. Discard closes with Cancel and leaves the
            // Brush the dialog was given.
            if (DialogResult == DialogResult.OK)
            {
                if (HatchFillCheckBox.Checked)
                {
                    Brush = new HatchBrush((HatchStyle)HatchStyleGenericValueEditor.Value, (Color)ColorGenericValueEditor.Value, (Color)BackColorGenericValueEditor.Value);
                }
                else
                {
                    Brush = new SolidBrush((Color)ColorGenericValueEditor.Value);
                }
            }
        }

        /// <summary>
        /// Event handler for click on Save button - close dialog and sets dialog result to OK (Save)
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">A EventArgs that contains information about the event</param>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Event handler for chande the HatchFill checkbox - Updates buttons state
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">A EventArgs that contains information about the event</param>
        private void HatchFillCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            update_buttons_state();
        }

        /// <summary>
        /// Enable and disable buttons
        /// </summary>
        private void update_buttons_state()
        {
            // Back color and hatch style apply only to hatched fills. Null values get defaults so
            // that OnClosed has a hatch style and back color to cast, and values already chosen
            // are kept when the box is toggled.
            BackColorLabel.Enabled = BackColorGenericValueEditor.Enabled = HatchStyleLabel.Enabled = HatchStyleGenericValueEditor.Enabled = HatchFillCheckBox.Checked;
            if (HatchFillCheckBox.Checked)
            {
                if (HatchStyleGenericValueEditor.Value == null)
                {
                    HatchStyleGenericValueEditor.Value = HatchStyle.BackwardDiagonal;
                }
                if (BackColorGenericValueEditor.Value == null)
                {
                    BackColorGenericValueEditor.Value = Color.Yellow;
                }
            }
        }
    }
}
