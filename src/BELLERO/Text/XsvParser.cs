/*
 * Defines the base class for parsers that turn a file into records and cell values, reported
 * through cancellable BeginRecord, NewValue and EndRecord events. Subclasses update the protected
 * line, row and column counters as they read, and the Args helpers copy those counters and a
 * position into fresh event arguments.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace BELLERO.Text
{
	/// <summary>
	/// XlsParser checks the inherited Cancel after each event and stops parsing with false when a
	/// handler sets it.
	/// </summary>
	public class XsvEventArgs: System.ComponentModel.CancelEventArgs
	{
		public string Text;
		public long StreamPos;
		public int LineNo= -1;
		public int Row= -1;
		public int Col= -1;
	}

	public delegate void XsvEventHandler(object sender, XsvEventArgs e);

	public abstract class XsvParser
	{
		public TextFileFormat FileFormat;

		protected int lineNo= 0;
		protected int rowNo= 0;
		protected int colNo= 0;
		public long StreamLength= 0;

		public virtual void Reset()
		{
			lineNo= 0;
			rowNo= 0;
			colNo= 0;
			StreamLength= 0;
		}

		public abstract bool ParseFile(string path, int defaultCodePage, string defaultNewLine, string newLine);
		/// <summary>
		/// Passes null as the target newline.
		/// </summary>
		public bool ParseFile(string path, int defaultCodePage, string defaultNewLine)
		{
			return ParseFile(path, defaultCodePage, defaultNewLine, null);
		}

		protected XsvEventArgs Args(StreamReader reader, string text)
		{
			return Args(reader.BaseStream, text);
		}

		protected XsvEventArgs Args(Stream stream, string text)
		{
			var e= new XsvEventArgs();
			e.LineNo= lineNo;
			e.Row= rowNo;
			e.Col= colNo;
			e.Text= text;

			try
			{
				e.StreamPos= stream.Position;
				Log.Puts("Pos: " + e.StreamPos);
			}
			catch (Exception exp)
			{
				// If the stream position can't be read, the position falls back to StreamLength,
				// so progress shows as complete.
				e.StreamPos= StreamLength;
				Log.Puts(exp.ToString());
			}

			return e;
		}

		protected XsvEventArgs Args(long streamPos, string text)
		{
			var e= new XsvEventArgs();
			e.LineNo= lineNo;
			e.Row= rowNo;
			e.Col= colNo;
			e.Text= text;
			e.StreamPos= streamPos;

			return e;
		}

		public event XsvEventHandler BeginRecord;
		public event XsvEventHandler NewValue;
		public event XsvEventHandler EndRecord;

		/// <summary>
		/// Each event is raised only when a handler is attached.
		/// </summary>
		protected virtual void OnBeginRecord(XsvEventArgs e)
		{
			if (BeginRecord != null)
				BeginRecord(this, e);
		}

		protected virtual void OnNewValue(XsvEventArgs e)
		{
			if (NewValue != null)
				NewValue(this, e);
		}

		protected virtual void OnEndRecord(XsvEventArgs e)
		{
			if (EndRecord != null)
				EndRecord(this, e);
		}
	}
} // </namespace BELLERO.Text>
