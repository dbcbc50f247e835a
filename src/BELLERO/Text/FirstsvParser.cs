/*
 * Parses a text file whose first line is the separator. Each later line equal to it ends the
 * pending value, and a separator with no pending value lines ends the current record. All other
 * lines are joined into a multi-line value. Results go out through OnBeginRecord, OnNewValue and
 * OnEndRecord, and any handler that sets Cancel makes ParseFile return false at once.
 */
using System.IO;
using System.Text;
namespace BELLERO.Text {
	/// <summary>先頭行を区切り文字列とする形式をパースする。</summary>
	internal class FirstsvParser : XsvParser {
		/** 行の各項目を区切る文字列 */
		protected string sep;
		/// <summary>
		/// 解析状態を初期化する。
		/// </summary>
		public override void Reset() {
			base.Reset();
			// Clearing sep lets the next parse take a fresh separator from its file's first line.
			sep = null;
		}
		/// <summary>
		/// ファイルを解析する。
		/// </summary>
		/// <param name="path">ファイルパス。</param>
		/// <param name="defaultCodePage">文字コードの解析に失敗した場合に適用する文字コードページ。 0 は無効。</param>
		/// <param name="defaultNewLine">文字コードの解析に失敗した場合に適用する改行文字列。 null は無効。</param>
		/// <param name="newLine">列値内の改行文字列を指定する。置き換えを伴わない場合は null を指定する。</param>
		/// <returns>解析が成功した場合は true 、失敗した場合は false 。</returns>
		public override bool ParseFile(string path, int defaultCodePage, string defaultNewLine, string newLine) {
			Reset();
			this.FileFormat = TextFileFormat.FromFile(path, defaultCodePage, defaultNewLine);
			var encoding = FileFormat.GetEncoding();
			using(var sr = new StreamReader(path, encoding)) {
				StreamLength = sr.BaseStream.Length;
				int num					= 0;
				var listBuf				= new StringBuilder();
				int numRec				= 0;
				int numEndedRec			= 0;
				XsvEventArgs e;
				XsvEventArgs e2;
				while(sr.Peek() >= 0) {
					var line = sr.ReadLine();
					++this.lineNo;
					if (sep == null) {
						sep = line;
					} else {
						// A record opens on the first line after the previous one closed, so a
						// separator right after a record end opens and closes an empty record.
						if (numRec == numEndedRec) {
							++ numRec;
							e = Args(sr, null);
							OnBeginRecord(e);
							if (e.Cancel) return false;
						}
						if (sep == line) {
							// With separator "--", the lines a, b, --, -- give the value "a"
							// newline "b" at the first "--" and end the record at the second.
							if (num == 0) {
								++numEndedRec;
								e = Args(sr, null);
								OnEndRecord(e);
								if (e.Cancel) return false;
								++rowNo;
								this.colNo = 0;
							} else {
								e2 = Args(sr, listBuf.ToString());
								e2.LineNo -= num;
								OnNewValue(e2);
								if (e2.Cancel) return false;
								listBuf.Length = 0;
								++this.colNo;
								num = 0;
							}
						} else {
							if (num > 0) {
								// Lines are rejoined with newLine when given, otherwise with the
								// file's detected newline.
								listBuf.Append(newLine ?? FileFormat.NewLine);
							}
							listBuf.Append(line);
							++num;
						}
					}
				}
				// At end of file, an unterminated value is still emitted and an open record is
				// closed, so a missing trailing separator loses nothing.
				if (listBuf.Length > 0) {
					e2 = Args(sr, listBuf.ToString());
					OnNewValue(e2);
					if (e2.Cancel) return false;
					listBuf.Length = 0;
					++this.colNo;
					num = 0;
				}
				if (numRec > numEndedRec) {
					e = Args(sr, null);
					OnEndRecord(e);
					if (e.Cancel) return false;
				}
			}
			return true;
		}
	}
}
