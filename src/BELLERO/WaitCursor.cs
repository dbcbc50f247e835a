using System;
using System.Windows.Forms;

namespace BELLERO
{
	/// <summary>
	/// Shows the wait cursor over control until Dispose; use it in a using block.
	/// </summary>
	public class WaitCursor : IDisposable
	{
		protected Control control;
		protected Cursor cursor;

		public WaitCursor(Control control)
		{
			this.control = control;
			cursor = control.Cursor;
			control.Cursor = Cursors.WaitCursor;
			Cursor.Current = Cursors.WaitCursor;
		}

		public void Dispose()
		{
			control.Cursor = cursor;
			Cursor.Current = Cursors.Default;
		}
	}
}
