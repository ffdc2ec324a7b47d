using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace melretix.Windows.Forms {
	[ToolboxItem(true)]
	public class BaseExplorerListView : System.Windows.Forms.ListView {
		#region Variable Members

		protected System.Windows.Forms.ColumnHeader columnHeaderName;
		protected System.Windows.Forms.ColumnHeader columnHeaderSize;
		protected System.Windows.Forms.ColumnHeader columnHeaderType;
		protected System.Windows.Forms.ColumnHeader columnHeaderDateModified;
		
		protected bool m_displayNameColumn = true;
		protected bool m_displayTypeColumn = true;		
		protected bool m_displaySizeColumn = true;
		protected bool m_displayDateColumn = true;

		#endregion Variable Members

		#region Constructor

		/// <summary>
		/// Adds all four headers in Name, Size, Type, Date order, matching the item subitem order
		/// and the display flags that start true.
		/// </summary>
		public BaseExplorerListView() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			columnHeaderName = new System.Windows.Forms.ColumnHeader();
			columnHeaderSize = new System.Windows.Forms.ColumnHeader();
			columnHeaderType = new System.Windows.Forms.ColumnHeader();
			columnHeaderDateModified = new System.Windows.Forms.ColumnHeader();


			this.Columns.Add(this.columnHeaderName);
			this.Columns.Add(this.columnHeaderSize);
			this.Columns.Add(this.columnHeaderType);
			this.Columns.Add(this.columnHeaderDateModified);
			// Column headers appear only in Details view; LargeIcon is just the starting view.
			this.View = System.Windows.Forms.View.LargeIcon;
			
	
			// 
			// columnHeaderName
			// 
			this.columnHeaderName.Text = "Name";
			this.columnHeaderName.Width = 136;
			// 
			// columnHeaderSize
			// 
			this.columnHeaderSize.Text = "Size";
			this.columnHeaderSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// columnHeaderType
			// 
			this.columnHeaderType.Text = "Type";
			this.columnHeaderType.Width = 77;
			// 
			// columnHeaderDateModified
			// 
			this.columnHeaderDateModified.Text = "Date modified";
			this.columnHeaderDateModified.Width = 150;


			// These resource labels overwrite the texts set above, so the header text comes from
			// resources.
			this.columnHeaderName.Text = melretix.ResourceFactory.GetLabel("BaseExplorerListView_NameColumn");
			this.columnHeaderSize.Text = melretix.ResourceFactory.GetLabel("BaseExplorerListView_SizeColumn");
			this.columnHeaderType.Text = melretix.ResourceFactory.GetLabel("BaseExplorerListView_TypenameColumn");
			this.columnHeaderDateModified.Text = melretix.ResourceFactory.GetLabel("BaseExplorerListView_DateModifiedColumn");
		}

		#endregion Constructor

		#region Overrides

		/// <summary>
		/// components is created in InitializeComponent and is released only on an explicit
		/// Dispose, not from the finalizer.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion Overrides

		#region Properties

		/// <summary>
		/// Determines whether or not the name column should be
		/// displayed.
		/// </summary>
		[Category("Appearance")]
		public bool DisplayNameColumn {
			get { return m_displayNameColumn; }
			set {
				m_displayNameColumn = value;

				// Both branches can run repeatedly: removing a header that is not shown does
				// nothing, and the Contains check prevents a duplicate header.
				if(!m_displayNameColumn)
				{
					// Hide the column.
					Columns.Remove(columnHeaderName);
				}
				else
				{
					// Make sure the name column is in the list of displayed columns.
					if(!Columns.Contains(columnHeaderName))
					{
						// Name column should always be the first column, if possible.
						if(Columns.Count > 0)
							Columns.Insert(0, columnHeaderName);
						else
							Columns.Add(columnHeaderName);
					}

				}
			}
		}

		/// <summary>
		/// Determines whether or not the size column should be
		/// displayed.
		/// </summary>
		[Category("Appearance")]
		public bool DisplaySizeColumn {
			get { return m_displaySizeColumn; }
			set {
				m_displaySizeColumn = value;

				// The insert index follows the name column when it is shown, so the
				// position depends on which other columns are currently shown.
				if(!m_displaySizeColumn)
				{
					// Hide the column.
					Columns.Remove(columnHeaderSize);
				}
				else
				{
					// Make sure the size column is in the list of displayed columns.
					if(!Columns.Contains(columnHeaderSize))
					{
						// Size column goes right after the name column, otherwise first.
						if(Columns.Count > 0)
							Columns.Insert(Columns.Contains(columnHeaderName) ? 1 : 0, columnHeaderSize);
						else
							Columns.Add(columnHeaderSize);
					}

				}
			}
		}

		/// <summary>
		/// Determines whether or not the type column should be
		/// displayed.
		/// </summary>
		[Category("Appearance")]
		public bool DisplayTypeColumn {
			get { return m_displayTypeColumn; }
			set {
				m_displayTypeColumn = value;

				if(!m_displayTypeColumn)
				{
					// Hide the column.
					Columns.Remove(columnHeaderType);
				}
				else
				{
					// Make sure the type column is in the list of displayed columns.
					if(!Columns.Contains(columnHeaderType))
					{
						// Type column goes right before the date column if shown, otherwise last.
						if(Columns.Contains(columnHeaderDateModified))
							Columns.Insert(Columns.IndexOf(columnHeaderDateModified), columnHeaderType);
						else
							Columns.Add(columnHeaderType);
					}

				}
			}
		}

		/// <summary>
		/// Hidden from the property grid and IntelliSense so that columns are changed through the
		/// Display*Column properties.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public new System.Windows.Forms.ListView.ColumnHeaderCollection Columns
		{
			get { return base.Columns; }
		}

		/// <summary>
		/// Determines whether or not the date modified column should be
		/// displayed.
		/// </summary>
		[Category("Appearance")]
		public bool DisplayDateColumn {
			get { return m_displayDateColumn; }
			set {
				m_displayDateColumn = value;

				// Index 3 is used only when the other three headers are all present; otherwise the
				// date header is appended.
				if(!m_displayDateColumn)
				{
					// Hide the column.
					Columns.Remove(columnHeaderDateModified);
				}
				else
				{
					// Make sure the date column is in the list of displayed columns.
					if(!Columns.Contains(columnHeaderDateModified))
					{
						// Date column goes at index 3 if possible, otherwise last.
						if(Columns.Count > 3)
							Columns.Insert(3, columnHeaderDateModified);
						else
							Columns.Add(columnHeaderDateModified);
					}				
				}
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Only creates the container that Dispose releases.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}

		#endregion Methods

		#region Variable Members
		private System.ComponentModel.Container components;
		#endregion
	}
}
