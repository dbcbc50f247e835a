/*
 * Turns each row of a data file into an output file rendered from a template, and can also build
 * one index file from an index template. _ExecImpl reads the newline style and both templates,
 * then feeds the data file through a parser whose BeginRecord, NewValue and EndRecord events fill
 * valueNames from the header row and append rows to records. records is a sliding window in which
 * records[1] is the record being output, with records[0] before it and records[2] after it, so
 * templates and file names can look at neighbours. A record is processed only once the next one
 * has ended, and EndFile pushes a blank record to flush the last one. Each output is written to a
 * temp file and copied only where it differs, which counts toward UpdateCount and marks its
 * Result. stage records the running phase, so ExecImpl can wrap errors with the phase, record and
 * line.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using BELLERO;
using BELLERO.Text;

namespace HTMLGenerator
{
	internal class GenerateTask : BELLERO.Task
	{
		// 設定。
		public string TemplatePath;
		public string IndexTemplatePath;
		public string DataPath;
		public string SavePath;
		public string FnamePostfix;
		public string IndexFname;
		/// <summary>
		/// Zero-based column whose value, after FnamePostfix is appended, is rendered as the output
		/// file name.
		/// </summary>
		public int FnameCol;
		/// <summary>
		/// When true, data row 1 (the row after the header) feeds the index template instead of
		/// producing a record.
		/// </summary>
		public bool UseFirstRowAsIndex;

		// 内部ステータス、設定。
		public int TemplateCodePage = Default.TemplateCodePage;
		public int IndexTemplateCodePage = Default.IndexTemplateCodePage;
		public int DataCodePage = Default.DataCodePage;
		public TemplateText Template;
		public IndexTemplateText IndexTemplate;
		protected string IndexTempPath;

		protected string newLine;
		/// <summary>
		/// 0 before parsing, 1 and 2 inside BeginRecord and NewValue, 3 while a record is output, 4
		/// after the data ends; ExecImpl picks the error text from it.
		/// </summary>
		protected int stage;

		// BeginRecord 間の情報でいいのもある。
		protected XsvEventArgs args; // 現在行
		/// <summary>
		/// Args of the most recently begun row; args trails it by one, so args belongs to the
		/// record in records[1].
		/// </summary>
		protected XsvEventArgs nextArgs;
		protected XsvEventArgs nowArgs; // 予見の対象

		// それ以外。
		protected StreamWriter indexWriter;
		protected List<string> valueNames = new List<string>();
		protected List<string> indexRecord = new List<string>();
		protected List<List<string>> records = new List<List<string>>();

		public Results Results = new Results();
		public int UpdateCount;
		/// <summary>
		/// Negative means no limit; otherwise at most this many records are output, counted by
		/// RecordIndexWithoutIndex.
		/// </summary>
		public int MaxRecord = -1;

		/// <summary>
		/// Number of the record being output; it starts at -1 when an index is built, so the index
		/// head takes the first slot.
		/// </summary>
		protected int RecordIndex;
		/// <summary>
		/// Counts rows as they begin: starting at -2 makes the header row -1 and the first data row
		/// 0.
		/// </summary>
		protected int RecordIndexNow = -1;

		public int RecordIndexWithoutIndex
		{
			get
			{
				// Example: with an index row, RecordIndex 1 is the first data record, so this
				// gives 0.
				return UseFirstRowAsIndex ? RecordIndex - 1 : RecordIndex;
			}
		}

		// n番目のレコードの番号。
		public int RecordIndexNonNegative
		{
			get
			{
				return RecordIndex >= 0 ? RecordIndex : 0;
			}
		}

		// 全体の大雑把な位置。
		public long StreamPos;
		public long StreamLength;

		//--------------------------------------------------------

		public override bool ExecImpl()
		{
			try
			{
				return _ExecImpl();
			}
			catch (Exception e)
			{
				switch (stage)
				{
				case 0:
					throw ExceptionInit(e);
				case 1:
				case 2:
					// Errors inside parser events report the row the parser is on, not the record
					// being output.
					throw Exception(e, nowArgs, RecordIndexNow);
				case 3:
					// Errors while outputting report the record in records[1], through args.
					throw Exception(e, args, RecordIndex);
				case 4:
					throw ExceptionQuit(e);
				default:
					throw e;
				}
			}
			finally
			{
				// A cancelled or failed run leaves no index temp file behind either.
				if (IndexTempPath != null)
				{
					File.Delete(IndexTempPath);
				}
			}
		}

		public bool _ExecImpl()
		{
			// 改行は最初のファイルを優先。エラーはおおよそ逆順。
			newLine = ReadNewLine();

			if (!ReadTemplate())
			{
				return false;
			}

			if (!ReadIndexTemplate())
			{
				return false;
			}

			if (Template == null && IndexTemplate == null)
			{
				throw new Exception(Properties.Resources.StringErrNoTemplate);
			}

			// ヘッダーの項目名を除いた値。
			RecordIndex = (IndexTemplate != null) ? -1 : 0;
			RecordIndexNow = -2;
			StreamPos = 0;
			StreamLength = 0;

			indexWriter = null;
			indexRecord = new List<string>();
			records = new List<List<string>>();
			records.Add(new List<string>()); // 先頭を空行にして差し替えながら増やしていく。

			if (IndexTemplate != null)
			{
				// The index is built in a temp file and copied to SavePath only after parsing, so
				// an unchanged index leaves the real file untouched.
				IndexTempPath = Path.GetTempFileName();
				indexWriter = IndexTemplate.CreateWriter(IndexTempPath);
			}

			// A null indexWriter is allowed by using; the writer is disposed at the end of the
			// block, before the index temp file is copied.
			using (indexWriter)
			{
				// 解析器を作ってデータファイルを解析する。

				XsvParser pr = CreateParser(DataPath);
				pr.BeginRecord +=new XsvEventHandler(BeginRecord);
				pr.NewValue +=new XsvEventHandler(NewValue);
				pr.EndRecord +=new XsvEventHandler(EndRecord);

				// False ends the run here, skipping EndFile, the postfix and the index copy.
				if (!pr.ParseFile(DataPath, DataCodePage, "\r\n", newLine))
				{
					return false;
				}
				EndFile();
				stage = 4;

				if (indexWriter != null)
				{
					if (IndexTemplate.Postfix != null)
					{
						IndexTemplate.Postfix.Write(indexWriter, valueNames, indexRecord);
					}
				}

			}

			if (IndexTemplate != null)
			{
				// 保存先に出力。
				Result result = this.Results[0];
				string indexRealPath = PrecreateFile(result.Fname);
				if (FileUtil.CopyIfNotEq(IndexTempPath, indexRealPath))
				{
					UpdateCount++;
					result.Updated = true;
				}
				// The finally in ExecImpl deletes the same path again; File.Delete does not throw
				// when the file is already gone.
				File.Delete(IndexTempPath);
			}

			return true;
		}

		protected string ReadNewLine(string path, int codePage, string errFmt)
		{
			if (path == null)
			{
				// A missing path contributes no newline, which ReadNewLine() treats as no
				// preference.
				return "";
			}
			try
			{
				TextFileFormat format;
				format = TextFileFormat.FromFile(path, codePage, "");
				return format.NewLine;
			}
			catch (Exception e)
			{
				throw new Exception(string.Format(errFmt, e.Message));
			}
		}

		protected string ReadNewLine()
		{
			string t = ReadNewLine(
				TemplatePath,
				TemplateCodePage,
				Properties.Resources.StringErrReadTemplate
			);

			string i = ReadNewLine(
				IndexTemplatePath,
				IndexTemplateCodePage,
				Properties.Resources.StringErrReadIndexTemplate
			);

			bool ti = !string.IsNullOrEmpty(t);
			bool ii = !string.IsNullOrEmpty(i);

			// Example: template CRLF with no index template gives CRLF; CRLF against LF throws; no
			// newline from either gives CRLF.
			if (ti && !ii)
			{
				return t;
			}
			else if (!ti && ii)
			{
				return i;
			}
			else if (!ti && !ii)
			{
				return "\r\n";
			}
			else if (t != i)
			{
				throw new Exception(Properties.Resources.StringErrInconsistentNewLine);
			}
			else 
			{
				return t;
			}
		}

		protected bool ReadTemplate()
		{
			// 本文読んで全体の改行取得と分けなければならなくなった。
			if (TemplatePath == null)
			{
				return true;
			}
			try
			{
				Template = new TemplateText();
				Template.FromFile(TemplatePath, TemplateCodePage, newLine);
			}
			catch (Exception e)
			{
				throw new Exception(string.Format(Properties.Resources.StringErrReadTemplate, e.Message));
			}
			return true;
		}

		protected bool ReadIndexTemplate()
		{
			// 本文読んで全体の改行取得と分けなければならなくなった。
			if (IndexTemplatePath == null)
			{
				return true;
			}

			try
			{
				IndexTemplate = new IndexTemplateText();
				IndexTemplate.FromFile(IndexTemplatePath, IndexTemplateCodePage, newLine);
			}
			catch (Exception e)
			{
				throw new Exception(string.Format(Properties.Resources.StringErrReadIndexTemplate, e.Message));
			}
			return true;
		}

		protected XsvParser CreateParser(string path)
		{
			Filename fname;
			PathUtil.FolderPath(path, out fname);
			// The extension is compared ignoring case, so DATA.CSV is parsed with comma
			// delimiters.
			if (string.Compare(fname.Ext, ".xls", true) == 0)
			{
				return new XlsParser();
			}
			else if (string.Compare(fname.Ext, ".csv", true) == 0)
			{
				return new VbParser { Delimiters = "," };
			}
			else if (string.Compare(fname.Ext, ".tsv", true) == 0)
			{
				return new VbParser { Delimiters = "\t" };
			}
			// 拡張子が適切じゃなかったらタブか。
			return new FirstsvParser(); 
		}
		
		//-----------------
		// パーサーイベント

		public void BeginRecord(object sender, XsvEventArgs e)
		{
			stage = 1;

			RecordIndexNow++;
			// Shifts the look-ahead: the args of the previously begun row become args, matching
			// the record that processing will use next.
			args = nextArgs; // 予見の送り。
			nowArgs = nextArgs = e;
			// Setting Cancel on the event args is how a termination request stops the parser.
			if (terminated)
			{
				e.Cancel = true;
				return;
			}

			XsvParser parser = sender as XsvParser;
			StreamLength = parser.StreamLength;
			StreamPos = e.StreamPos;

			if (e.Row == 0)
			{
				// The header row resets the names, so a rerun starts from an empty list.
				valueNames = new List<string>();
			}
			else if (e.Row > 1 || !UseFirstRowAsIndex)
			{
				// Row 1 is skipped here when it is the index row; every other data row opens a new
				// slot at the end of records.
				records.Add(new List<string>());
			}
		}

		public void NewValue(object sender, XsvEventArgs e)
		{
			stage = 2;

			nowArgs = e;
			if (terminated)
			{
				e.Cancel = true;
				return;
			}

			StreamPos = e.StreamPos;

			if (e.Row == 0)
			{
				valueNames.Add(e.Text);
			}
			else if (e.Row == 1 && UseFirstRowAsIndex)
			{
				// The index row's values go to indexRecord, which file naming and the index prefix
				// and postfix read.
				AddValue(indexRecord, e.Text, true);
			}
			else
			{
				// Values append to the newest slot, the row the parser is on, which is one ahead
				// of the record being output.
				AddValue(records[records.Count - 1], e.Text, false);
			}
		}

		public void EndRecord(object sender, XsvEventArgs e)
		{
			nowArgs = e;
			if (terminated)
			{
				// マルチスレッドにも対応しておく。
				e.Cancel = true;
				return;
			}
			
			if (e.Row == 0 && Template != null)
			{
				// The header must reach FnameCol: with FnameCol 2 at least three names are needed,
				// and this is checked only when a per-record template exists.
				if (valueNames.Count <= FnameCol)
				{
					throw  new Exception(Properties.Resources.StringErrTooFewNames);
				}
			}
			StreamPos = e.StreamPos;

			// Trace: after data row 1, records is [blank, r1] and nothing is output; after row 2
			// it is [blank, r1, r2], and r1 is output with r2 as look-ahead.
			if (records.Count < 3) // 1: 現行レコード、0: ブランク 各行処理であるがインデックス出力・・
			{
				return;
			}
			stage = 3;
			ProcessRecord();
		}

		protected void EndFile()
		{
			// Only the leading blank means no data row arrived, for example a header-only file or
			// one holding just an index row.
			if (records.Count <= 1)
			{
				throw new Exception(Properties.Resources.StringErrNoRecord);
			}
			records.Add(new List<string>()); // EndRecord で最後を処理するダミー。
			// args moves to the last begun row, which is records[1] once the dummy is added.
			args = nextArgs;
			nextArgs = null;
			ProcessRecord();
		}

		//------
		// 処理

		protected void ProcessRecordImpl()
		{
			// The first call is never skipped, since RecordIndexWithoutIndex is then -1 or -2.
			// Example: MaxRecord 2 outputs the records numbered 0 and 1 and skips the rest, while
			// parsing still runs to the end.
			if (MaxRecord >= 0 && RecordIndexWithoutIndex >= MaxRecord)
			{
				return;
			}
			// The index's head is written before the first record even when that record has no
			// values, so Results[0] is always the index.
			if (indexWriter != null)
			{
				// RecordIndex is negative only on the first call of a run with an index template.
				if (RecordIndex < 0)
				{
					if (UseFirstRowAsIndex)
					{
						// With an index row, the index takes record number 0, so its Result gets
						// RecordNo 1; otherwise it is pushed under IndexFname with RecordNo 0.
						RecordIndex = 0;
						string fname = MakeTemplateFname(true);
						PushResult(fname);
					} else {
						PushResult(IndexFname);
					}
					IndexTemplate.Prefix.Write(indexWriter, valueNames, indexRecord);
					// Moves past the index slot, so the first data record is numbered 0, or 1 with
					// an index row.
					RecordIndex++;
				}
			}
			// An empty record produces no output, yet ProcessRecord still advances RecordIndex
			// past it.
			if (records[1].Count <= 0)
			{
				return;
			}

			if (indexWriter != null)
			{
				// Passing the window with index 1 lets the template read the neighbouring records.
				IndexTemplate.Write(indexWriter, valueNames, records, 1);
			}

			if (Template != null)
			{
				string fname = MakeTemplateFname(false);
				Result result = PushResult(fname);
				// Output goes to a temp file first, so the real file is written only when its
				// content would change.
				string tempPath = Path.GetTempFileName();
				try
				{
					Template.Write(tempPath, valueNames, records, 1);

					string realPath = PrecreateFile(result.Fname);
					try
					{
						// CopyIfNotEq returning true counts as an update; otherwise the existing
						// file is left as it is.
						if (FileUtil.CopyIfNotEq(tempPath, realPath))
						{
							UpdateCount++;
							result.Updated = true;
						}
					}
					catch (Exception e)
					{
						throw new Exception(string.Format(Properties.Resources.StringErrCopyFromTemp, e.Message, tempPath, realPath));
					}
				}
				finally
				{
					// Runs whether or not the write or the copy threw.
					File.Delete(tempPath);
				}
			}
		}

		/// <summary>
		/// ファイル名を作るのに必要なので先読んでいる。
		/// </summary>
		protected void ProcessRecord()
		{
			ProcessRecordImpl();
			// Dropping the oldest slot leaves two entries between records, ready for the next
			// row's slot.
			records.RemoveAt(0);
			RecordIndex++;

		}

		protected string MakeTemplateFname(bool forIndex)
		{
			TemplateText t = forIndex ? IndexTemplate : Template;
			// For the index, values come from indexRecord; for records, from records[1], the
			// record being output.
			List<string> vs = forIndex ? indexRecord : records[1];
			if (vs.Count <= FnameCol)
			{
				throw new Exception(Properties.Resources.StringErrTooFewCols);
			}
			string vsfname = vs[FnameCol];

			if (FnamePostfix != null)
			{
				vsfname = vsfname + FnamePostfix;
			}

			// The column value is itself treated as template text, so it may hold placeholders
			// filled from the same record. Example: value news/a with postfix .html and no
			// placeholders gives news\a.html.
			TemplateText tfname = t.CreateChild(vsfname);
			t.PropagateProperties(tfname);

			string result;
			if (forIndex)
			{
				result = tfname.MakeString(valueNames, vs);
			}
			else
			{
				result = tfname.MakeString(valueNames, records, 1);
			}
			return result.Replace('/', '\\');
		}

		protected void AddValue(List<string> values, string value, bool forIndex)
		{
			values.Add(value);
			// Rejects a row with more values than header names: with three names, the fourth value
			// throws.
			if (values.Count > valueNames.Count)
			{
				throw new Exception(Properties.Resources.StringErrTooManyCols);
			}
		}

		/// <summary>
		/// 結果に追加する。
		/// </summary>
		protected Result PushResult(string fname)
		{
			Result res = new Result();
			// RecordNo is one-based; the index pushed while RecordIndex is -1 gets 0, which the
			// duplicate check uses to tell it apart.
			res.RecordNo = RecordIndex + 1;
			// LineNo is taken from the latest parser event, which may belong to the look-ahead
			// row.
			res.LineNo = nowArgs == null ? 0 : nowArgs.LineNo;
			res.Fname = fname.Replace('/', '\\');
			// Shares this lock with FormResult, which copies Results while the task may still be
			// adding to it.
			lock (Results)
			{
				// The duplicate check uses the backslash form, so a/b and a\b collide.
				int findex = Results.Search(res.Fname);
				if (findex >= 0)
				{
					if (Results[findex].RecordNo <= 0)
					{
						throw new Exception(Properties.Resources.StringErrSameAsIndexFname);
					}
					throw new Exception(string.Format(Properties.Resources.StringErrSameFname, Results[findex].RecordNo));
				}
				Results.Add(res);
			}
			return res;
		}

		// 書き出すディレクトリを必ず作っておく。
		protected string PrecreateFile(string fname)
		{
			string path = PathUtil.Append(SavePath, fname);
			// Creates every missing folder on the path; folders that already exist are left as
			// they are.
			Directory.CreateDirectory(PathUtil.FolderPath(path));

			return path;
		}

		protected Exception ExceptionInit(Exception err)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("初期化中にエラーが発生しました");
			sb.Append("\r\n\r\n");
			sb.Append(err.Message);
			return new Exception(sb.ToString(), err);
		}

		protected Exception ExceptionQuit(Exception err)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("終了処理中にエラーが発生しました");
			sb.Append("\r\n\r\n");
			sb.Append(err.Message);
			return new Exception(sb.ToString(), err);
		}

		protected Exception Exception(Exception err, XsvEventArgs args, int recordIndex)
		{
			StringBuilder sb = new StringBuilder();
			// Shown one-based; an event error on the header row reports record 0, since
			// RecordIndexNow is -1 there.
			sb.Append(recordIndex + 1);
			sb.Append(" 番目のレコード、");
			sb.Append(args.LineNo);
			sb.Append(" 行目でエラーが発生しました");
			sb.Append("\r\n\r\n");
			sb.Append(err.Message);
			return new Exception(sb.ToString(), err);
		}
	}
}
