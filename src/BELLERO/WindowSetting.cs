using System.Drawing;

namespace BELLERO
{
	/// <summary>
	/// The stored state of a window, read and written by FullscreenManager. Public members and a
	/// parameterless constructor, for XmlSerializer.
	/// </summary>
	public class WindowSetting
	{
		public Rectangle NormalBounds;
		public bool IsMaximized;
		public bool IsFullscreen;
	}
}
