namespace melretix.Drawing
{
    partial class EditableBrushEditorDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.StringConverter stringConverter1 = new System.ComponentModel.StringConverter();
            System.ComponentModel.StringConverter stringConverter2 = new System.ComponentModel.StringConverter();
            System.ComponentModel.StringConverter stringConverter3 = new System.ComponentModel.StringConverter();
            this.label1 = new System.Windows.Forms.Label();
            this.HatchStyleLabel = new System.Windows.Forms.Label();
            this.SaveButton = new System.Windows.Forms.Button();
            this.DiscardButton = new System.Windows.Forms.Button();
            this.HatchStyleGenericValueEditor = new melretix.Windows.Forms.GenericValueEditor();
            this.ColorGenericValueEditor = new melretix.Windows.Forms.GenericValueEditor();
            this.BackColorGenericValueEditor = new melretix.Windows.Forms.GenericValueEditor();
            this.BackColorLabel = new System.Windows.Forms.Label();
            this.HatchFillCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Fore Color:";
            // 
            // HatchStyleLabel
            // 
            this.HatchStyleLabel.AutoSize = true;
            this.HatchStyleLabel.Location = new System.Drawing.Point(426, 15);
            this.HatchStyleLabel.Name = "HatchStyleLabel";
            this.HatchStyleLabel.Size = new System.Drawing.Size(65, 13);
            this.HatchStyleLabel.TabIndex = 4;
            this.HatchStyleLabel.Text = "Hatch Style:";
            // 
            // SaveButton
            // 
            this.SaveButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.SaveButton.Location = new System.Drawing.Point(441, 38);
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
            this.DiscardButton.Location = new System.Drawing.Point(522, 38);
            this.DiscardButton.Name = "DiscardButton";
            this.DiscardButton.Size = new System.Drawing.Size(75, 23);
            this.DiscardButton.TabIndex = 7;
            this.DiscardButton.Text = "Discard";
            this.DiscardButton.UseVisualStyleBackColor = true;
            // 
            // HatchStyleGenericValueEditor
            // 
            this.HatchStyleGenericValueEditor.Converter = stringConverter1;
            this.HatchStyleGenericValueEditor.Location = new System.Drawing.Point(497, 12);
            this.HatchStyleGenericValueEditor.Name = "HatchStyleGenericValueEditor";
            this.HatchStyleGenericValueEditor.Size = new System.Drawing.Size(100, 20);
            this.HatchStyleGenericValueEditor.TabIndex = 5;
            // 
            // ColorGenericValueEditor
            // 
            this.ColorGenericValueEditor.Converter = stringConverter2;
            this.ColorGenericValueEditor.Location = new System.Drawing.Point(75, 12);
            this.ColorGenericValueEditor.Name = "ColorGenericValueEditor";
            this.ColorGenericValueEditor.Size = new System.Drawing.Size(100, 20);
            this.ColorGenericValueEditor.TabIndex = 1;
            // 
            // BackColorGenericValueEditor
            // 
            this.BackColorGenericValueEditor.Converter = stringConverter3;
            this.BackColorGenericValueEditor.Location = new System.Drawing.Point(320, 12);
            this.BackColorGenericValueEditor.Name = "BackColorGenericValueEditor";
            this.BackColorGenericValueEditor.Size = new System.Drawing.Size(100, 20);
            this.BackColorGenericValueEditor.TabIndex = 1;
            // 
            // BackColorLabel
            // 
            this.BackColorLabel.AutoSize = true;
            this.BackColorLabel.Location = new System.Drawing.Point(252, 15);
            this.BackColorLabel.Name = "BackColorLabel";
            this.BackColorLabel.Size = new System.Drawing.Size(62, 13);
            this.BackColorLabel.TabIndex = 0;
            this.BackColorLabel.Text = "Back Color:";
            // 
            // HatchFillCheckBox
            // 
            this.HatchFillCheckBox.AutoSize = true;
            this.HatchFillCheckBox.Location = new System.Drawing.Point(181, 14);
            this.HatchFillCheckBox.Name = "HatchFillCheckBox";
            this.HatchFillCheckBox.Size = new System.Drawing.Size(70, 17);
            this.HatchFillCheckBox.TabIndex = 8;
            this.HatchFillCheckBox.Text = "Hatch Fill";
            this.HatchFillCheckBox.UseVisualStyleBackColor = true;
            this.HatchFillCheckBox.CheckedChanged += new System.EventHandler(this.HatchFillCheckBox_CheckedChanged);
            // 
            // EditableBrushEditorDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(605, 69);
            this.ControlBox = false;
            this.Controls.Add(this.HatchFillCheckBox);
            this.Controls.Add(this.DiscardButton);
            this.Controls.Add(this.SaveButton);
            this.Controls.Add(this.HatchStyleLabel);
            this.Controls.Add(this.HatchStyleGenericValueEditor);
            this.Controls.Add(this.BackColorLabel);
            this.Controls.Add(this.BackColorGenericValueEditor);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ColorGenericValueEditor);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "EditableBrushEditorDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Fill Style";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private melretix.Windows.Forms.GenericValueEditor ColorGenericValueEditor;
        private System.Windows.Forms.Label label1;
        private melretix.Windows.Forms.GenericValueEditor HatchStyleGenericValueEditor;
        private System.Windows.Forms.Label HatchStyleLabel;
        private System.Windows.Forms.Button SaveButton;
        private System.Windows.Forms.Button DiscardButton;
        private melretix.Windows.Forms.GenericValueEditor BackColorGenericValueEditor;
        private System.Windows.Forms.Label BackColorLabel;
        private System.Windows.Forms.CheckBox HatchFillCheckBox;
    }
}
