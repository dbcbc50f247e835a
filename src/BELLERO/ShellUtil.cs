/*
 * Static helpers that start processes to open files, URLs and folders, launch Explorer, and
 * prepare dialogs and directories. The URL openers show failures in a FormError dialog under a
 * wait cursor. The other launchers let Process.Start exceptions reach the caller.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace BELLERO
{
	public class ShellUtil
	{
		#region Explorer/Executable
		// カレントでオープン
		public static void Open( Control parent, string path )
		{
			Process.Start( path );
		}
		// プログラムを実行する
		public static void Exec( string program, string args )
		{
			Process.Start( program, args );
		}
		/// <summary>
		/// Wraps path in double quotes so a path with spaces stays one argument. Quotes inside path
		/// are passed through unchanged.
		/// </summary>
		public static void ExecWithPath( string program, string path )
		{
			StringBuilder sb = new StringBuilder();
			sb.Append( "\"" );
			sb.Append( path );
			sb.Append( "\"" );
			Exec( program, sb.ToString() );
		}
		// エクスプローラで対象を選択状態にして開く
		public static void SelectByExplorer( string path )
		{
			StringBuilder sb = new StringBuilder();
			// /n opens a new Explorer window and /select highlights the item inside its folder.
			// The path is quoted as in ExecWithPath.
			sb.Append( "/n,/select,\"" );
			sb.Append( path );
			sb.Append( "\"" );
			Process.Start( "EXPLORER.EXE", sb.ToString() );
		}
		// エクスプローラで開く
		public static void OpenByExplorer( string path )
		{
			StringBuilder sb = new StringBuilder();
			sb.Append( "\"" );
			sb.Append( path );
			sb.Append( "\"" );
			Process.Start( "EXPLORER.EXE", sb.ToString() );
		}
		#endregion
		#region Url
		public static void OpenUrl( Control parent, string url )
		{
			using ( WaitCursor wc = new WaitCursor( parent ) )
			{
				try
				{
					Process.Start( url );
				}
				catch ( Exception x )
				{
					FormError f = new FormError();
					f.ShowDialog( parent, null, x );
				}
			}
		}
		public static void OpenUrl( Control parent, LinkLabel label )
		{
			OpenUrl( parent, label, label.Text );
		}
		/// <summary>
		/// Marks the link visited before starting, so it shows as visited even if the start fails.
		/// </summary>
		public static void OpenUrl( Control parent, LinkLabel label, string url )
		{
			using ( WaitCursor wc = new WaitCursor( parent ) )
			{
				// リンクを訪問済みにする
				label.LinkVisited = true;
				try
				{
					Process.Start( url );
				}
				catch ( Exception x )
				{
					FormError f = new FormError();
					f.ShowDialog( parent, null, x );
				}
			}
		}
		#endregion
		/// <summary>
		/// For an existing file, the dialog starts in its folder with the name preselected.
		/// Anything else, including a missing file, is taken as the folder itself.
		/// </summary>
		public static void SetPath( OpenFileDialog dlg, string path )
		{
			if ( File.Exists( path ) )
			{
				string filename;
				dlg.InitialDirectory = PathUtil.FolderPath( path, out filename );
				dlg.FileName = filename;
			}
			else
			{
				dlg.InitialDirectory = path;
			}
		}
		/// <summary>
		/// Directory.CreateDirectory also creates missing parents and does nothing for an existing
		/// folder, so the Exists check only skips the call.
		/// </summary>
		public static void PrepareDirectory( string path )
		{
			// ディレクトリ作成
			if ( !Directory.Exists( path ) )
			{
				Directory.CreateDirectory( path );
			}
		}
		/// <summary>
		/// Retries random names until one exists as neither a file nor a folder, then creates that
		/// folder and returns its path.
		/// </summary>
		public static string GetTempFolderPath()
		{
			string sysTemp = Path.GetTempPath();
			string temp;
			do
			{
				temp = PathUtil.Append( sysTemp, Path.GetRandomFileName() );
			}
			while ( File.Exists( temp ) || Directory.Exists( temp ) );
			Directory.CreateDirectory( temp );
			return temp;
		}
	}
}
