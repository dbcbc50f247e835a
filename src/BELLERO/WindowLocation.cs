namespace BELLERO
{
	public enum WindowLocationType
	{
		/// <summary>
		/// The system places the window.
		/// </summary>
		Default,
		/// <summary>
		/// The window goes back to the stored bounds, once there are any.
		/// </summary>
		Custom,
	}

	/// <summary>
	/// Where a main window opens.
	/// </summary>
	public class WindowLocation : WindowSetting
	{
		public WindowLocationType Type;

		public WindowLocation()
		{
		}

		public WindowLocation(WindowLocationType type)
		{
			Type = type;
		}
	}
}
