/*
 * Builds list items whose four sub-item texts are name, size, type and date, in that order. The
 * properties read and write those texts by fixed index, so the constructor arrays and the index
 * constants must stay in step.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using melretix.Serialization;

namespace melretix.Windows.Forms {
	public class BaseExplorerListViewItem : System.Windows.Forms.ListViewItem {
		const int NameColumnIndex = 0;
		const int SizeColumnIndex = 1;
		const int TypeColumnIndex = 2;
		const int DateColumnIndex = 3;

		/// <summary>
		/// Empty size and date strings still create all four sub-items, so every property index
		/// stays valid.
		/// </summary>
		public BaseExplorerListViewItem(string name, string typeName): base(new string [] { name,  "",  typeName, "" }, -1) {
		}

		public BaseExplorerListViewItem(string name, string typeName, DateTime date): base(new string [] { name,  "",  typeName, date.ToShortDateString() + " " + date.ToLongTimeString() }, -1) {
		}

		/// <summary>
		/// Integer division rounds the size down. For example, 1023 bytes shows "0 KB", and
		/// 2,000,000 bytes gives 1953, shown as "1,953 KB".
		/// </summary>
		public BaseExplorerListViewItem(string name, string typeName, long fileSize, DateTime date): base(new string [] { name,  (fileSize / 1024).ToString("#,0") + " KB",  typeName, date.ToShortDateString() + " " + date.ToLongTimeString() }, -1) {
		}

		[Browsable(false)]
		public string SubItemSize {
			get { return SubItems[SizeColumnIndex].Text; }
			set { SubItems[SizeColumnIndex].Text = value; }
		}

		[Browsable(false)]
		public string SubItemName {
			get { return SubItems[NameColumnIndex].Text; }
			set { SubItems[NameColumnIndex].Text = value; }
		}

		[Browsable(false)]
		public string SubItemModifiedDate {
			get { return SubItems[DateColumnIndex].Text; }
			set { SubItems[DateColumnIndex].Text = value; }
		}

		[Browsable(false)]
		public string SubItemTypeName {
			get { return SubItems[TypeColumnIndex].Text; }
			set { SubItems[TypeColumnIndex].Text = value; }
		}
	}
}
