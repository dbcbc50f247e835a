/*
 * Three-way comparison returning 1, -1 or 0; integer arguments such as byte and int bind to the
 * long overload.
 */
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

namespace BELLERO
{
    public static class CompareUtil
    {
        public static int Compare(long a, long b)
        {
            if (a > b) { return 1; }
            if (a < b) { return -1; }
            return 0;
        }

        public static int Compare(double a, double b)
        {
            // A NaN on either side is neither greater nor less, so it compares as 0.
            if (a > b) { return 1; }
            if (a < b) { return -1; }
            return 0;
        }
    }
}
