/*
 * A base class for commands that act on a ListView together with the IList behind it, plus static
 * helpers for a ListView's selection and column widths.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BELLERO
{
	public abstract class ListViewCommand : Command
	{
		protected ListView listView;
		protected System.Collections.IList list;
		
		/// <summary>
		/// Raised only through OnListChanged, which derived commands can call after changing list.
		/// </summary>
		public event EventHandler ListChanged;		

		public ListViewCommand(Control parent, ListView listView, System.Collections.IList list) : base (parent) {
			this.listView = listView;
			this.list = list;
		}

		protected void OnListChanged(EventArgs e) {
			if (ListChanged != null) ListChanged(this, e);
		}
	}

	public static class ListViewUtil
	{
		public static bool IsTopSelected(ListView view) {
			
			ListView.SelectedIndexCollection c = view.SelectedIndices;
			if (c.Count <= 0) return false;
			// Relies on SelectedIndices listing indices in ascending order, so the first entry is
			// the lowest; with no selection the answer is false.
			return c[0] == 0;
		}

		public static bool IsBottomSelected(ListView view) {
			ListView.SelectedIndexCollection c = view.SelectedIndices;
			if (c.Count <= 0) return false;
			return c[c.Count - 1] == view.Items.Count - 1;
		}	

		public static bool IsSuccessiveSelection(ListView view) {
			return IsSuccessiveSelection(view.SelectedIndices);
		}	
		
		/// <summary>
		/// True only for a non-empty run of adjacent indices: [3, 4, 5] passes and [3, 5] fails.
		/// </summary>
		public static bool IsSuccessiveSelection(ListView.SelectedIndexCollection indices) {
			if (indices.Count == 0) return false;
			int top = indices[0];
			for (int i = 1; i < indices.Count; ++i) {
				if (indices[i] != top + i) return false;
			}
			return true;
		}

		public static void ApplyColumnWidthes(ListView view, List<int> setting) {
			// Applies widths only up to the shorter of the two lists, leaving extra columns or
			// extra settings untouched.
			int m = Math.Min(setting.Count, view.Columns.Count);
			for (int i = 0; i < m; ++i) {
				view.Columns[i].Width = setting[i];
			}
		}

		public static void StoreColumnWidthes(ListView view, List<int> setting) {
			setting.Clear();
			for (int i = 0; i < view.Columns.Count; ++i) {
				setting.Add(view.Columns[i].Width);
			}
		}
	}

}
