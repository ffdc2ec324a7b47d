/*
 * Lets a property grid edit an EditableBrush in a modal dialog and draw a swatch of it. EditValue
 * reuses one dialog per editor and seeds it with the current brush. On OK it returns a new
 * EditableBrush that holds the dialog's brush; otherwise it returns the value it was given.
 * Keyboard focus is saved with the user32 GetFocus call before the dialog opens and restored with
 * SetFocus afterwards. The edit style is modal unless the property is read-only.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Runtime.InteropServices;

namespace melretix.Drawing
{
    [System.Security.Permissions.PermissionSetAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
    [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
    [System.Security.Permissions.PermissionSetAttribute(System.Security.Permissions.SecurityAction.InheritanceDemand, Name = "FullTrust")]
    public class EditableBrushEditor : UITypeEditor
    {
        /// <summary>
        /// Created on the first edit and kept, so later edits reuse the same dialog instance.
        /// </summary>
        private EditableBrushEditorDialog editDialog;
        /// <summary>
        /// Holds the result only during EditValue; it is cleared before returning, so the editor
        /// keeps no reference to the edited value.
        /// </summary>
        private object value;

        [DllImport("user32.dll",
        CharSet=CharSet.Auto, ExactSpelling=true)]
        private static extern IntPtr GetFocus();

        [DllImport("user32.dll",
        CharSet=CharSet.Auto, ExactSpelling=true)]
        private static extern IntPtr SetFocus(
        HandleRef hWnd);
        public override object EditValue(
            ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Save value in ivars
            this.value = value;
            // Only edit when a Windows Forms editor service is available.
            if (provider != null && provider.GetService(
                typeof(IWindowsFormsEditorService)) != null)
            {
                if (editDialog == null)
                {
                    editDialog = new EditableBrushEditorDialog();
                }
                // A value that is not an EditableBrush leaves the dialog showing whatever brush it
                // held from a previous edit.
                EditableBrush editableBrush = value as EditableBrush;
                if (editableBrush != null)
                {
                    editDialog.Brush = editableBrush.Brush;
                }
                // Remember the window that has the focus
                IntPtr hwndFocus = GetFocus();
                try
                {
                    if (editDialog.ShowDialog() == DialogResult.OK)
                    {
                        // A new instance is built rather than changing the one passed in, which
                        // stays as it was.
                        this.value = new EditableBrush();
                        ((EditableBrush)this.value).Brush = editDialog.Brush;
                    }
                }
                finally
                {
                    // Give the focus back to the window that had it
                    // before the dialog was shown.
                    if (hwndFocus != IntPtr.Zero)
                    {
                        // Running in finally restores focus even if the dialog throws; this is
                        // skipped when no window had focus.
                        SetFocus(new HandleRef(null, hwndFocus));
                    }
                }
            }
            // return new value if there is one
            value = this.value;
            this.value = null;
            return value;
        }

        // This method tells the Properties window whether your
        // editor supports a dropdown or modal window editor.
        public override UITypeEditorEditStyle GetEditStyle(
           ITypeDescriptorContext context)
        {
            if (context != null)
            {
                // Returning None tells the grid to show no edit button for a read-only property.
                if (context.PropertyDescriptor.IsReadOnly)
                {
                    return UITypeEditorEditStyle.None;
                }
            }

            return UITypeEditorEditStyle.Modal;
        }
        public override void PaintValue(PaintValueEventArgs e)
        {
            base.PaintValue(e);
            EditableBrush editableBrush = e.Value as EditableBrush;
            try
            {
                // Any failure while painting, such as a value that is not an EditableBrush, is
                // swallowed so the grid goes on drawing.
                e.Graphics.FillRectangle(editableBrush.Brush, 
                    e.Bounds.Left, e.Bounds.Top + 1, 
                    e.Bounds.Right - 1, e.Bounds.Bottom - 2);
            }
            catch { }
        }
        /// <summary>
        /// Always true, so the grid calls PaintValue to draw a swatch next to the value.
        /// </summary>
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
