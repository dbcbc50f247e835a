/*
 * Holds a text file's code page, line-break string and byte-order-mark flag, detects them from the
 * file's first bytes, and turns them into an Encoding for reading and a StreamWriter for writing.
 * FromFile starts from the caller's defaults and replaces the code page when a BOM is found. It
 * then scans for the first line break to choose CRLF, CR or LF. GetEncoding and CreateWriter use
 * the result, so output keeps the source's encoding and BOM setting.
 */
using System.IO;
using System.Text;

namespace BELLERO.Text
{
    public class TextFileFormat
    {
        public int CodePage = 932;
        public string NewLine = "\r\n";
        /// <summary>
        /// Passed to the encodings GetEncoding builds for 1200, 1201 and 65001, where it decides
        /// whether a BOM is written.
        /// </summary>
        public bool Bom;

        /// <summary>
        /// 1200 and 1201 map to little- and big-endian UTF-16, and 65001 to UTF-8; other code pages
        /// come from Encoding.GetEncoding.
        /// </summary>
        public Encoding GetEncoding()
        {
            if (CodePage == 1200)
                return new UnicodeEncoding(false, Bom);
            if (CodePage == 1201)
                return new UnicodeEncoding(true, Bom);
            if (CodePage == 65001)
                return new UTF8Encoding(Bom);
            return Encoding.GetEncoding(CodePage);
        }

        public static TextFileFormat FromFile(string path, int defaultCodePage, string defaultNewLine)
        {
            var format = new TextFileFormat();
            format.CodePage = defaultCodePage;
            format.NewLine = defaultNewLine;

            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                var buffer = new byte[256];
                int length = 0;
                int read = 0;
                int state = 0;
                // Reads 256 bytes at a time. length counts the bytes already scanned, so the BOM
                // checks apply only to the first chunk, and state carries a CR at the end of one
                // chunk into the next.
                while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    if (length == 0 && read >= 2)
                    {
                        if (buffer[0] == 0xFF && buffer[1] == 0xFE)
                        {
                            format.CodePage = 1200;
                            format.Bom = true;
                        }
                        else if (buffer[0] == 0xFE && buffer[1] == 0xFF)
                        {
                            format.CodePage = 1201;
                            format.Bom = true;
                        }
                    }
                    if (length == 0 && read >= 3 && buffer[0] == 0xEF && buffer[1] == 0xBB && buffer[2] == 0xBF)
                    {
                        format.CodePage = 65001;
                        format.Bom = true;
                    }

                    // UTF-16 is scanned one code unit at a time: a unit whose high byte is zero
                    // stands for its low byte and any other unit for 0xFF, so a byte inside a
                    // character such as U+300D is not taken for CR or LF.
                    if (format.CodePage == 1200 || format.CodePage == 1201)
                    {
                        // The code page tested here may be the caller's default, so a UTF-16 file
                        // without a BOM is still compacted when 1200 or 1201 is passed.
                        int units = 0;
                        for (int i = 0; i + 1 < read; i += 2)
                        {
                            byte high = buffer[format.CodePage == 1200 ? i + 1 : i];
                            byte low = buffer[format.CodePage == 1200 ? i : i + 1];
                            buffer[units++] = high == 0 ? low : (byte)0xFF;
                        }
                        read = units;
                    }

                    // State 0 looks for a break. After a CR (state 1), an LF means CRLF and any
                    // other byte means CR. A zero byte after a CR moves to state 2, where the
                    // following byte decides instead.
                    for (int i = 0; i < read; i++)
                    {
                        if (state == 1)
                        {
                            if (buffer[i] == '\n')
                            {
                                format.NewLine = "\r\n";
                                return format;
                            }
                            if (buffer[i] == '\0')
                            {
                                state++;
                                continue;
                            }
                            format.NewLine = "\r";
                            return format;
                        }
                        else if (state == 2)
                        {
                            if (buffer[i] == '\n')
                                format.NewLine = "\r\n";
                            else
                                format.NewLine = "\r";
                            return format;
                        }
                        else if (buffer[i] == '\r')
                        {
                            state = 1;
                        }
                        else if (buffer[i] == '\n')
                        {
                            // A bare LF is the first line break, so the file uses LF.
                            format.NewLine = "\n";
                            return format;
                        }
                    }
                    length += read;
                }
            }
            // A file with no line break keeps the caller's default.
            return format;
        }

        /// <summary>
        /// Overwrites the file using GetEncoding, so for the Unicode code pages a BOM is written
        /// only when Bom is set.
        /// </summary>
        public StreamWriter CreateWriter(string path)
        {
            Encoding encoding = GetEncoding();
            return new StreamWriter(path, false, encoding);
        }
    }
}
