/*
 * Holds a grid of report components as a list of rows that grows on demand. The indexers work as
 * chained setters: reading table[...] assigns style fields and returns the same table, so
 * table[font][2, 1, 1] sets the font, then the border, padding and spacing. SetCell and GetCell
 * both call adapt_to_size first, so any coordinate beyond the grid extends every row and adds
 * rows, filling the gaps with EmptyReportComponent placeholders.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using melretix.Reports.Components.Collections ;

namespace melretix.Reports.Components
{
	/// <summary>
	/// Summary description for Table.
	/// </summary>
	public abstract class Table : ReportComponent
	{
		/// <summary>
		/// Each entry is one row of cells; rows grown only through adapt_to_size all share one
		/// length, which is why only Rows[0].Count is checked for width.
		/// </summary>
		protected ReportComponentCollectionCollection Rows = new ReportComponentCollectionCollection();

		public int		Width = -1;
		public int		Height = -1;
		public bool		PercentWidth = true;
		public bool		PercentHeight = true;
		public Font		Font;
		public int		Border = 1;
		public int		CellPadding = 1;
		public int		CellSpacing = 1;
		public Color	BorderColor;
		
		protected Table() {}

		public Table this[Font font] 
		{
			get 
			{
				Font = font;
				return this;
			}
		}

		public Table this[int width, int height, bool percentWidth, bool percentHeight] 
		{
			get 
			{
				Width = width;
				Height = height;
				PercentWidth = percentWidth;
				PercentHeight = percentHeight;
				return this;
			}
		}

		/// <summary>
		/// The two-int form forwards with both percent flags true, so table[50, 100] sets Width 50
		/// and Height 100 as percentages.
		/// </summary>
		public Table this[int percentWidth, int percentHeight] 
		{
			get 
			{
				return this[percentWidth, percentHeight, true, true];
			}
		}
		
		public Table this[int border] 
		{
			get 
			{
				Border = border;
				return this;
			}
		}

		public Table this[int border, int cellPadding, int cellSpacing] 
		{
			get 
			{
				Border = border;
				CellPadding = cellPadding;
				CellSpacing = cellSpacing;
				return this;
			}
		}

		/// <summary>
		/// These are the Color and BackgroundColor members inherited from ReportComponent, not
		/// fields of this class.
		/// </summary>
		public Table this[Color color, Color backgroundColor] 
		{
			get 
			{
				Color = color;
				BackgroundColor = backgroundColor;
				return this;
			}
		}

		public Table this[Color borderColor] 
		{
			get
			{
				this.BorderColor = borderColor;
				return this;
			}
		}

		private void adapt_to_size(int rows, int columns)
		{
			int max = 0;

			if (this.Rows.Count > 0) 
			{
				// Existing rows are padded only when the first row is narrower than the requested
				// column count.
				if (this.Rows[0].Count < columns)
					for (int i = 0; i < this.Rows.Count; i++) 
					{
						ReportComponentCollection row = this.Rows[i];
						while (row.Count < columns)
							row.Add(new EmptyReportComponent());
					}
				max = this.Rows[0].Count;
			}

			while (this.Rows.Count < rows) 
			{
				this.Rows.Add(new ReportComponentCollection());
				// Each new row is as wide as the wider of the existing rows and the request; on a
				// 2x3 grid, SetCell(4, 1) adds rows 2 to 4 with three empty cells each.
				int roof = (max > columns) ? max : columns;
				int last = this.Rows.Count - 1;
				while (this.Rows[last].Count < roof)
					this.Rows[last].Add(new EmptyReportComponent());				
			}
		}

		public void		SetCell(int row, int column, ReportComponent value)
		{
			adapt_to_size(row + 1, column + 1);
			this.Rows[row][column] = value;
		}

		public ReportComponent GetCell(int row, int column)
		{
			// Reading a cell outside the grid enlarges the table just as SetCell does; a negative
			// index is not grown and goes straight to the collection indexer.
			adapt_to_size(row + 1, column + 1);
			return this.Rows[row][column];
		}
	}
}
