/*
 * Static helpers for ToolStrip menus. They find the outermost menu that owns an item, check for
 * open drop-downs, build radio-style item arrays, and insert items and attach click handlers. One
 * helper sets a non-public MenuStrip property through reflection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;

namespace BELLERO
{
	public class MenuUtil
	{
		public static ToolStripDropDown TopLevelDropDown(ToolStripMenuItem item)
		{
			// Climbs OwnerItem links while the owner is a menu item with a drop-down, and returns
			// the outermost such drop-down; with no such owner it returns the item's own
			// drop-down.
			ToolStripMenuItem i = item.OwnerItem as ToolStripMenuItem;
			if (i == null || i.DropDown == null) return item.DropDown;

			return TopLevelDropDown(i);
		}

		public static void Close(ToolStripMenuItem item)
		{
			ToolStripDropDown d =  TopLevelDropDown(item); 
			if (d != null) {
				d.Close();
			}
		}

		/// <summary>
		/// A drop-down with an OwnerItem recurses through that item's Owner; recursion stops at a
		/// strip that is not an owned drop-down.
		/// </summary>
		public static ToolStrip TopLevelMenu(ToolStrip item) {
			if (item is ToolStripDropDown) {
				ToolStripDropDown dd = item as ToolStripDropDown;
				if (dd.OwnerItem != null) return TopLevelMenu(dd.OwnerItem);
			}
			return item;
		}
		
		public static ToolStrip TopLevelMenu(ToolStripItem item) {
			// Owner is tried before OwnerItem; the result is null when the item has neither.
			if (item.Owner != null) return TopLevelMenu(item.Owner);
			if (item.OwnerItem != null)  return TopLevelMenu(item.OwnerItem);
			return null;
		}

		/// <summary>
		/// True when any top-level menu item is currently showing its drop-down; only the first
		/// level is examined.
		/// </summary>
		public static bool AvoidAutoHide(MenuStrip menu) {
			if (menu == null) return false;
			for (int i = 0; i < menu.Items.Count; ++i) {
				if (menu.Items[i] is ToolStripMenuItem) {
					if (AvoidAutoHide((ToolStripMenuItem)menu.Items[i])) return true;
				}
			}
			return false;
		}
		
		public static bool AvoidAutoHide(ToolStripDropDownItem menu) {
			if (menu == null) return false;
			return AvoidAutoHide(menu.DropDown);
		}

		public static bool AvoidAutoHide(ToolStripDropDown menu) {
			if (menu == null) return false;
			return menu.Visible;
		}

		public static ToolStripRadioButtonMenuItem[] CreateToolStripRadioButtonMenuItems(int w, int h, string[] texts) 
		{
			int c = texts.Length;
			ToolStripRadioButtonMenuItem[] items = new ToolStripRadioButtonMenuItem[c];
			for(int i = 0; i < c; ++i) {
				items[i] = new ToolStripRadioButtonMenuItem();
				items[i].CheckOnClick = false;
				items[i].Size = new Size(w, h);
				items[i].Text = texts[i];
				// Tag holds the item's position in texts.
				items[i].Tag = i;
			}
			
			return items;
		}

		public static ToolStripItem[] CreateRadioButtonMenuItemsEx(int w, int h, string[] texts) 
		{
			int c = texts.Length;
			ToolStripItem[] items = new ToolStripItem[c];
			int count = 0;
			for(int i = 0; i < c; ++i) {
				// Null or empty texts become separators and take no Tag number, so texts A, empty,
				// B give tags 0 and 1.
				if (String.IsNullOrEmpty(texts[i])) {
					// Separator
					ToolStripSeparator sep = new ToolStripSeparator();
					items[i] = sep;
				} else {
					ToolStripRadioButtonMenuItem item = new ToolStripRadioButtonMenuItem();
					item.CheckOnClick = false;
					item.Size = new Size(w, h);
					item.Text = texts[i];
					item.Tag = count;
					++count;
					items[i] = item;
				}
			}
			return items;
		}
	
		public static void InsertMenuItems(
			ToolStripDropDown menu, 
			ToolStripItem itemAfter,
			IEnumerable<ToolStripItem> items
		) {
			int i;
			// Items are inserted at the index of itemAfter, so they land before it in their given
			// order; null appends them at the end. A non-null itemAfter must already be in menu.
			if (itemAfter == null) {
				i = menu.Items.Count;
			} else {
				i = menu.Items.IndexOf(itemAfter);
			}
				
			foreach (ToolStripItem item in items) {
				menu.Items.Insert(i++, item);
			}
		}

		public static void MenuItems_Click(
			IEnumerable<ToolStripItem> items, 
			EventHandler handler)
		{
			foreach (ToolStripItem item in items) {
				item.Click += handler;
			}
		}

		public static void MenuItems_Check(
			IList<ToolStripRadioButtonMenuItem> items, 
			int index)
		{
			// An out-of-range index is ignored, and other items are not unchecked here.
			if (index >= 0 && index < items.Count) {
				items[index].Checked = true;
			}
		}
	
		public static void SetKeyboardActive(MenuStrip menu, bool active) 
		{
			// Reflection is used because KeyboardActive is not public on MenuStrip.
			typeof(MenuStrip).GetProperty(
				"KeyboardActive", 
				BindingFlags.Instance | BindingFlags.NonPublic
			).SetValue(menu, active, null);
		}

	}
}
