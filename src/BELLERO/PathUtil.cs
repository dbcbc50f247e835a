/*
 * Static facade over one shared PathTraitsWindows instance, giving callers backslash path handling
 * without creating traits themselves. Most methods forward their arguments unchanged to that
 * instance and return its result. The two selector methods instead choose between the URI traits
 * held by UriUtil and the shared Windows traits. Overloads taking ref, out or StringBuilder
 * arguments mirror the matching overloads on the instance.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace BELLERO
{
	public class PathUtil
	{
		/// <summary>
		/// The single traits instance that every forwarding method below and the Traits property
		/// use.
		/// </summary>
		static PathTraitsWindows ts = new PathTraitsWindows();
		#region util
		/// <summary>
		/// Returns UriUtil.Traits when uri is true and the shared Windows traits otherwise, so
		/// callers pick the rules by a flag instead of by inspecting the string.
		/// </summary>
		static public PathTraits TraitsUriOrWindows( bool uri )
		{
			if ( uri )
			{
				return UriUtil.Traits;
			}
			return Traits;
		}
		/// <summary>
		/// Picks traits by content: any forward slash anywhere (IndexOf &gt;= 0) selects URI
		/// traits, so "C:\a/b" counts as a URI path. Otherwise the Windows traits are returned. A
		/// null path throws on IndexOf.
		/// </summary>
		static public PathTraits TraitsFromPath( string path )
		{
			if ( 0 <= path.IndexOf( '/' ) )
			{
				return UriUtil.Traits;
			}
			return Traits;
		}
		#endregion
		#region method
		/// <summary>
		/// Exposes the shared instance typed as PathTraitsWindows, so callers can reach members
		/// that are not forwarded here.
		/// </summary>
		static public PathTraitsWindows Traits { get { return ts; } }
		static public bool StartsWith( string longer, string shorter ) { return ts.StartsWith( longer, shorter ); }
		static public bool EndsWith( string longer, string shorter ) { return ts.EndsWith( longer, shorter ); }
		/// <summary>
		/// A call PathUtil.Equals(a, b) with two strings binds to this overload rather than to
		/// object.Equals, so the traits decide equality.
		/// </summary>
		static public bool Equals( string x, string y ) { return ts.Equals( x, y ); }
		static public bool EqualPath( string x, string y ) { return ts.EqualPath( x, y ); }
		static public bool IsRoot( string path ) { return ts.IsRoot( path ); }
		static public bool IsDriveRoot( string path ) { return ts.IsDriveRoot( path ); }
		static public bool IsNetworkRoot( string path ) { return ts.IsNetworkRoot( path ); }
		static public bool IsDriveRootNoSlash( string path ) { return ts.IsDriveRootNoSlash( path ); }
		static public bool IsAncestor( string parent, string child ) { return ts.IsAncestor( parent, child ); }
		static public bool IsLastSlash( string path ) { return ts.IsLastSlash( path ); }
		/// <summary>
		/// Three CutLastSlash forms: in place through ref, returning the new string, or writing to
		/// out. The bool forms pass back the traits' result unchanged.
		/// </summary>
		static public bool CutLastSlash( ref string path ) { return ts.CutLastSlash( ref path ); }
		static public string CutLastSlash( string path ) { return ts.CutLastSlash( path ); }
		static public bool CutLastSlash( out string dst, string src ) { return ts.CutLastSlash( out dst, src ); }
		static public string AddLastSlash( string path ) { return ts.AddLastSlash( path ); }
		static public void AddLastSlash( ref string path ) { ts.AddLastSlash( ref path ); }
		static public void AddLastSlash( StringBuilder sb ) { ts.AddLastSlash( sb ); }
		static public string Filename( string path ) { return ts.Filename( path ); }
		static public string FolderPath( string path ) { return ts.FolderPath( path ); }
		/// <summary>
		/// These FolderPath overloads differ only in how the file name is handled: handed back as a
		/// string, handed back as a Filename through out, or passed in as an existing Filename
		/// object.
		/// </summary>
		static public string FolderPath( string path, out string filename ) { return ts.FolderPath( path, out filename ); }
		static public string FolderPath( string path, out Filename filename ) { return ts.FolderPath( path, out filename ); }
		static public string FolderPath( string path, Filename filename ) { return ts.FolderPath( path, filename ); }
		static public string ExistFolderPath( string path ) { return ts.ExistFolderPath( path ); }
		static public string ExistFileOrFolderPath( string path, out bool isFolder ) { return ts.ExistFileOrFolderPath( path, out isFolder ); }
		static public string GetExistAncestor( string path, List<string> entries ) { return ts.GetExistAncestor( path, entries ); }
		static public string GetExistAncestor( string path, List<string> entries, out bool lastSlash ) { return ts.GetExistAncestor( path, entries, out lastSlash ); }
		static public string GetExistAncestor( string path, out string remain ) { return ts.GetExistAncestor( path, out remain ); }
		static public string Append( string x, string y ) { return ts.Append( x, y ); }
		static public void Append( ref string x, string y ) { ts.Append( ref x, y ); }
		static public void Append( StringBuilder sb, string str ) { ts.Append( sb, str ); }
		static public string Car( out string cdr, string path ) { return ts.Car( out cdr, path ); }
		static public string Relative( string path, string root ) { return ts.Relative( path, root ); }
		static public string Resolve( string path, string root ) { return ts.Resolve( path, root ); }
		static public string NormalizedFolderPath( string path ) { return ts.NormalizedFolderPath( path ); }
		static public string NormalizedPath( string path ) { return ts.NormalizedPath( path ); }
		#endregion
	}
}
