/*
 * Builds a header's column list fluently. Each indexer read appends a HeaderColumn and returns the
 * same header, so header["Name"]["Size", 80] adds two columns in that order.
 */
using System.Collections.Generic;

namespace melretix.Application.InterfaceBuilder
{
	public class HeaderColumn
	{
		public string Name;
		/// <summary>
		/// Null means the column was given no width.
		/// </summary>
		public int? Width=null;
		public HeaderColumn(string name)
		{
			this.Name=name;
		}
		public HeaderColumn(string name, int width) : this(name)
		{
			this.Width=width;
		}
	}

	public class Header : SubControl
	{
		public virtual Header this[string columnName] {
			get	{this.Columns.Add(new HeaderColumn(columnName)); return this;}
		}

		public virtual Header this[string columnName, int width] {
			get	{this.Columns.Add(new HeaderColumn(columnName,width)); return this;}
		}

		public List<HeaderColumn> Columns=new List<HeaderColumn>();

		public Header()
		{
		}
	}
}
