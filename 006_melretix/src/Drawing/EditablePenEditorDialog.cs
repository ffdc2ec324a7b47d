/*
 * A small fixed dialog that edits a pen's color, width and dash style. The caller sets the public
 * Pen field before showing it, and OnLoad copies that pen into the controls, using yellow if none
 * was given. Save sets DialogResult to OK; on close, only that result makes OnClosed replace Pen
 * with a new pen built from the controls. Discard carries DialogResult.Cancel, so Pen keeps
 * whatever it held.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Web.UI;
using System.Windows.Forms;

namespace melretix.Drawing
{
	public class EditablePenEditorDialog : Form
	{

        #region DashStyle
        /// <summary>
        /// Has the same numeric values as System.Drawing.Drawing2D.DashStyle, so values cast
        /// through int in both directions. It has no Custom member, so the dash style editor offers
        /// only these five.
        /// </summary>
        public enum DashStyle 
        {
            Solid = (int)System.Drawing.Drawing2D.DashStyle.Solid,
            Dash = (int)System.Drawing.Drawing2D.DashStyle.Dash,
            Dot = (int)System.Drawing.Drawing2D.DashStyle.Dot,
            DashDot = (int)System.Drawing.Drawing2D.DashStyle.DashDot,
            DashDotDot = (int)System.Drawing.Drawing2D.DashStyle.DashDotDot
        }
        #endregion

        #region Windows Forms Designer Controls
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private melretix.Windows.Forms.GenericValueEditor ColorGenericValueEditor;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown LineWidthNumericUpDown;
        private melretix.Windows.Forms.GenericValueEditor DashStyleGenericValueEditor;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button SaveButton;
		private System.Windows.Forms.Button DiscardButton;
        #endregion

        #region Dispose
        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only when called from Dispose(), not from the
			// finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            StringConverter penConverterAsEditable = new StringConverter();
            StringConverter colorConverterAsEditable = new StringConverter();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.SaveButton = new System.Windows.Forms.Button();
            this.DiscardButton = new System.Windows.Forms.Button();
            this.LineWidthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.DashStyleGenericValueEditor = new melretix.Windows.Forms.GenericValueEditor();
            this.ColorGenericValueEditor = new melretix.Windows.Forms.GenericValueEditor();
            ((System.ComponentModel.ISupportInitialize)(this.LineWidthNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Line Color:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(181, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Line Width:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(300, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Dash Style:";
            // 
            // SaveButton
            // 
            this.SaveButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.SaveButton.Location = new System.Drawing.Point(315, 38);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(75, 23);
            this.SaveButton.TabIndex = 6;
            this.SaveButton.Text = "Save";
            this.SaveButton.UseVisualStyleBackColor = true;
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // DiscardButton
            // 
            this.DiscardButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.DiscardButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.DiscardButton.Location = new System.Drawing.Point(396, 38);
            this.DiscardButton.Name = "DiscardButton";
            this.DiscardButton.Size = new System.Drawing.Size(75, 23);
            this.DiscardButton.TabIndex = 7;
            this.DiscardButton.Text = "Discard";
            this.DiscardButton.UseVisualStyleBackColor = true;
            // 
            // LineWidthNumericUpDown
            // 
            this.LineWidthNumericUpDown.Location = new System.Drawing.Point(248, 12);
            this.LineWidthNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.LineWidthNumericUpDown.Name = "LineWidthNumericUpDown";
            this.LineWidthNumericUpDown.Size = new System.Drawing.Size(46, 20);
            this.LineWidthNumericUpDown.TabIndex = 3;
            this.LineWidthNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // DashStyleGenericValueEditor
            // 
            this.DashStyleGenericValueEditor.Converter = penConverterAsEditable;
            this.DashStyleGenericValueEditor.Location = new System.Drawing.Point(371, 12);
            this.DashStyleGenericValueEditor.Name = "DashStyleGenericValueEditor";
            this.DashStyleGenericValueEditor.Size = new System.Drawing.Size(100, 20);
            this.DashStyleGenericValueEditor.TabIndex = 5;
            // 
            // ColorGenericValueEditor
            // 
            this.ColorGenericValueEditor.Converter = colorConverterAsEditable;
            this.ColorGenericValueEditor.Location = new System.Drawing.Point(75, 12);
            this.ColorGenericValueEditor.Name = "ColorGenericValueEditor";
            this.ColorGenericValueEditor.Size = new System.Drawing.Size(100, 20);
            this.ColorGenericValueEditor.TabIndex = 1;
            // 
            // EditablePenEditorDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(483, 69);
            this.ControlBox = false;
            this.Controls.Add(this.LineWidthNumericUpDown);
            this.Controls.Add(this.DiscardButton);
            this.Controls.Add(this.SaveButton);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.DashStyleGenericValueEditor);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ColorGenericValueEditor);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "EditablePenEditorDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Line Style";
            ((System.ComponentModel.ISupportInitialize)(this.LineWidthNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion

        #region constructor
        public EditablePenEditorDialog()
		{
			// The controls exist only after this call, so OnLoad can fill them.
			InitializeComponent();
        }
        #endregion

        #region OnLoad
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Lets the dialog open without a caller-supplied pen.
            if (Pen == null)
                Pen = Pens.Yellow;

            ColorGenericValueEditor.EditedType = typeof(Color);
            ColorGenericValueEditor.Value = Pen.Color;
            // The width is cut to an integer, so 2.7 shows as 2. NumericUpDown rejects values
            // outside its range, whose Minimum is 1 here and whose Maximum is the default 100.
            LineWidthNumericUpDown.Value = (int)Pen.Width;
            DashStyleGenericValueEditor.EditedType = typeof(DashStyle);
            // Casts to the local enum so the editor lists only these names.
            DashStyleGenericValueEditor.Value = (DashStyle)Pen.DashStyle;
        }
        #endregion

        #region OnClosed
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Only a saved dialog builds a new pen from the edited values
            if ( DialogResult == DialogResult.OK )
            {
                // Only the width, color and dash style from the controls carry over; any other
                // setting of the old pen is lost.
                Pen =  new Pen((Color)ColorGenericValueEditor.Value, (float)LineWidthNumericUpDown.Value);
                // Goes through int to map the local enum back to the Drawing2D value with the same
                // number.
                Pen.DashStyle = (System.Drawing.Drawing2D.DashStyle)(int)DashStyleGenericValueEditor.Value;
            }

        }
        #endregion

        #region SaveButton_Click
        private void SaveButton_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, which then runs OnClosed.
            DialogResult = DialogResult.OK;
        }
        #endregion


        /// <summary>
        /// Serves as both the input and the result of the dialog.
        /// </summary>
        public Pen Pen;

    }
}
