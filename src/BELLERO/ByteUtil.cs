/*
 * Byte-level helpers: integer power, building and slicing bits, zero checks, in-place copies, hex
 * formatting, length-first comparison, and Base64 of UTF-8 text.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

namespace BELLERO
{
    public class ByteUtil
    {
        public static int Pow(int x, int y)
        {
            // Uses repeated multiplication; a y of 0 or less yields 1, and Pow(2, 10) gives 1024.
            int ret = 1;
            for (int i = 0; i < y; ++i) { ret *= x; }
            return ret;
        }

        // low以下、high以上の2バイトからIntを作成。
        public static int MakeWord(byte low, byte high)
        {
            // MakeWord(0x34, 0x12) gives 0x1234.
            return (high << 8) + low;
        }

        public static int ExtractBits(byte value, int bitShift, int bitCount)
        {
            // Builds a mask of bitCount ones, then applies it after shifting right;
            // ExtractBits(0xB4, 2, 3) is (180 >> 2) & 7 = 45 & 7 = 5.
            int mask = 0;
            for (int i = 0; i < bitCount; ++i)
            {
                mask <<= 1;
                mask |= 1;
            }
            return (value >> bitShift) & mask;
        }

        // bitはひとつのビットが立っていると仮定する。
        public static bool Test(byte value, byte bit)
        {
            return (value & bit) == bit;
        }

        public static bool IsZero(byte[] buffer, int offset, int size)
        {
            for (int i = 0; i < size; ++i)
            {
                if (buffer[offset + i] != 0) { return false; }
            }
            return true;
        }

        public static void Copy(byte[] buffer, int src, int dst, int size)
        {
            // overlapを全く考慮していない。
            for (int i = 0; i < size; ++i)
            {
                buffer[dst + i] = buffer[src + i];
            }
        }

        public static string ToString(byte[] data, string sep)
        {
            var sb = new StringBuilder();
            for (int i = 0, n = data.Length; i < n; ++i)
            {
                if (i > 0) { sb.Append(sep); }
                // Each byte becomes two uppercase hex digits, so {0x0A, 0xFF} with '-' gives
                // '0A-FF'.
                sb.Append(data[i].ToString("X2"));
            }
            return sb.ToString();
        }

        public static int Compare(byte[] x, byte[] y)
        {
            // Length decides first, so a shorter array sorts before a longer one whatever its
            // bytes; equal lengths compare byte by byte.
            int a = CompareUtil.Compare(x.Length, y.Length);
            if (a != 0) { return a; }
            for (int i = 0, n = x.Length; i < n; ++i)
            {
                a = CompareUtil.Compare(x[i], y[i]);
                if (a != 0) { return a; }
            }
            return 0;
        }

        public static string Utf8_64(string str)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(str));
        }
    }
}
