/*
 * Loads an index template file whose single record holds two or three fields: the text written
 * before the entries, the per-entry body loaded into this object, and an optional text written
 * after. A FirstsvParser splits the fields, and its events fill Prefix, the body and Postfix,
 * throwing on a second record or a wrong field count. Prefix and Postfix share this template's
 * newline, root path and file format, and CreateWriter opens output with that same format.
 */
using System;
using System.IO;
using BELLERO.Text;

namespace HTMLGenerator
{
	/// <summary>
	/// インデックスの定型文。
	/// TemplateText を継承しているがいくつかのファンクションを無効化している。
	/// </summary>
	class IndexTemplateText : TemplateText
	{
		public TemplateText Prefix;
		public TemplateText Postfix;

		/// <summary>
		/// new hides the base method, so it runs only when called through an IndexTemplateText
		/// reference, as GenerateTask does.
		/// </summary>
		public new void FromFile(string path, int defaultCodePage, string defaultNewLine)
		{
			RootPath = path;

			FirstsvParser pr = new FirstsvParser();

			pr.BeginRecord += new XsvEventHandler(BeginRecord);
			pr.NewValue += new XsvEventHandler(NewValue);
			pr.EndRecord += new XsvEventHandler(EndRecord);
			pr.ParseFile(path, defaultCodePage, defaultNewLine);

			// FileFormat still null means BeginRecord never fired, so the file has no record; the
			// parser's format is kept before throwing.
			if (FileFormat == null)
			{
				FileFormat = pr.FileFormat;
				throw new Exception(Properties.Resources.StringErrIndexTemplateNoRecord);
			}
		}

		public void BeginRecord(object sender, XsvEventArgs e)
		{
			FirstsvParser pr = sender as FirstsvParser;
			FileFormat = pr.FileFormat;
			if (e.Row >= 1)
			{
				throw new Exception(Properties.Resources.StringErrIndexTooMatchRecord);
			}
		}

		public void NewValue(object sender, XsvEventArgs e)
		{
			FirstsvParser pr = sender as FirstsvParser;
			switch (e.Col)
			{
			case 0:
				CreateXxfix(out Prefix, e.Text, e.LineNo);
				break;
			case 1:
				StringReader val = new StringReader(e.Text);
				NewLine = pr.FileFormat.NewLine;
				// 改行と InsertIndex 無視!!
				FromReader(val, 1);
				break;
			case 2:
				// 改行と Path 指定無視!
				CreateXxfix(out Postfix, e.Text, e.LineNo);
				break;
			default:
				throw new Exception(Properties.Resources.StringErrIndexTooMatchField);
			}
		}

		public void EndRecord(object sender, XsvEventArgs e)
		{
			if (e.Row >= 1)
			{
				throw new Exception(Properties.Resources.StringErrIndexTooMatchRecord);
			}
			if (e.Col <= 1)
			{
				// A record end that reports Col 0 or 1 is rejected as having too few fields, and
				// one above 3 as having too many.
				throw new Exception(Properties.Resources.StringErrIndexTooFewField);
			}
			else if (e.Col > 3)
			{
				throw new Exception(Properties.Resources.StringErrIndexTooMatchField);
			}
		}

		public new StreamWriter CreateWriter(string path)
		{
			return FileFormat.CreateWriter(path);
		}

		protected void CreateXxfix(out TemplateText t, string text, int lineNo)
		{
			t = new TemplateText();
			// Each fragment copies FileFormat, so BeginRecord must already have set it before
			// NewValue reaches here.
			t.NewLine = FileFormat.NewLine;
			t.RootPath = Path;
			t.FileFormat = FileFormat;
			using (StringReader reader = new StringReader(text))
			{
				t.FromReader(reader, lineNo);
			}
		}
	}
}
