using System.Drawing;

namespace BELLERO
{
	public static class SizeUtil
	{
		/// <summary>
		/// The location that centres size on outer.
		/// </summary>
		public static Point Centering(Rectangle outer, Size size)
		{
			return new Point(
				outer.X + (outer.Width - size.Width) / 2,
				outer.Y + (outer.Height - size.Height) / 2);
		}

		/// <summary>
		/// Moves rect, keeping its size, so that it lies inside area; a rect larger than area is
		/// aligned to area's left or top edge.
		/// </summary>
		public static void Bound(ref Rectangle rect, Rectangle area)
		{
			if (rect.Right > area.Right) { rect.X = area.Right - rect.Width; }
			if (rect.Bottom > area.Bottom) { rect.Y = area.Bottom - rect.Height; }
			if (rect.X < area.X) { rect.X = area.X; }
			if (rect.Y < area.Y) { rect.Y = area.Y; }
		}

		public static bool IsSize(Rectangle rect)
		{
			return rect.Width > 0 && rect.Height > 0;
		}

		public static Rectangle ForceInside(Rectangle rect, Rectangle area)
		{
			Bound(ref rect, area);
			return rect;
		}
	}
}
