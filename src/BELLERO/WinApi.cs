/*
 * Declares the user32 entry points the program calls directly, which SimpleIpcClient uses to list
 * top-level windows, read their titles and send them WM_COPYDATA.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace BELLERO
{
	public delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

	/// <summary>
	/// P/Invoke declarations for user32.
	/// </summary>
	public class WinApi // user32.dll
	{
		[DllImport("user32.dll")]
		public static extern bool DestroyIcon(IntPtr hIcon);
		[DllImport("user32.dll")]
		public static extern bool PostMessage(IntPtr hWnd, WM msg, IntPtr wParam, IntPtr lParam);
		[DllImport("user32.dll")]
		public static extern IntPtr SendMessage(IntPtr hWnd, WM msg, IntPtr wParam, IntPtr lParam);
		[DllImport("user32.dll")]
		public static extern bool EnumWindows(EnumWindowsProc lpEnumFunc, IntPtr lParam);
		/// <summary>
		/// Unicode fills the StringBuilder with UTF-16 text, and nMaxCount includes the terminating
		/// null, so a title is cut to nMaxCount - 1 characters.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		public static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);
	}
}
