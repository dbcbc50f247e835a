/*
 * Line-break helpers: one rewrites every line break in a string to a chosen string, and the other
 * reads one line from a reader and reports whether a break ended it.
 */
using System;
using System.IO;
using System.Text;

namespace BELLERO.Text
{
    public static class TextUtil
    {
        /// <summary>
        /// Any run of consecutive CR and LF characters becomes a single newLine, so blank lines
        /// collapse. Example: a\r\n\r\nb with \n gives a\nb.
        /// </summary>
        public static string UnifyNewLine(string text, string newLine)
        {
            var buffer = new StringBuilder();
            var newLineChars = new Char[] { '\r', '\n' };
            int lastEnd = 0;
            int len = text.Length;
            while (lastEnd < len)
            {
                int p = text.IndexOfAny(newLineChars, lastEnd);
                if (p < 0)
                {
                    buffer.Append(text.Substring(lastEnd));
                    break;
                }
                else
                {
                    buffer.Append(text.Substring(lastEnd, p - lastEnd));
                    buffer.Append(newLine);
                    lastEnd = p;
                    while (lastEnd < len && Array.IndexOf(newLineChars, text[lastEnd]) >= 0)
                        lastEnd++;
                }
            }

            return buffer.ToString();
        }
        /// <summary>
        /// Reads up to CR, LF or CRLF and drops the break. At the end of input isNewLine is false,
        /// so an empty result with false means nothing was left, and a last line without a break
        /// also returns false.
        /// </summary>
        public static string ReadLine(TextReader reader, out bool isNewLine)
        {
            var buf = new StringBuilder();

            while (true)
            {
                int ch = reader.Read();
                if (ch < 0)
                {
                    isNewLine = false;
                    break;
                }
                if (ch == '\r')
                {
                    isNewLine = true;
                    if (reader.Peek() == '\n')
                        reader.Read();
                    break;
                }
                if (ch == '\n')
                {
                    isNewLine = true;
                    break;
                }
                buf.Append((char)ch);
            }

            return buf.ToString();
        }
    }
}
