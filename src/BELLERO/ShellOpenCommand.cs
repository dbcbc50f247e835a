/*
 * A command that opens a rooted path with its associated program, or in Explorer, where a file is
 * selected and a folder is opened. DoImpl validates the path on every call but acts only when exec
 * is true. A path that no longer exists falls back to its nearest existing folder after a warning
 * dialog.
 */
using System;
using System.Windows.Forms;

namespace BELLERO
{
	public class ShellOpenCommand : Command
	{
		#region field
		public string Path;
		public bool OpenByExplorer;
		#endregion
		#region init/term
		public ShellOpenCommand( Control parent )
			: base( parent )
		{
		}
		public ShellOpenCommand( Control parent, string path )
			: base( parent )
		{
			this.Path = path;
		}
		public ShellOpenCommand( Control parent, string path, bool openByExplorer )
			: base( parent )
		{
			this.Path = path;
			this.OpenByExplorer = openByExplorer;
		}
		#endregion
		#region Command
		/// <summary>
		/// With exec false only the checks run, so the path can be tested without launching
		/// anything. Empty or relative paths throw in both cases.
		/// </summary>
		public override void DoImpl( bool exec )
		{
			string path = Path;
			if ( string.IsNullOrEmpty( path ) )
			{
				throw new Exception( Properties.Resources.StringErrEmptyPath );
			}
			if ( !System.IO.Path.IsPathRooted( path ) )
			{
				throw new Exception( string.Format( Properties.Resources.StringErrNotRootPath, Path ) );
			}
			if ( !exec )
			{
				return;
			}
			// Both existence checks use the original path. After a fallback isFile stays false, so
			// the folder is opened rather than selected.
			bool isFile = System.IO.File.Exists( path );
			bool isDir = System.IO.Directory.Exists( path );
			if ( !isFile && !isDir )
			{
				// ファイルがない
				path = PathUtil.ExistFolderPath( path );
				// An empty fallback throws FileNotFoundException. Otherwise the user is told
				// before the parent folder is opened.
				if ( string.IsNullOrEmpty( path ) )
				{
					throw new System.IO.FileNotFoundException( string.Format( Properties.Resources.StringErrFileNotFound, Path ), path );
				}
				FormError f = new FormError();
				f.ShowDialog( parent, Properties.Resources.StringErrFileNotFoundOpenParent, null );
			}
			using ( WaitCursor w = new WaitCursor( parent ) )
			{
				try
				{
					if ( OpenByExplorer )
					{
						if ( isFile )
						{
							ShellUtil.SelectByExplorer( path );
						}
						else
						{
							ShellUtil.OpenByExplorer( path );
						}
					}
					else
					{
						ShellUtil.Open( parent, path );
					}
				}
				catch ( Exception x )
				{
					// Wraps any launch failure in a message naming the path the caller set, with
					// the original exception kept as the inner exception.
					throw new Exception( string.Format( Properties.Resources.StringErrOpenPath, Path ), x );
				}
			}
		}
		#endregion
	}
}
