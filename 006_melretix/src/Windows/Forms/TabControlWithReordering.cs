/*
 * Adds drag-to-reorder to a WinForms TabControl. A left press records the selected tab as the
 * dragged page, mouse moves change the cursor to show which way that page would go, and release
 * moves the page beside the tab under the pointer. The three mouse overrides share that single
 * field as the drag state, and each calls the base handler after its own work so normal tab
 * behaviour still runs. A companion designer is attached through the class attribute.
 */
namespace melretix.Windows.Forms
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    [Designer(typeof(TabControlWithReorderingDesigner)), DefaultEvent("SelectedIndexChanged"), DefaultProperty("TabPages")]
    public class TabControlWithReordering : TabControl
    {
        /// <summary>
        /// Set only by a left press while a tab is selected, and cleared by the next mouse-up of
        /// any button.
        /// </summary>
        private TabPage _SourceTabPage = null;

        public TabControlWithReordering()
        {
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if ((e.Button == MouseButtons.Left) && (this.SelectedTab != null))
            {
                // Starts a drag only when the selected tab has a header rectangle.
                if (!this.GetTabRect(this.SelectedIndex).IsEmpty)
                {
                    this._SourceTabPage = this.SelectedTab;
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // While dragging, the cursor points west over a tab to the left of the dragged one,
            // east over one to its right, and stays default over the dragged tab itself. It shows
            // no-entry anywhere off the tab headers.
            if ((e.Button == MouseButtons.Left) && (this._SourceTabPage != null))
            {
                TabPage pageFromXY = this.GetTabPageFromXY(e.X, e.Y);
                // Dragging over a tab
                if (pageFromXY != null)
                {
                    this.GetTabRect(base.TabPages.IndexOf(pageFromXY));
                    // Move it to the left
                    if (base.TabPages.IndexOf(pageFromXY) < base.TabPages.IndexOf(this._SourceTabPage))
                    {
                        this.Cursor = Cursors.PanWest;
                    }
                    // Move it to the right
                    else if (base.TabPages.IndexOf(pageFromXY) > base.TabPages.IndexOf(this._SourceTabPage))
                    {
                        this.Cursor = Cursors.PanEast;
                    }
                    // It's in the same spot
                    else
                    {
                        this.Cursor = Cursors.Default;
                    }
                }
                    // Not over a tab
                else
                {
                    this.Cursor = Cursors.No;
                }
            }
            else
            {
                this.Cursor = Cursors.Default;
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if ((e.Button == MouseButtons.Left) && (this._SourceTabPage != null))
            {
                TabPage page = this.GetTabPageFromXY(e.X, e.Y);
                if ((page != null) && (!page.Equals(this._SourceTabPage)))
                {
                    this.GetTabRect(base.TabPages.IndexOf(page));
                    // Move it to the left
                    if (base.TabPages.IndexOf(page) < base.TabPages.IndexOf(this._SourceTabPage))
                    {
                        // Indexes are read again after Remove, so a left drop lands before the
                        // target and a right drop lands after it. With tabs A,B,C,D, dropping B on
                        // D removes B, which moves D to index 2, then inserts B at 3 to give
                        // A,C,D,B. Dropping C on A gives C,A,B,D.
                        base.TabPages.Remove(this._SourceTabPage);
                        base.TabPages.Insert(base.TabPages.IndexOf(page), this._SourceTabPage);
                        base.SelectedTab = this._SourceTabPage;
                    }
                    // Move it to the right
                    else if (base.TabPages.IndexOf(page) > base.TabPages.IndexOf(this._SourceTabPage))
                    {
                        base.TabPages.Remove(this._SourceTabPage);
                        base.TabPages.Insert(base.TabPages.IndexOf(page) + 1, this._SourceTabPage);
                        base.SelectedTab = this._SourceTabPage;
                    }
                }
            }
            this._SourceTabPage = null;
            base.Cursor = Cursors.Default;
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Checks the header rectangles in index order and returns the first page whose rectangle
        /// holds the point, or null when the point is on no header.
        /// </summary>
        private TabPage GetTabPageFromXY(int x, int y)
        {
            for (int i = 0; i <= (base.TabPages.Count - 1); i++)
            {
                if (this.GetTabRect(i).Contains(x, y))
                {
                    return base.TabPages[i];
                }
            }
            return null;
        }
    }

	public class TabControlWithReorderingDesigner : ParentControlDesigner
	{
		private ISelectionService _selectionService = null;

		public override ICollection AssociatedComponents
		{
			get
			{
			    // When the designed control is of the other TabControl type tested here, that
			    // control's tab pages are reported as associated components; otherwise the base
			    // list is used.
			    if ((Control is Crownwood.Magic.Controls.TabControl))
			    {
				    return ((Crownwood.Magic.Controls.TabControl)Control).TabPages;
			    }
				return base.AssociatedComponents;
			}
		}

		public ISelectionService SelectionService
		{
			get
			{
				// Fetched from the design host on first use and cached; GetService returns null
				// when the host has no such service.
				if (this._selectionService == null)
				{
					this._selectionService = (ISelectionService) this.GetService(typeof(ISelectionService));
				}
				return this._selectionService;
			}
		}

		protected override bool DrawGrid
		{
			get
			{
				// Turns off the designer's placement grid over this control.
				return false;
			}
		}
	}
}
