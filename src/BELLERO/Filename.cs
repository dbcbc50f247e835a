namespace BELLERO
{
	/// <summary>
	/// The parts of a file name; "data.csv" has the Ext ".csv".
	/// </summary>
	public class Filename
	{
		/// <summary>
		/// The extension with its dot, or "" when the name has none.
		/// </summary>
		public string Ext = "";

		public void SetString(string filename)
		{
			int dot = filename.LastIndexOf('.');
			Ext = dot < 0 ? "" : filename.Substring(dot);
		}
	}
}
