/*
 * A most-recent-first list whose contents can be copied into a ComboBox.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace BELLERO
{
	public class History<T> : List<T> where T : class
	{
		public void Push(T item, int maxCount = -1)
		{
			// IndexOf finds an earlier copy by Equals, and that copy is removed before the item
			// goes to the front.
			int i = IndexOf(item);
			if (i >= 0)	RemoveAt(i);
			Insert(0, item);
			// A negative maxCount, which is the default, means no limit; for [a, b, c], Push(b, 2)
			// gives [b, a].
			if (maxCount >= 0) ListUtil.Truncate(this, maxCount);
		}
		
		public void PushNotNull(T item, int maxCount = -1) {
			if (item != null) Push(item, maxCount);
		}
		
		public T Head {
			get {
				if (Count > 0) return this[0];
				return null;
			}
		}
		
		public void UpdateItems(ComboBox cb) {
			cb.Items.Clear();
			cb.Items.AddRange(ToArray());
		}
		
		public void UpdateItemsAndSelect(ComboBox cb) {
			UpdateItems(cb);
			if (cb.Items.Count > 0) cb.SelectedIndex = 0;
		}
	}

}
