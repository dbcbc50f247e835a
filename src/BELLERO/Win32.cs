/*
 * Declares Win32 interop types: structures for alpha blending, the folder browse dialog and
 * WM_COPYDATA, constants for file attributes, shell file operations, window messages and window
 * styles, and a small counter interface.
 */
using System;
using System.Runtime.InteropServices;

namespace BELLERO
{
	public enum AC: byte
	{
        SRC_OVER = 0x00,
        SRC_ALPHA = 0x01,
	}

	/// <summary>
	/// Pack=1 and the byte-based AC enum keep the struct at four bytes with no padding.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack= 1)]
	public struct BLENDFUNCTION
	{
		public AC BlendOp;
		public byte BlendFlags;
		public byte SourceConstantAlpha;
		public AC AlphaFormat;
	}

	public struct BROWSEINFO
	{
		public IntPtr hwndOwner;
		public IntPtr pidlRoot;

		/// <summary>
		/// LPStr marshals these strings as ANSI.
		/// </summary>
		[MarshalAs(UnmanagedType.LPStr)]
		public string pszDisplayName;

		[MarshalAs(UnmanagedType.LPStr)]
		public string lpszTitle;
		public UInt32 ulFlags;

		[MarshalAs(UnmanagedType.FunctionPtr)]
		public BrowseCallbackProc lpfn;
		public Int32 lParam;
		public Int32 iImage;
	};

	/// <summary>
	/// Signature of the callback the folder browse dialog invokes, handed over through lpfn.
	/// </summary>
	public delegate int BrowseCallbackProc(IntPtr hwnd, UInt32 uMsg, Int32 lParam, Int32 lpData);

	public struct COPYDATASTRUCT
	{
		public IntPtr dwData;     // 任意の値
		public UInt32 cbData;     // 文字列のサイズ
		public IntPtr lpData;
	}

	[Flags]
	public enum FILE_ATTRIBUTE: uint
	{
		READONLY              = 0x00000001,
		HIDDEN                = 0x00000002,
		SYSTEM                = 0x00000004,
		DIRECTORY             = 0x00000010,
		ARCHIVE               = 0x00000020,
		DEVICE                = 0x00000040,
		NORMAL                = 0x00000080,
		TEMPORARY             = 0x00000100,
		SPARSE_FILE           = 0x00000200,
		REPARSE_POINT         = 0x00000400,
		COMPRESSED            = 0x00000800,
		OFFLINE               = 0x00001000,
		NOT_CONTENT_INDEXED   = 0x00002000,
		ENCRYPTED             = 0x00004000,
		VIRTUAL               = 0x00010000
	}

	/// <summary>
	/// Codes, not flags: each operation has its own value.
	/// </summary>
	public enum FO: uint
	{
		MOVE   = 0x0001,
		COPY   = 0x0002,
		DELETE = 0x0003,
		RENAME = 0x0004
	}

	/// <summary>
	/// Window messages.
	/// </summary>
	public enum WM: uint
	{
		COPYDATA = 0x004A,
		/// <summary>
		/// Application-defined messages start at this value.
		/// </summary>
		USER     = 0x0400,
	}

	[Flags]
	public enum WindowStyles: uint
	{
		WS_BORDER = 0x00800000,
	}

	public interface ICounter
	{
		void Increment();
		void Decrement();
	}
}
