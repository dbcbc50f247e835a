namespace BELLERO
{
	/// <summary>
	/// Path helpers with URI rules, forwarding to one shared PathTraitsUri as PathUtil does.
	/// </summary>
	public class UriUtil
	{
		static PathTraitsUri ts = new PathTraitsUri();
		static public PathTraitsUri Traits { get { return ts; } }
		static public string FolderPath( string url, out string filename ) { return ts.FolderPath( url, out filename ); }
		static public void Append( ref string x, string y ) { ts.Append( ref x, y ); }
	}
}
