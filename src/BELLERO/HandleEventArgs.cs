/*
 * Cancelable event arguments carrying one window handle, set once in the constructor.
 */
using System;

namespace BELLERO
{
	public class HandleEventArgs : System.ComponentModel.CancelEventArgs
	{
		protected IntPtr handle = IntPtr.Zero;
		public HandleEventArgs(IntPtr handle) {
			this.handle = handle;
		}
		public IntPtr Handle {get{return handle;}}
	}
}
