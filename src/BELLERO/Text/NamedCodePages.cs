/*
 * Holds one shared list that pairs localized display names with seven code page numbers. The
 * constructor registers them when the static singleton is initialized, and the list is reached
 * through Get. WriteLog walks the entries and logs each number and name with the encoding's web
 * and display names.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using BELLERO.Text;
namespace BELLERO.Text {
	/// <summary>
	/// 名前付き文字コードページのコンテナ。
	/// </summary>
	internal class NamedCodePages : NamedValues<NamedValue<int>, int> {
		static NamedCodePages singleton = new NamedCodePages();
		public static NamedCodePages Get {
			get { return singleton; }
		}
		/// <summary>
		/// 初期化する。
		/// </summary>
		public NamedCodePages() {
			Push(Properties.Resources.StringCodePage932, 932);
			Push(Properties.Resources.StringCodePage20932, 20932);
			Push(Properties.Resources.StringCodePage50220, 50220);
			Push(Properties.Resources.StringCodePage1200, 1200);
			Push(Properties.Resources.StringCodePage1201, 1201);
			Push(Properties.Resources.StringCodePage65000, 65000);
			Push(Properties.Resources.StringCodePage65001, 65001);
		}
		/// <summary>
		/// ログファイルに一覧を書き込む
		/// </summary>
		public void WriteLog() {
			foreach(var v in this) {
				try {
					// GetEncoding throws for a code page the runtime can't supply, and the catch
					// logs the message so later entries are still written.
					var encoding = Encoding.GetEncoding(v.Value);
					Log.Puts(v.Value+", "+v.Name+", "+encoding.WebName+", "+encoding.EncodingName);
				} catch (Exception e) {
					Log.Puts(v.Value+", "+v.Name+", "+e.Message);
				}
			}
		}
	}
}
