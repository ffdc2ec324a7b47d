/*
 * Lets the user pick one entry from a list of menu items and then activates it. A caller fills the
 * list through SetWindowList and then shows the dialog. OK or a double-click on an entry closes
 * the dialog and performs a click on the selected DynamicMenuItem. Cancel only closes it.
 */
namespace melretix.Application.Framework
{
    using System.ComponentModel;
    using System.Collections;
    using System.Windows.Forms;

    public class MoreWindowsDialog : UserDialog
    {
        private System.Windows.Forms.Button           m_okButton;
        private System.Windows.Forms.Button           m_cancelButton;
        private System.Windows.Forms.ListBox          m_windowList;

        private System.ComponentModel.Container       m_components = null;

        public MoreWindowsDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Binds the list box directly to the collection. Each entry must be a DynamicMenuItem for
        /// the casts in the OK and double-click handlers, and its ShortText property supplies the
        /// text shown.
        /// </summary>
        public void SetWindowList(ICollection windows)
        {
            m_windowList.DataSource = windows;
            m_windowList.DisplayMember = "ShortText";
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (m_components != null)
                    m_components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            m_okButton = new System.Windows.Forms.Button();
            m_cancelButton = new System.Windows.Forms.Button();
            m_windowList = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // okButton
            // 
            m_okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            m_okButton.Location = new System.Drawing.Point(184, 188);
            m_okButton.Name = "okButton";
            m_okButton.TabIndex = 0;
            m_okButton.Text = "OK";
            m_okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            m_cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            m_cancelButton.Location = new System.Drawing.Point(272, 188);
            m_cancelButton.Name = "cancelButton";
            m_cancelButton.TabIndex = 1;
            m_cancelButton.Text = "Cancel";
            m_cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // windowList
            // 
            m_windowList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            m_windowList.IntegralHeight = false;
            m_windowList.Location = new System.Drawing.Point(4, 4);
            m_windowList.Name = "windowList";
            m_windowList.Size = new System.Drawing.Size(344, 176);
            m_windowList.TabIndex = 2;
            m_windowList.DoubleClick += new System.EventHandler(this.windowList_DoubleClick);
            // 
            // MoreWindowsDialog
            // 
            this.AcceptButton = (IButtonControl) m_okButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = (IButtonControl) m_cancelButton;
            this.ClientSize = new System.Drawing.Size(352, 218);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {m_windowList,
                                                                       m_cancelButton,
                                                                       m_okButton});
            this.Name = "MoreWindowsDialog";
            this.Text = "More Windows";
            this.ResumeLayout(false);
        }

        void okButton_Click(object sender, System.EventArgs e)
        {
            Close();

            // The dialog is closed before the item's click runs. If nothing is selected, no click
            // is performed.
            DynamicMenuItem selected = (DynamicMenuItem) m_windowList.SelectedItem;
            if (selected != null)
                selected.PerformClick();
        }

        void cancelButton_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        void windowList_DoubleClick(object sender, System.EventArgs e)
        {
            Close();

            DynamicMenuItem selected = (DynamicMenuItem) m_windowList.SelectedItem;
            if (selected != null)
                selected.PerformClick();
        }
        #endregion
    }
}
