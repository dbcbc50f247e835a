using System.Windows.Forms;

namespace BELLERO
{
	/// <summary>
	/// Signature for handlers that receive a HandleEventArgs.
	/// </summary>
	public delegate void HandleEventHandler(object sender, HandleEventArgs e);


} // </namespace BELLERO>

// EOF
