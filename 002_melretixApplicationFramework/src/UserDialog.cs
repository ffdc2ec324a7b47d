/*
 * Base form for dialogs: its constructor sets a fixed dialog border, removes the maximize and
 * minimize boxes and centres the form on its parent. The four redeclared properties pass straight
 * through to the base Form. They add DefaultValue attributes that match those constructor
 * settings.
 */
namespace melretix.Application.Framework
{
    using System.ComponentModel;
    using System.Windows.Forms;

    public class UserDialog : UserForm
    {
        public UserDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// The attribute matches the value set in InitializeComponent, so the designer does not
        /// write this property into derived forms' generated code unless it is changed.
        /// </summary>
        [DefaultValue(FormBorderStyle.FixedDialog)]
        new public FormBorderStyle FormBorderStyle
        {
            get
            {
                return base.FormBorderStyle;
            }
            set
            {
                base.FormBorderStyle = value;
            }
        }

        [DefaultValue(false)]
        new public bool MaximizeBox
        {
            get
            {
                return base.MaximizeBox;
            }
            set
            {
                base.MaximizeBox = value;

            }
        }

        [DefaultValue(false)]
        new public bool MinimizeBox
        {
            get
            {
                return base.MinimizeBox;
            }
            set
            {
                base.MinimizeBox = value;
            }
        }

        [DefaultValue(FormStartPosition.CenterParent)]
        new public FormStartPosition StartPosition
        {
            get
            {
                return base.StartPosition;
            }
            set
            {
                base.StartPosition = value;
            }
        }
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserDialog";
            this.StartPosition = FormStartPosition.CenterParent;
        }

        #endregion
    }
}
