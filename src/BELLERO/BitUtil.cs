/*
 * Helpers for bit masks and BitArray. They set and test mask bits, parse hyphen-separated hex
 * bytes, and convert between a BitArray and runs of equal bits expressed as CharacterRange (First,
 * Length). BitArrayToRanges and RangesToBitArray invert each other for the same flag when the
 * ranges fit the size.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Drawing;

namespace BELLERO
{
    public static class BitUtil
    {
        /// <summary>
        /// Sets or clears every bit of mask; for example Set(0x0F, 0x03, false) gives 0x0C.
        /// </summary>
        public static uint Set(uint x, uint mask, bool value)
        {
            if (value) { return x | mask; }
            return x & ~mask;
        }

        // testは対象ビットが全て1の場合にtrueを返す。判定に使うビットが全て1でないといけない。
        // Containsは判定に使うビットが一つでも1なら、trueを返す。
        public static bool Test(uint x, uint mask)
        {
            // With mask 0 the result is always true, while Contains gives false for it.
            return (x & mask) == mask;
        }

        public static bool Contains(uint x, uint mask)
        {
            return (x & mask) != 0;
        }

        /// <summary>
        /// Parses text such as '0A-ff-10' into {0x0A, 0xFF, 0x10}, the format ByteUtil.ToString
        /// produces with '-'; each part must parse as a hex byte or Convert.ToByte throws.
        /// </summary>
        public static byte[] FromString(string text) // ハイフン区切りの16進数表記の数値から、バイト配列を作成する。
        {
            string[] cols = text.Split('-');
            byte[] ret = new byte[cols.Length];
            for (int i = 0; i < cols.Length; ++i)
            {
                ret[i] = Convert.ToByte(cols[i], 16);
            }
            return ret;
        }

        public static string ToStr(BitArray ba)
        {
            // Null gives the text '(null)' rather than an exception.
            if (ba == null) { return "(null)"; }
            StringBuilder ret = new StringBuilder();
            foreach (bool it in ba)
            {
                ret.Append(it ? "1" : "0");
            }
            return ret.ToString();
        }

        public static CharacterRange[] TrueRanges(BitArray ba)
        {
            return BitArrayToRanges(ba, true);
        }

        public static CharacterRange[] FalseRanges(BitArray ba)
        {
            return BitArrayToRanges(ba, false);
        }

        /// <summary>
        /// Scans once, counting the current run of flag bits and emitting it when a different bit
        /// ends it; the last run is flushed after the loop. For 0110111 with flag true the result
        /// is (1,2) and (4,3).
        /// </summary>
        public static CharacterRange[] BitArrayToRanges(BitArray ba, bool flag)
        {
            if (ba == null || ba.Length == 0) { return new CharacterRange[0]; }
            List<CharacterRange> ret = new List<CharacterRange>();
            int n = ba.Length;
            int cnt = 0;
            for (int i = 0; i < n; ++i)
            {
                if (ba[i] == flag)
                {
                    ++cnt;
                }
                else
                {
                    if (cnt > 0) { ret.Add(new CharacterRange(i - cnt, cnt)); }
                    cnt = 0;
                }
            }
            if (cnt > 0) { ret.Add(new CharacterRange(n - cnt, cnt)); }
            return ret.ToArray();
        }

        public static BitArray RangesToBitArray(int size, CharacterRange[] ranges, bool flag)
        {
            // Starts with every bit set to !flag and writes flag over each range; a range reaching
            // past size makes the BitArray indexer throw.
            var ret = new BitArray(size, !flag);
            if (ranges == null) { return ret; }
            foreach (var r in ranges)
            {
                for (int i = 0; i < r.Length; ++i)
                {
                    ret[r.First + i] = flag;
                }
            }
            return ret;
        }

        public static bool Equals(BitArray a, BitArray b)
        {
            // Two nulls are equal, while one null is unequal to anything.
            if (a == null || b == null) { return a == b; }
            if (a.Length != b.Length) { return false; }
            int n = a.Length;
            for (int i = 0; i < n; ++i)
            {
                if (a[i] != b[i]) { return false; }
            }
            return true;
        }
    }
}
