using System.Drawing;
using System.Windows.Forms;

namespace BELLERO
{
	public static class FontUtil
	{
		/// <summary>
		/// Gives control the face of font, sized so that its ascent in pixels matches the current
		/// font's, so text keeps its baseline and height in the designer layout.
		/// </summary>
		public static void ChangeFontUseAscent(Control control, Font font)
		{
			Font old = control.Font;
			float size = font.Size * Ascent(old) / Ascent(font);
			control.Font = new Font(font.FontFamily, size, old.Style, font.Unit);
		}

		/// <summary>
		/// Gives control the face of font and keeps its own size and style.
		/// </summary>
		public static void ChangeFontNoSize(Control control, Font font)
		{
			Font old = control.Font;
			control.Font = new Font(font.FontFamily, old.Size, old.Style, old.Unit);
		}

		/// <summary>
		/// The ascent in the font's own unit.
		/// </summary>
		static float Ascent(Font font)
		{
			FontFamily family = font.FontFamily;
			return font.Size * family.GetCellAscent(font.Style) / family.GetEmHeight(font.Style);
		}
	}

	/// <summary>
	/// One Font a size, in the face of the system's dialog font, shared by the program's forms.
	/// </summary>
	public class FontPool
	{
		static FontPool singleton = new FontPool();
		public static FontPool Get { get { return singleton; } }

		protected System.Collections.Generic.Dictionary<float, Font> fonts = new System.Collections.Generic.Dictionary<float, Font>();

		public Font GetFont(float sizeInPoints)
		{
			Font font;
			if (!fonts.TryGetValue(sizeInPoints, out font))
			{
				font = new Font(SystemFonts.MessageBoxFont.FontFamily, sizeInPoints, FontStyle.Regular, GraphicsUnit.Point);
				fonts.Add(sizeInPoints, font);
			}
			return font;
		}
	}
}
