using System.Drawing;
using System.Drawing.Imaging;

namespace BELLERO
{
	class ImageUtil
	{
		public static Image Alpha(Image src, float alpha) {
			// Returns the same instance, not a copy, when no transparency is needed.
			if (alpha >= 1.0f){ return src; }
			
			Bitmap bmp = new Bitmap(src.Width, src.Height);
			using (Graphics g = Graphics.FromImage(bmp))
			{
				// If we directly use Graphics.DrawImage,
				// we will stumble on palette problem.
				
				// Draw the image with color transformation
				ColorMatrix cm = new ColorMatrix();
				cm.Matrix00 = 1.0f;
				cm.Matrix11 = 1.0f;
				cm.Matrix22 = 1.0f;
				// Scales only the alpha channel; for example 0.5 halves every pixel's opacity.
				cm.Matrix33 = alpha;
				cm.Matrix44 = 1.0f;
				using (ImageAttributes attr = new ImageAttributes())
				{
					attr.SetColorMatrix(cm);
					g.DrawImage(src, 
					            new Rectangle(0, 0, src.Width, src.Height),
					            0, 0, src.Width, src.Height,
					            GraphicsUnit.Pixel, 
					            attr);
				}
			}
			return bmp;
		}
	}
}
