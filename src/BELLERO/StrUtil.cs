using System.Collections.Generic;
using System.Text;

namespace BELLERO
{
	public static class StrUtil
	{
		/// <summary>
		/// Takes src only when it is set, so a null or empty src keeps dst.
		/// </summary>
		public static void CopyIf(ref string dst, string src)
		{
			if (!string.IsNullOrEmpty(src))
			{
				dst = src;
			}
		}

		/// <summary>
		/// Joins the items with separator; lastSeparator also ends the result with one, e.g. {"a",
		/// "b"} with "\" gives "a\b", or "a\b\" with lastSeparator.
		/// </summary>
		public static string Cat(List<string> list, string separator, bool lastSeparator)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < list.Count; ++i)
			{
				if (i > 0) { sb.Append(separator); }
				sb.Append(list[i]);
			}
			if (lastSeparator) { sb.Append(separator); }
			return sb.ToString();
		}

		/// <summary>
		/// Appends the first line of text, cut to maxLength characters.
		/// </summary>
		public static void Append(StringBuilder sb, string text, string newLine, int maxLength)
		{
			if (text == null) { return; }
			int end = text.IndexOf(newLine);
			if (end < 0) { end = text.Length; }
			if (end > maxLength) { end = maxLength; }
			sb.Append(text, 0, end);
		}

		/// <summary>
		/// The index of the first character in text[start .. start + count) that is none of chars,
		/// or -1 when every one of them is.
		/// </summary>
		public static int IndexOfNotAny(string text, char[] chars, int start, int count)
		{
			for (int i = start, end = start + count; i < end; ++i)
			{
				if (System.Array.IndexOf(chars, text[i]) < 0)
				{
					return i;
				}
			}
			return -1;
		}
	}
}
