/*
 * Parses a delimited text file with the Visual Basic TextFieldParser and reports it through the
 * XsvParser record events. ParseFile detects the file's encoding, then FromParser reads record by
 * record. Each record raises a begin event, one value event per field with its line breaks
 * rewritten to newLine, and an end event. An event that sets Cancel stops parsing and makes the
 * result false; true means every record was read.
 */
using Microsoft.VisualBasic.FileIO;
using System.IO;

namespace BELLERO.Text
{
    class VbParser : XsvParser
    {
        /// <summary>
        /// Passed to SetDelimiters as a single delimiter string.
        /// </summary>
        public string Delimiters;

        public override void Reset()
        {
            base.Reset();
        }

        public override bool ParseFile(string path, int defaultCodePage, string defaultNewLine, string newLine)
        {
            Reset();

            FileFormat = TextFileFormat.FromFile(path, defaultCodePage, defaultNewLine);
            var encoding = FileFormat.GetEncoding();
            // The stream is opened separately from the parser so Args can report read progress
            // against StreamLength. It only reads, so a read-only file or one that another
            // program is writing can be parsed.
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (var parser = new TextFieldParser(stream, encoding))
                {
                    return FromParser(stream, parser, newLine);
                }
            }
        }
        public bool FromParser(FileStream stream, TextFieldParser parser, string newLine)
        {
            StreamLength = stream.Length;
            parser.TextFieldType = FieldType.Delimited;
            parser.SetDelimiters(Delimiters);

            lineNo = 1;
            while (!parser.EndOfData)
            {
                string[] fields = parser.ReadFields();
                int colCount = fields.Length;
                // Records with no fields raise no events and do not advance rowNo.
                if (colCount == 0)
                    continue;

                var recBegin = Args(stream, null);
                OnBeginRecord(recBegin);
                if (recBegin.Cancel)
                    return false;

                colNo = 0;
                while (colNo < colCount)
                {
                    var text = TextUtil.UnifyNewLine(fields[colNo], newLine);
                    var value = Args(stream, text);
                    OnNewValue(value);
                    if (value.Cancel)
                        return false;

                    colNo++;
                }

                var recEnd = Args(stream, null);
                OnEndRecord(recEnd);
                if (recEnd.Cancel)
                    return false;

                // The line number is taken from the parser after each record rather than counted,
                // so a field spanning several lines does not throw it off.
                lineNo = (int)parser.LineNumber;
                rowNo++;
            }
            return true;
        }
    }
}
