/*
 * A name-value pair that displays as its name, and a list of such pairs that can find entries and
 * turn them into menu items or ComboBox entries.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace BELLERO
{
	public class NamedValue<T> : ICloneable
	{
		protected string name;
		protected T value;

		public NamedValue(){}
		
		public NamedValue(string name, T value)
		{
			this.name = name;
			this.value = value;
		}
		
		public string Name 
		{
			get { return name; }
			set { name = value; }
		}
		
		public T Value
		{
			get { return value; }
			set { this.value = value; }
		}
		
		public virtual object Clone()
		{
			// MemberwiseClone makes a shallow copy, so a reference-type Value is shared with the
			// original.
			return this.MemberwiseClone();
		}
		
		public override string ToString()
		{
			return Name;
		}
	}
	
	public class NamedValues<S, T> : List<S> where S : NamedValue<T>, new()
	{
		public void Push(string name, T value) {
			S nv = new S();
			nv.Name = name;
			nv.Value = value;
			Add(nv);
		}
		
		public int FindIndex(T value) {
			for (int i = 0; i < Count; ++i) {
				// Uses the stored Value's Equals, so a stored null Value throws; the result is -1
				// when nothing matches.
				if (this[i].Value.Equals(value)) {
					return i;
				}
			}
			return -1;
		}
		
		public int FindIndexByName(string name) {
			for (int i = 0; i < Count; ++i) {
				// string.Equals here is an ordinal, case-sensitive match.
				if (this[i].Name.Equals(name)) {
					return i;
				}
			}
			return -1;
		}
		
		public ToolStripRadioButtonMenuItem[] CreateRadioMenuItems() {
			ToolStripRadioButtonMenuItem[] items = new ToolStripRadioButtonMenuItem[Count];
			
			for (int i = 0; i < Count; ++i) {
				items[i] = new ToolStripRadioButtonMenuItem();
				items[i].CheckOnClick = false;
				items[i].Text = this[i].Name;
				// Unlike MenuUtil's radio items, Tag holds the Value itself rather than a
				// position.
				items[i].Tag = this[i].Value;
			}
			
			return items;
		}
		
		/// <summary>
		/// Inserts plain menu items at consecutive positions starting from index, all sharing
		/// onClick.
		/// </summary>
		public void Insert(ToolStripItemCollection items, int index, EventHandler onClick) {
			foreach (S nv in this) {
				items.Insert(
				    index,
				    new ToolStripMenuItem(nv.Name, null, onClick));
				index++;
			}
		}

		public void AddRange(ComboBox cb) {
			cb.Items.AddRange(this.ToArray());
		}
	}
}
