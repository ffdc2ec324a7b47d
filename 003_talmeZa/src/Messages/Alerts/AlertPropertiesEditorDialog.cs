/*
 * Edits an AlertProperties object in a modal dialog. Most check boxes and radio buttons are
 * data-bound to its boolean properties when the form loads, while the notification time and the
 * sound file name are copied by hand. Enabling follows a master switch and then the visual and
 * sound switches, applied by tab-index ranges, so the TabIndex values set in InitializeComponent
 * decide which controls each switch governs. Save sets DialogResult to OK, and the sound file name
 * is written back only on that result.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Media;

#endregion

namespace talmeZa.Messages.Alerts
{
    public class AlertPropertiesEditorDialog : Form
    {
        #region Data Members

        private System.ComponentModel.IContainer components;
        private Button SaveButton;
        private Button DiscardButton;
        private CheckBox EnableAlertsCheckBox;
        private Label TriggerAlertsLabel;
        private RadioButton TriggerOnBarCloseRadioButton;
        private RadioButton TriggerOnEveryTickRadioButton;
        private CheckBox VisualAlertCheckBox;
        private Label label1;
        private ComboBox VisualAlertNotificationLengthComboBox;
        private CheckBox SoundAlertCheckBox;
        private RadioButton SpeakerBeepRadioButton;
        private RadioButton SoundFileRadioButton;
        private TextBox SoundFileNameTextBox;
        private Button SoundFileBrowseButton;
        private Button SoundFileTestButton;
        private RadioButton SoundFilePlayOnceRadioButton;
        private RadioButton SoundFileRepeatRadioButton;
        /// <summary>
        /// The panels keep each pair of radio buttons a separate group, and set_enabled_state
        /// reaches the buttons inside them only one level deep.
        /// </summary>
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;

        /// <summary>
        /// The button allows user to save his current settings as default settings
        /// </summary>
        private Button SaveSettingsAsDefaultButton;

        #endregion

        #region Public Functions

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #endregion

        #region Private Functions

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SaveButton = new Button();
            DiscardButton = new Button();
            EnableAlertsCheckBox = new CheckBox();
            TriggerAlertsLabel = new Label();
            TriggerOnBarCloseRadioButton = new RadioButton();
            TriggerOnEveryTickRadioButton = new RadioButton();
            VisualAlertCheckBox = new CheckBox();
            label1 = new Label();
            VisualAlertNotificationLengthComboBox = new ComboBox();
            SoundAlertCheckBox = new CheckBox();
            SpeakerBeepRadioButton = new RadioButton();
            SoundFileRadioButton = new RadioButton();
            SoundFileNameTextBox = new TextBox();
            SoundFileBrowseButton = new Button();
            SoundFileTestButton = new Button();
            SoundFilePlayOnceRadioButton = new RadioButton();
            SoundFileRepeatRadioButton = new RadioButton();
            panel1 = new Panel();
            panel2 = new Panel();
            panel3 = new Panel();
            SaveSettingsAsDefaultButton = new Button();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            panel3.SuspendLayout();
            SuspendLayout();
            // 
            // SaveButton
            // 
            SaveButton.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
            SaveButton.FlatStyle = FlatStyle.System;
            SaveButton.Location = new System.Drawing.Point(233, 348);
            SaveButton.Name = "SaveButton";
            SaveButton.Size = new System.Drawing.Size(75, 23);
            SaveButton.TabIndex = 103;
            SaveButton.Text = "Save";
            SaveButton.UseVisualStyleBackColor = true;
            SaveButton.Click += new EventHandler(SaveButton_Click);
            // 
            // DiscardButton
            // 
            DiscardButton.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
            DiscardButton.DialogResult = DialogResult.Cancel;
            DiscardButton.FlatStyle = FlatStyle.System;
            DiscardButton.Location = new System.Drawing.Point(314, 348);
            DiscardButton.Name = "DiscardButton";
            DiscardButton.Size = new System.Drawing.Size(75, 23);
            DiscardButton.TabIndex = 104;
            DiscardButton.Text = "Discard";
            DiscardButton.UseVisualStyleBackColor = true;
            // 
            // EnableAlertsCheckBox
            // 
            EnableAlertsCheckBox.AutoSize = true;
            EnableAlertsCheckBox.Location = new System.Drawing.Point(13, 13);
            EnableAlertsCheckBox.Name = "EnableAlertsCheckBox";
            EnableAlertsCheckBox.Size = new System.Drawing.Size(88, 17);
            EnableAlertsCheckBox.TabIndex = 0;
            EnableAlertsCheckBox.Text = "Enable Alerts";
            EnableAlertsCheckBox.UseVisualStyleBackColor = true;
            EnableAlertsCheckBox.CheckedChanged += new EventHandler(EnableAlertsCheckBox_CheckedChanged);
            // 
            // TriggerAlertsLabel
            // 
            TriggerAlertsLabel.BackColor = System.Drawing.SystemColors.Info;
            TriggerAlertsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            TriggerAlertsLabel.ForeColor = System.Drawing.SystemColors.InfoText;
            TriggerAlertsLabel.Location = new System.Drawing.Point(1, 41);
            TriggerAlertsLabel.Name = "TriggerAlertsLabel";
            TriggerAlertsLabel.Size = new System.Drawing.Size(399, 19);
            TriggerAlertsLabel.TabIndex = 1;
            TriggerAlertsLabel.Text = "Trigger Alerts";
            TriggerAlertsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TriggerOnBarCloseRadioButton
            // 
            TriggerOnBarCloseRadioButton.AutoSize = true;
            TriggerOnBarCloseRadioButton.Location = new System.Drawing.Point(12, 12);
            TriggerOnBarCloseRadioButton.Name = "TriggerOnBarCloseRadioButton";
            TriggerOnBarCloseRadioButton.Size = new System.Drawing.Size(87, 17);
            TriggerOnBarCloseRadioButton.TabIndex = 0;
            TriggerOnBarCloseRadioButton.TabStop = true;
            TriggerOnBarCloseRadioButton.Text = "On Bar Close";
            TriggerOnBarCloseRadioButton.UseVisualStyleBackColor = true;
            // 
            // TriggerOnEveryTickRadioButton
            // 
            TriggerOnEveryTickRadioButton.AutoSize = true;
            TriggerOnEveryTickRadioButton.Location = new System.Drawing.Point(12, 35);
            TriggerOnEveryTickRadioButton.Name = "TriggerOnEveryTickRadioButton";
            TriggerOnEveryTickRadioButton.Size = new System.Drawing.Size(138, 17);
            TriggerOnEveryTickRadioButton.TabIndex = 1;
            TriggerOnEveryTickRadioButton.TabStop = true;
            TriggerOnEveryTickRadioButton.Text = "On Every Tick (Intrabar)";
            TriggerOnEveryTickRadioButton.UseVisualStyleBackColor = true;
            // 
            // VisualAlertCheckBox
            // 
            VisualAlertCheckBox.AutoSize = true;
            VisualAlertCheckBox.BackColor = System.Drawing.SystemColors.Info;
            VisualAlertCheckBox.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            VisualAlertCheckBox.Location = new System.Drawing.Point(0, 127);
            VisualAlertCheckBox.Name = "VisualAlertCheckBox";
            VisualAlertCheckBox.Padding = new Padding(3, 2, 320, 0);
            VisualAlertCheckBox.Size = new System.Drawing.Size(401, 19);
            VisualAlertCheckBox.TabIndex = 3;
            VisualAlertCheckBox.Text = "Visual Alert";
            VisualAlertCheckBox.UseVisualStyleBackColor = false;
            VisualAlertCheckBox.CheckedChanged += new EventHandler(VisualAlertCheckBox_CheckedChanged);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(9, 159);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(145, 13);
            label1.TabIndex = 4;
            label1.Text = "Show notification window for:";
            // 
            // VisualAlertNotificationLengthComboBox
            // 
            VisualAlertNotificationLengthComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            VisualAlertNotificationLengthComboBox.FormattingEnabled = true;
            VisualAlertNotificationLengthComboBox.Location = new System.Drawing.Point(160, 156);
            VisualAlertNotificationLengthComboBox.Name = "VisualAlertNotificationLengthComboBox";
            VisualAlertNotificationLengthComboBox.Size = new System.Drawing.Size(148, 21);
            VisualAlertNotificationLengthComboBox.TabIndex = 5;
            // 
            // SoundAlertCheckBox
            // 
            SoundAlertCheckBox.AutoSize = true;
            SoundAlertCheckBox.BackColor = System.Drawing.SystemColors.Info;
            SoundAlertCheckBox.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            SoundAlertCheckBox.Location = new System.Drawing.Point(0, 202);
            SoundAlertCheckBox.Name = "SoundAlertCheckBox";
            SoundAlertCheckBox.Padding = new Padding(3, 2, 320, 0);
            SoundAlertCheckBox.Size = new System.Drawing.Size(404, 19);
            SoundAlertCheckBox.TabIndex = 6;
            SoundAlertCheckBox.Text = "Sound Alert";
            SoundAlertCheckBox.UseVisualStyleBackColor = false;
            SoundAlertCheckBox.CheckedChanged += new EventHandler(SoundAlertCheckBox_CheckedChanged);
            // 
            // SpeakerBeepRadioButton
            // 
            SpeakerBeepRadioButton.AutoSize = true;
            SpeakerBeepRadioButton.Location = new System.Drawing.Point(11, 7);
            SpeakerBeepRadioButton.Name = "SpeakerBeepRadioButton";
            SpeakerBeepRadioButton.Size = new System.Drawing.Size(141, 17);
            SpeakerBeepRadioButton.TabIndex = 0;
            SpeakerBeepRadioButton.TabStop = true;
            SpeakerBeepRadioButton.Text = "Computer Speaker Beep";
            SpeakerBeepRadioButton.UseVisualStyleBackColor = true;
            // 
            // SoundFileRadioButton
            // 
            SoundFileRadioButton.AutoSize = true;
            SoundFileRadioButton.Location = new System.Drawing.Point(11, 30);
            SoundFileRadioButton.Name = "SoundFileRadioButton";
            SoundFileRadioButton.Size = new System.Drawing.Size(78, 17);
            SoundFileRadioButton.TabIndex = 1;
            SoundFileRadioButton.TabStop = true;
            SoundFileRadioButton.Text = "Sound File:";
            SoundFileRadioButton.UseVisualStyleBackColor = true;
            SoundFileRadioButton.CheckedChanged += new EventHandler(SoundFileRadioButton_CheckedChanged);
            // 
            // SoundFileNameTextBox
            // 
            SoundFileNameTextBox.Location = new System.Drawing.Point(97, 252);
            SoundFileNameTextBox.Name = "SoundFileNameTextBox";
            SoundFileNameTextBox.Size = new System.Drawing.Size(211, 20);
            SoundFileNameTextBox.TabIndex = 8;
            // 
            // SoundFileBrowseButton
            // 
            SoundFileBrowseButton.FlatStyle = FlatStyle.System;
            SoundFileBrowseButton.Location = new System.Drawing.Point(314, 250);
            SoundFileBrowseButton.Name = "SoundFileBrowseButton";
            SoundFileBrowseButton.Size = new System.Drawing.Size(75, 23);
            SoundFileBrowseButton.TabIndex = 9;
            SoundFileBrowseButton.Text = "Browse";
            SoundFileBrowseButton.UseVisualStyleBackColor = true;
            SoundFileBrowseButton.Click += new EventHandler(SoundFileBrowseButton_Click);
            // 
            // SoundFileTestButton
            // 
            SoundFileTestButton.FlatStyle = FlatStyle.System;
            SoundFileTestButton.Location = new System.Drawing.Point(314, 279);
            SoundFileTestButton.Name = "SoundFileTestButton";
            SoundFileTestButton.Size = new System.Drawing.Size(75, 23);
            SoundFileTestButton.TabIndex = 11;
            SoundFileTestButton.Text = "Test";
            SoundFileTestButton.UseVisualStyleBackColor = true;
            SoundFileTestButton.Click += new EventHandler(SoundFileTestButton_Click);
            // 
            // SoundFilePlayOnceRadioButton
            // 
            SoundFilePlayOnceRadioButton.AutoSize = true;
            SoundFilePlayOnceRadioButton.Location = new System.Drawing.Point(3, 3);
            SoundFilePlayOnceRadioButton.Name = "SoundFilePlayOnceRadioButton";
            SoundFilePlayOnceRadioButton.Size = new System.Drawing.Size(72, 17);
            SoundFilePlayOnceRadioButton.TabIndex = 0;
            SoundFilePlayOnceRadioButton.TabStop = true;
            SoundFilePlayOnceRadioButton.Text = "Play once";
            SoundFilePlayOnceRadioButton.UseVisualStyleBackColor = true;
            // 
            // SoundFileRepeatRadioButton
            // 
            SoundFileRepeatRadioButton.AutoSize = true;
            SoundFileRepeatRadioButton.Location = new System.Drawing.Point(81, 3);
            SoundFileRepeatRadioButton.Name = "SoundFileRepeatRadioButton";
            SoundFileRepeatRadioButton.Size = new System.Drawing.Size(60, 17);
            SoundFileRepeatRadioButton.TabIndex = 1;
            SoundFileRepeatRadioButton.TabStop = true;
            SoundFileRepeatRadioButton.Text = "Repeat";
            SoundFileRepeatRadioButton.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            panel1.Controls.Add(TriggerOnBarCloseRadioButton);
            panel1.Controls.Add(TriggerOnEveryTickRadioButton);
            panel1.Location = new System.Drawing.Point(0, 60);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(400, 61);
            panel1.TabIndex = 2;
            // 
            // panel2
            // 
            panel2.Controls.Add(SoundFilePlayOnceRadioButton);
            panel2.Controls.Add(SoundFileRepeatRadioButton);
            panel2.Location = new System.Drawing.Point(97, 279);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(211, 41);
            panel2.TabIndex = 10;
            // 
            // panel3
            // 
            panel3.Controls.Add(SpeakerBeepRadioButton);
            panel3.Controls.Add(SoundFileRadioButton);
            panel3.Location = new System.Drawing.Point(1, 222);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(200, 100);
            panel3.TabIndex = 7;
            // 
            // SaveSettingsAsDefaultButton
            // 
            SaveSettingsAsDefaultButton.FlatStyle = FlatStyle.System;
            SaveSettingsAsDefaultButton.Location = new System.Drawing.Point(12, 348);
            SaveSettingsAsDefaultButton.Name = "SaveSettingsAsDefaultButton";
            SaveSettingsAsDefaultButton.Size = new System.Drawing.Size(142, 23);
            SaveSettingsAsDefaultButton.TabIndex = 102;
            SaveSettingsAsDefaultButton.Text = "Save settings as default";
            SaveSettingsAsDefaultButton.UseVisualStyleBackColor = true;
            SaveSettingsAsDefaultButton.Click += new EventHandler(SaveSettingsAsDefaultButton_Click);
            // 
            // AlertPropertiesEditorDialog
            // 
            AcceptButton = SaveButton;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = DiscardButton;
            ClientSize = new System.Drawing.Size(401, 383);
            ControlBox = false;
            Controls.Add(SaveSettingsAsDefaultButton);
            Controls.Add(panel2);
            Controls.Add(panel1);
            Controls.Add(SoundFileNameTextBox);
            Controls.Add(VisualAlertNotificationLengthComboBox);
            Controls.Add(label1);
            Controls.Add(SoundAlertCheckBox);
            Controls.Add(VisualAlertCheckBox);
            Controls.Add(TriggerAlertsLabel);
            Controls.Add(EnableAlertsCheckBox);
            Controls.Add(DiscardButton);
            Controls.Add(SoundFileTestButton);
            Controls.Add(SoundFileBrowseButton);
            Controls.Add(SaveButton);
            Controls.Add(panel3);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "AlertPropertiesEditorDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Alerts";
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// The items must be added after InitializeComponent has created the combo box. Their order
        /// matters because OnLoad falls back to the last item.
        /// </summary>
        public AlertPropertiesEditorDialog()
        {
            InitializeComponent();
            this.VisualAlertNotificationLengthComboBox.Items.Add(new NotificationLengthComboBoxItem(1, "1 second"));
            this.VisualAlertNotificationLengthComboBox.Items.Add(new NotificationLengthComboBoxItem(2, "2 seconds"));
            this.VisualAlertNotificationLengthComboBox.Items.Add(new NotificationLengthComboBoxItem(3, "3 seconds"));
            this.VisualAlertNotificationLengthComboBox.Items.Add(new NotificationLengthComboBoxItem(5, "5 seconds"));
            this.VisualAlertNotificationLengthComboBox.Items.Add(new NotificationLengthComboBoxItem(10, "10 seconds"));
            this.VisualAlertNotificationLengthComboBox.Items.Add(new NotificationLengthComboBoxItem(15, "15 seconds"));
            this.VisualAlertNotificationLengthComboBox.Items.Add(new NotificationLengthComboBoxItem(30, "30 seconds"));
            this.VisualAlertNotificationLengthComboBox.Items.Add(new NotificationLengthComboBoxItem(60, "1 minute"));
            this.VisualAlertNotificationLengthComboBox.Items.Add(new NotificationLengthComboBoxItem(120, "2 minutes"));
            this.VisualAlertNotificationLengthComboBox.Items.Add(new NotificationLengthComboBoxItem(300, "5 minutes"));
            this.VisualAlertNotificationLengthComboBox.Items.Add(new NotificationLengthComboBoxItem(600, "10 minutes"));
            this.VisualAlertNotificationLengthComboBox.Items.Add(new NotificationLengthComboBoxItem(900, "15 minutes"));
            // -1 is the unlimited choice, and it stays last because OnLoad preselects the last
            // item.
            this.VisualAlertNotificationLengthComboBox.Items.Add(new NotificationLengthComboBoxItem(-1, "Unlimited time"));
        }

        #endregion

        #region Overrided Functions

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // DataBindings.Add throws when a property is already bound, so bindings across the
            // whole control tree are removed before they are recreated against the current
            // AlertProperties.
            clear_data_bindings();
            create_data_bindings();
            // Runs after the bindings exist, so the enable states reflect the bound check box
            // values.
            update_buttons_state();
            // Unlimited time is preselected, and the loop replaces it with the item whose Time
            // equals NotificationShowTime. For example, a stored 10 selects "10 seconds", while a
            // stored 45 has no item and leaves Unlimited time selected.
            this.VisualAlertNotificationLengthComboBox.SelectedIndex = this.VisualAlertNotificationLengthComboBox.Items.Count - 1;
            for (int i = 0; i < this.VisualAlertNotificationLengthComboBox.Items.Count; i++)
            {
                if (((NotificationLengthComboBoxItem)this.VisualAlertNotificationLengthComboBox.Items[i]).Time == AlertProperties.NotificationShowTime)
                {
                    this.VisualAlertNotificationLengthComboBox.SelectedIndex = i;
                    break;
                }
            }

            SoundFileNameTextBox.Text = this.AlertProperties.SoundFile;

            update_trigger_alerts_state();
        }

        /// <summary>
        /// Enables the trigger label and the trigger panel only when alerts are enabled and
        /// AlertProperties.AskForIntrabar is true. These controls have tab indexes 1 and 2,
        /// strictly between the Enable Alerts box (0) and the Visual Alert box (3).
        /// </summary>
        private void update_trigger_alerts_state()
        {
            //--- all elements disabled when AlertProperties do not ask for intrabar alert
            int index_start = this.EnableAlertsCheckBox.TabIndex;
            int index_end = this.VisualAlertCheckBox.TabIndex;
            this.set_enabled_state(this.EnableAlertsCheckBox.Checked && AlertProperties.AskForIntrabar, index_start, index_end);
        }

        private void clear_data_bindings()
        {
            clear_data_bindings(this);
        }

        /// <summary>
        /// Clears this control's bindings, then each child's, and recurses into any child that has
        /// children of its own.
        /// </summary>
        private void clear_data_bindings(Control control)
        {
            control.DataBindings.Clear();
            for (int i = 0; i < control.Controls.Count; i++)
            {
                control.Controls[i].DataBindings.Clear();
                if (control.Controls[i].Controls.Count > 0)
                {
                    this.clear_data_bindings(control.Controls[i]);
                }
            }
        }

        /// <summary>
        /// Each binding ties a control's Checked property to the named AlertProperties property.
        /// Radio buttons in the same group are bound to separate properties, one per button.
        /// </summary>
        private void create_data_bindings()
        {
            EnableAlertsCheckBox.DataBindings.Add("Checked", this.AlertProperties, "EnableAlerts");
            TriggerOnEveryTickRadioButton.DataBindings.Add("Checked", this.AlertProperties, "TriggerAlertsOnEveryTick");
            TriggerOnBarCloseRadioButton.DataBindings.Add("Checked", this.AlertProperties, "TriggerAlertsOnBarClose");
            VisualAlertCheckBox.DataBindings.Add("Checked", this.AlertProperties, "EnableVisualAlert");
            SoundAlertCheckBox.DataBindings.Add("Checked", this.AlertProperties, "EnableSoundAlert");
            SpeakerBeepRadioButton.DataBindings.Add("Checked", this.AlertProperties, "UseSpeakerBeep");
            SoundFileRadioButton.DataBindings.Add("Checked", this.AlertProperties, "UseSoundFile");
            SoundFileRepeatRadioButton.DataBindings.Add("Checked", this.AlertProperties, "RepeatSoundFile");
            SoundFilePlayOnceRadioButton.DataBindings.Add("Checked", this.AlertProperties, "PlaySoundFileOnce");
        }

        /// <summary>
        /// The text box is not data-bound, so the trimmed file name is stored here. Any result
        /// other than OK leaves SoundFile unchanged.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (this.DialogResult == DialogResult.OK)
            {
                this.AlertProperties.SoundFile = this.SoundFileNameTextBox.Text.Trim();
            }
        }

        #endregion

        #region Data Members

        /// <summary>
        /// Must be assigned before the form loads, because OnLoad, the state updates and the save
        /// handlers all dereference it.
        /// </summary>
        public AlertProperties AlertProperties;

        #endregion

        #region Event Handlers

        /// <summary>
        /// The combo box is not bound, so its time is written before DialogResult is set. Setting
        /// DialogResult on a modally shown form closes it.
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            this.save_visual_notification_time();
            this.DialogResult = DialogResult.OK;
        }

        private void save_visual_notification_time()
        {
            // OnLoad always sets a selection and the list is drop-down only, so SelectedIndex is a
            // valid index once the form has loaded.
            AlertProperties.NotificationShowTime = ((NotificationLengthComboBoxItem)this.VisualAlertNotificationLengthComboBox.Items[this.VisualAlertNotificationLengthComboBox.SelectedIndex]).Time;
        }

        /// <summary>
        /// Recomputes every enable state from the current check boxes. It shows the
        /// default-settings button only when AlertProperties allows it.
        /// </summary>
        private void update_buttons_state()
        {
            update_trigger_alerts_state();
            update_visual_alerts_state();
            update_sound_alerts_state();
            SaveSettingsAsDefaultButton.Visible = AlertProperties.SaveSettingsAsDefaultEnabled;
        }

        private void update_sound_alerts_state()
        {
            // The sound controls need the master switch, the Visual Alert box and the Sound Alert
            // box all checked. The Sound Alert box itself is enabled only when the first two are
            // checked.
            bool master_state = this.EnableAlertsCheckBox.Checked;
            bool alert_state = this.VisualAlertCheckBox.Checked && master_state;
            bool enabled_state = this.SoundAlertCheckBox.Checked && alert_state;
            this.SoundAlertCheckBox.Enabled = master_state && alert_state;
            // Covers tab indexes 7 to 11: the sound panel, the file text box, Browse, the
            // play-mode panel and Test. These lie strictly between Sound Alert (6) and the
            // default-settings button (102).
            set_enabled_state(enabled_state, this.SoundAlertCheckBox.TabIndex, this.SaveSettingsAsDefaultButton.TabIndex);

            // Must follow set_enabled_state, which set the text box and Browse along with the
            // rest. These two stay enabled only while Sound File is the chosen source.
            SoundFileBrowseButton.Enabled = SoundFileNameTextBox.Enabled = SoundFileRadioButton.Checked && enabled_state;
        }

        private void update_visual_alerts_state()
        {
            bool master_state = this.EnableAlertsCheckBox.Checked;
            this.VisualAlertCheckBox.Enabled = master_state;
            // Covers tab indexes 4 and 5, the notification label and the time combo box, which lie
            // between Visual Alert (3) and Sound Alert (6).
            bool enabled_state = this.VisualAlertCheckBox.Checked && master_state;
            this.set_enabled_state(enabled_state, this.VisualAlertCheckBox.TabIndex, this.SoundAlertCheckBox.TabIndex);
        }

        /// <summary>
        /// Both bounds are exclusive, and only the form's direct controls and their immediate
        /// children are reached. A control whose TabIndex moves outside a range stops following its
        /// switch.
        /// </summary>
        private void set_enabled_state(bool enabledState, int start_tab_index, int end_tab_index)
        {
            for (int i = 0; i < this.Controls.Count; i++)
            {
                if (this.Controls[i].TabIndex > start_tab_index && this.Controls[i].TabIndex < end_tab_index)
                {
                    this.Controls[i].Enabled = enabledState;
                    for (int j = 0; j < this.Controls[i].Controls.Count; j++)
                    {
                        this.Controls[i].Controls[j].Enabled = enabledState;
                    }
                }
            }
        }

        private void EnableAlertsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            update_buttons_state();
        }

        private void VisualAlertCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.update_visual_alerts_state();
            this.update_sound_alerts_state();
            this.update_buttons_state();
        }

        private void SoundAlertCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.update_sound_alerts_state();
        }

        private void SoundFileBrowseButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();

            //--- try to set default media directory
            string initial_directory = Environment.GetFolderPath(Environment.SpecialFolder.System);
            // For example, a system folder of C:\Windows\System32 becomes C:\Windows\Media\. If no
            // system32 segment is found, \Media\ is appended to the full path.
            int sys32_index = initial_directory.IndexOf(@"\system32", StringComparison.InvariantCultureIgnoreCase);
            if (sys32_index >= 0)
            {
                initial_directory = initial_directory.Substring(0, sys32_index);
            }
            initial_directory += @"\Media\";

            ofd.Filter = "Sound files (*.wav)|*.wav";
            ofd.RestoreDirectory = true;
            // When the media folder does not exist, the dialog keeps its own starting folder.
            if (System.IO.Directory.Exists(initial_directory))
            {
                ofd.InitialDirectory = initial_directory;
            }
            ofd.AddExtension = true;
            // CheckFileExists keeps the dialog from returning a name that does not exist.
            ofd.CheckFileExists = true;
            ofd.DefaultExt = "wav";

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // Only the text box changes here; AlertProperties.SoundFile is updated when the
                // dialog closes with OK.
                SoundFileNameTextBox.Text = ofd.FileName;
            }
        }

        private void SoundFileTestButton_Click(object sender, EventArgs e)
        {
            // The beep option needs no file, so the method returns before the file path is used.
            if (SpeakerBeepRadioButton.Checked)
            {
                Console.Beep();
                return;
            }
            try
            {
                SoundPlayer m_SoundPlayer = new SoundPlayer(SoundFileNameTextBox.Text);
                m_SoundPlayer.Play();
            }
            catch (Exception ex)
            {
                // Any exception from creating or playing the player, such as for an empty or
                // missing path, is shown in a message box instead of propagating.
                MessageBox.Show("Can't play sound file: \n\n Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Choosing or leaving Sound File re-evaluates whether the file box and Browse are enabled.
        /// </summary>
        private void SoundFileRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.update_sound_alerts_state();
        }

        private void SaveSettingsAsDefaultButton_Click(object sender, EventArgs e)
        {
            // The combo box is not bound, so the current time choice is put on AlertProperties
            // before OnSaveSettingsAsDefault runs.
            save_visual_notification_time();
            AlertProperties.OnSaveSettingsAsDefault();
        }

        #endregion

        #region NotificationLengthComboBoxItem [private class]

        /// <summary>
        /// Pairs a time value with its label; ToString returns the label, which the combo box
        /// displays.
        /// </summary>
        private class NotificationLengthComboBoxItem
        {
            #region Data Members

            /// <summary>
            /// Matches the labels in seconds (60 is "1 minute"); -1 is the unlimited choice.
            /// </summary>
            public int Time;
            public string Name;

            #endregion

            #region Constructors

            public NotificationLengthComboBoxItem(int time, string name)
            {
                Time = time;
                Name = name;
            }

            #endregion

            #region Public Functions
            /// <summary>
            /// Name
            /// </summary>
            public override string ToString()
            {
                return Name;
            }

            #endregion
        }

        #endregion
    }
}
