/*
 * Interop declarations for shell32, shlwapi and ole32 shell functions, together with the
 * structures, enums and IShellFolder COM interface they refer to, plus a few helpers. The helpers
 * fill in size arguments, allocate and read STRRET buffers, and turn an extracted icon handle into
 * a managed Icon while releasing the native handle. Most imports marshal strings as Unicode. Both
 * SHGetFileInfo imports use the ANSI default, matching SHFILEINFO.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text;

namespace BELLERO
{
	/// <summary>
	/// Two 32-bit ints in sequence, matching the native POINTL layout.
	/// </summary>
	[StructLayout( LayoutKind.Sequential )]
	public struct POINTL
	{
		public int x;
		public int y;
		public POINTL( int x, int y )
		{
			this.x = x;
			this.y = y;
		}
	}
	/// <summary>
	/// Filled by SHGetFileInfo; ANSI like the SHGetFileInfo declarations below.
	/// </summary>
	[StructLayout( LayoutKind.Sequential, CharSet = CharSet.Ansi )]
	public struct SHFILEINFO
	{
		public IntPtr hIcon;
		public int iIcon;
		public uint dwAttributes;
		/// <summary>
		/// Fixed inline buffers of MAX_PATH and 80 characters, so Marshal.SizeOf gives the full
		/// struct size that the helpers pass as cbSizeFileInfo.
		/// </summary>
		[MarshalAs( UnmanagedType.ByValTStr, SizeConst = ShellApi.MAX_PATH )]
		public string szDisplayName;
		[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 80 )]
		public string szTypeName;
	}
	/// <summary>
	/// Strings marshal as Unicode pointers to pair with the Unicode SHFileOperation import. pFrom
	/// and pTo are marshaled exactly as given.
	/// </summary>
	[StructLayout( LayoutKind.Sequential, CharSet = CharSet.Unicode )]
	public struct SHFILEOPSTRUCT
	{
		public IntPtr hwnd;
		public FO wFunc;
		public string pFrom;
		public string pTo;
		public ushort fFlags;
		/// <summary>
		/// Marshaled as a 4-byte Win32 BOOL.
		/// </summary>
		[MarshalAs( UnmanagedType.Bool )]
		public bool fAnyOperationsAborted;
		public IntPtr hNameMappings;
		public string lpszProgressTitle;
	}
	[Flags]
	public enum SHGFI : uint
	{
	}
	[Flags]
	public enum SFGAO : uint
	{
	}
	public enum SW : int
	{
	}
	[Flags]
	public enum SHCNE : uint
	{
	}
	[Flags]
	public enum SHCNF : uint
	{
	}
	public enum STRRET_TYPE : uint
	{
	}
	[ComImport]
	[Guid( "000214E6-0000-0000-C000-000000000046" )]
	[InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
	public interface IShellFolder
	{
	}
	public class ShellApi // shell32.dll
	{
		#region api
		/// <summary>
		/// STRRET_SIZE is the byte size allocated for a STRRET: a 4-byte type field followed by a
		/// 260-byte union.
		/// </summary>
		public const int MAX_PATH = 260;
		public const int STRRET_SIZE = 264;

		[DllImport( "shell32.dll", CharSet = CharSet.Unicode )]
		public static extern int SHGetFolderLocation( IntPtr hwndOwner, int nFolder, IntPtr hToken, uint dwReserved, out IntPtr ppidl );
		[DllImport( "shell32.dll", CharSet = CharSet.Unicode )]
		public static extern bool SHGetPathFromIDList( IntPtr pidl, [MarshalAs( UnmanagedType.LPWStr )] StringBuilder pszPath );
		[DllImport( "shell32.dll", CharSet = CharSet.Unicode )]
		public static extern int SHGetFolderPath( IntPtr hwndOwner, int nFolder, IntPtr hToken, uint dwFlags, [MarshalAs( UnmanagedType.LPWStr )] StringBuilder pszPath );
		[DllImport( "shell32.dll", CharSet = CharSet.Unicode )]
		public static extern int SHParseDisplayName( [MarshalAs( UnmanagedType.LPWStr )] string pszName, IntPtr pbc, out IntPtr ppidl, SFGAO sfgaoIn, out SFGAO psfgaoOut );
		[DllImport( "shell32.dll", CharSet = CharSet.Unicode )]
		public static extern int SHGetDesktopFolder( [MarshalAs( UnmanagedType.Interface )] out IShellFolder ppv );
		[DllImport( "shell32.dll", CharSet = CharSet.Unicode )]
		public static extern int SHBindToParent( IntPtr pidl, [MarshalAs( UnmanagedType.LPStruct )] Guid riid, [MarshalAs( UnmanagedType.Interface )] out IShellFolder ppv, out IntPtr ppidlLast );
		[DllImport( "shlwapi.dll", CharSet = CharSet.Unicode )]
		public static extern int StrRetToBSTR( IntPtr pstr, IntPtr pidl, [MarshalAs( UnmanagedType.BStr )] out string pbstr );
		[DllImport( "shlwapi.dll", CharSet = CharSet.Unicode )]
		public static extern int StrRetToBuf( IntPtr pstr, IntPtr pidl, [MarshalAs( UnmanagedType.LPWStr )] StringBuilder pszBuf, uint cchBuf );
		[DllImport( "shell32.dll", CharSet = CharSet.Unicode )]
		public static extern IntPtr SHBrowseForFolder( ref BROWSEINFO lbpi );
		/// <summary>
		/// No CharSet is given, so this pidl overload defaults to ANSI, like the path overload,
		/// which keeps both consistent with SHFILEINFO's layout.
		/// </summary>
		[DllImport( "shell32.dll" )]
		public static extern IntPtr SHGetFileInfo( IntPtr pidl, FILE_ATTRIBUTE dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, SHGFI uFlags );
		[DllImport( "shell32.dll", CharSet = CharSet.Ansi )]
		public static extern IntPtr SHGetFileInfo( string path, FILE_ATTRIBUTE dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, SHGFI uFlags );
		[DllImport( "shell32.dll", CharSet = CharSet.Unicode )]
		public static extern int SHGetRealIDL( IShellFolder psf, IntPtr pidlSimple, out IntPtr ppidlReal );
		[DllImport( "shell32.dll", CharSet = CharSet.Unicode )]
		public static extern IntPtr SHSimpleIDListFromPath( string pszPath );
		[DllImport( "ole32.dll" )]
		public static extern int CreateBindCtx( uint reserved, out IBindCtx ppbc );
		[DllImport( "shell32.dll", CharSet = CharSet.Unicode )]
		public static extern int SHFileOperation( ref SHFILEOPSTRUCT lpFileOp );
		[DllImport( "shell32.dll", CharSet = CharSet.Unicode )]
		public static extern IntPtr ShellExecute( IntPtr hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, SW nShowCmd );
		[DllImport( "shell32.dll", CharSet = CharSet.Unicode )]
		public static extern IntPtr ExtractAssociatedIcon( IntPtr hInst, string lpIconPath, out UInt16 lpiIcon );
		[DllImport( "shell32.dll", CharSet = CharSet.Unicode )]
		public static extern void SHChangeNotify( SHCNE wEventId, SHCNF uFlags, IntPtr dwItem1, IntPtr dwItem2 );
		#endregion
		#region util
		/// <summary>
		/// Allocates STRRET_SIZE bytes of COM task memory and sets only the leading type field; the
		/// rest is left uninitialized. The caller releases the block with Marshal.FreeCoTaskMem.
		/// </summary>
		public static IntPtr AllocStrRet( STRRET_TYPE type )
		{
			IntPtr pstr = Marshal.AllocCoTaskMem( STRRET_SIZE );
			Marshal.WriteInt32( pstr, (int)type );
			return pstr;
		}
		/// <summary>
		/// A capacity of STRRET_SIZE characters is passed as cchBuf. Any failing HRESULT is
		/// rethrown as the matching exception.
		/// </summary>
		public static string StrRetToString( IntPtr pstr, IntPtr pidl )
		{
			// Ret = 264 bytes = Unicode 132 chars
			StringBuilder sb = new StringBuilder( STRRET_SIZE );
			int hr = ShellApi.StrRetToBuf( pstr, pidl, sb, (uint)sb.Capacity );
			if ( hr != 0 ) Marshal.ThrowExceptionForHR( hr );
			return sb.ToString();
		}
		/// <summary>
		/// Keeps the low 16 bits of an HRESULT; for example, 0x80070002 gives 2. A code of 0x8000
		/// or more comes back negative because of the short cast.
		/// </summary>
		public static short GetHResultCode( int hr )
		{
			hr = ( hr & 65535 );
			return (short)hr;
		}
		/// <summary>
		/// Supplies cbSizeFileInfo from Marshal.SizeOf of the struct, so callers never pass the
		/// size themselves.
		/// </summary>
		public static IntPtr SHGetFileInfo( IntPtr pidl, FILE_ATTRIBUTE attr, ref SHFILEINFO info, SHGFI flags )
		{
			return SHGetFileInfo( pidl, attr, ref info, (uint)Marshal.SizeOf( info ), flags );
		}
		public static IntPtr SHGetFileInfo( string path, FILE_ATTRIBUTE attr, ref SHFILEINFO info, SHGFI flags )
		{
			return SHGetFileInfo( path, attr, ref info, (uint)Marshal.SizeOf( info ), flags );
		}
		/// <summary>
		/// Clones the icon so the managed copy owns its own handle, then destroys the native handle
		/// and zeroes h so the finally block skips a second destroy. If cloning throws, the finally
		/// destroys the handle. A zero handle makes Icon.FromHandle throw, and the finally then has
		/// nothing to free.
		/// </summary>
		public static Icon ExtractAssociatedIcon( string path )
		{
			UInt16 idx;
			IntPtr h = ExtractAssociatedIcon( ApiUtil.GetInstanceHandle(), path, out idx );
			try
			{
				Icon icon = Icon.FromHandle( h ).Clone() as Icon;
				WinApi.DestroyIcon( h );
				h = IntPtr.Zero;
				return icon;
			}
			finally
			{
				if ( h != IntPtr.Zero )
				{
					WinApi.DestroyIcon( h );
				}
			}
		}
		#endregion
	}
}
