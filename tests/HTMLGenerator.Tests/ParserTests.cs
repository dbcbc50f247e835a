/*
 * Tests the text readers. It covers the CSV and separator-line parsers, driven through their
 * BeginRecord and NewValue events, and TextFileFormat's detection of code page, BOM and newline.
 * Each input is written into a TempDir, so every file is removed when the test ends.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BELLERO.Text;
using Xunit;

namespace HTMLGenerator.Tests
{
	public class ParserTests
	{
		/// <summary>
		/// Rebuilds rows from parser events and relies on BeginRecord coming before each record's
		/// values, since NewValue appends to the last list.
		/// </summary>
		static List<List<string>> Parse(XsvParser parser, string path, string newLine)
		{
			var rows = new List<List<string>>();
			parser.BeginRecord += (s, e) => rows.Add(new List<string>());
			parser.NewValue += (s, e) => rows[rows.Count - 1].Add(e.Text);
			// The file is read as UTF-8 with CRLF line ends, and newLine is what joins the lines
			// inside a value that spans lines.
			Assert.True(parser.ParseFile(path, 65001, "\r\n", newLine));
			return rows;
		}

		[Fact]
		public void CsvQuotedFieldsSpanLinesAndTakeTheGivenNewline()
		{
			using (var dir = new TempDir())
			{
				// The quoted Body crosses a CRLF and holds doubled quotes; each pair comes out as
				// one quote, and the line break comes out as the given \n.
				string path = dir.Write("d.csv", "Name,Body\r\na,\"l1\r\nl2, \"\"q\"\"\"\r\nb,x\r\n");
				var rows = Parse(new VbParser { Delimiters = "," }, path, "\n");
				Assert.Equal(new[] { "Name|Body", "a|l1\nl2, \"q\"", "b|x" }, rows.Select(r => string.Join("|", r)));
			}
		}

		/// <summary>
		/// The first line is the separator. One separator line ends a value, two in a row end a
		/// record, and a value's inner lines are joined with newLine, or kept as CRLF when it is
		/// null. A last value with no closing separator still counts, and a file holding only a
		/// separator yields no rows.
		/// </summary>
		[Theory]
		[InlineData("--\r\nName\r\n--\r\nBody\r\n--\r\n--\r\na\r\n--\r\nl1\r\nl2\r\n--\r\n", null, "Name|Body;a|l1\r\nl2")]
		[InlineData("==\nName\n==\n==\na\n==\nl1\nl2", "\r\n", "Name;a|l1\r\nl2")]
		[InlineData("--\r\n", null, "")]
		public void SeparatorLinesSplitValuesAndRecords(string text, string newLine, string expected)
		{
			using (var dir = new TempDir())
			{
				var rows = Parse(new FirstsvParser(), dir.Write("d.txt", text), newLine);
				Assert.Equal(expected, string.Join(";", rows.Select(r => string.Join("|", r))));
			}
		}

		/// <summary>
		/// A BOM decides the code page and sets Bom. Without one, the fallback 932 passed to
		/// FromFile is reported. The newline is the first one found, or the fallback "default" when
		/// the text has none.
		/// </summary>
		[Theory]
		[InlineData("a\nb", 65001, true, 65001, "\n")]
		[InlineData("a\r\nb", 1200, true, 1200, "\r\n")]
		[InlineData("a\rb", 1201, true, 1201, "\r")]
		[InlineData("《a》\r\nb", 1200, true, 1200, "\r\n")]
		[InlineData("「a」\r\nb", 1201, true, 1201, "\r\n")]
		[InlineData("a\rb", 65001, false, 932, "\r")]
		[InlineData("a\r\nb", 65001, false, 932, "\r\n")]
		[InlineData("ab", 65001, false, 932, "default")]
		public void TextFileFormatDetectsBomAndFirstNewline(string text, int codePage, bool bom, int expectedCodePage, string expectedNewLine)
		{
			using (var dir = new TempDir())
			{
				var encoding = Encoding.GetEncoding(codePage);
				var bytes = (bom ? encoding.GetPreamble() : new byte[0]).Concat(encoding.GetBytes(text)).ToArray();
				string path = dir.File("t.txt");
				System.IO.File.WriteAllBytes(path, bytes);
				var format = TextFileFormat.FromFile(path, 932, "default");
				Assert.Equal(expectedCodePage, format.CodePage);
				Assert.Equal(bom, format.Bom);
				Assert.Equal(expectedNewLine, format.NewLine);
			}
		}
	}
}
