using System;
using System.Windows.Forms;

namespace BELLERO
{
	/// <summary>
	/// A menu item that acts as one of a group of radio buttons: checking it unchecks the other
	/// radio items of the same menu.
	/// </summary>
	public class ToolStripRadioButtonMenuItem : ToolStripMenuItem
	{
		protected override void OnCheckedChanged(EventArgs e)
		{
			base.OnCheckedChanged(e);
			if (!Checked || Owner == null) { return; }
			foreach (ToolStripItem item in Owner.Items)
			{
				ToolStripRadioButtonMenuItem radio = item as ToolStripRadioButtonMenuItem;
				if (radio != null && radio != this)
				{
					radio.Checked = false;
				}
			}
		}
	}
}
