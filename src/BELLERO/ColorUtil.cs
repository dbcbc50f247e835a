/*
 * Builds an opaque gray with all three channels equal to value, which must lie between 0 and 255
 * or Color.FromArgb throws.
 */
using System.Drawing;

namespace BELLERO
{
    public static class ColorUtil
    {
        public static Color Gray(int value)
        {
            return Color.FromArgb(value, value, value);
        }
    }
}
