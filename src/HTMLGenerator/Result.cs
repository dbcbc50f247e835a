/*
 * One generated output row: record number, line number, file name and an updated flag, with
 * helpers that build matching list-view columns and items. GetCol fixes the column order as 0 for
 * the record number and 1 for the file name, and CreateColumns follows the same order.
 */
using System.Drawing;
using System.Windows.Forms;
using BELLERO;

namespace HTMLGenerator
{
	internal class Result
	{
		public bool Equals(string fname)
		{
			// The comparison ignores case, so "Index.html" matches "index.html".
			return string.Compare(this.Fname, fname, true) == 0;
		}

		public static ColumnHeader[] CreateColumns()
		{
			ColumnHeader[] columns = new ColumnHeader[ColCount];
			columns[0] = new ColumnHeader();
			columns[0].Text = Properties.Resources.StringColRecordNo;
			columns[1] = new ColumnHeader();
			columns[1].Text = Properties.Resources.StringColFname;
			return columns;
		}

		public string GetCol(int index)
		{
			switch (index)
			{
			case 0:
				return this.RecordNo.ToString();
			case 1:
				return this.Fname;
			default:
				return "";
			}
		}

		public ListViewItem CreateListViewItem()
		{
			// The placeholder text is replaced on the next line by column 0.
			ListViewItem listViewItem = new ListViewItem("(空)!!");
			listViewItem.Text = this.GetCol(0);
			// Results that were not updated are drawn in gray, and updated ones in black.
			listViewItem.ForeColor = (this.Updated ? Color.Black : ColorUtil.Gray(140));
			// Starts at 1 because column 0 is the item's own text.
			for (int i = 1; i < ColCount; i++)
			{
				ListViewItem.ListViewSubItem listViewSubItem = new ListViewItem.ListViewSubItem();
				listViewSubItem.Text = this.GetCol(i);
				listViewItem.SubItems.Add(listViewSubItem);
			}
			return listViewItem;
		}

		public int RecordNo = -1;

		public int LineNo = -1;

		public string Fname;

		public bool Updated;

		public const int ColCount = 2;
	}
}
