/*
 * Static helpers over the WinForms HTML DOM and page text.
 */
using System;
using System.Windows.Forms;
using System.Text;

namespace BELLERO
{
	public static class HtmlUtil
	{
		public static string TitleFromUrl(string url) {
			using (HiddenWebBrowser b = new HiddenWebBrowser()) {
				b.NavigateAndWait(url);
				return b.DocumentTitle;
			}
		}

		/// <summary>
		/// Any exception, a navigation timeout included, yields null.
		/// </summary>
		public static string TitleFromUrlNoThrow(string url) {
			try {
				return TitleFromUrl(url);
			} catch {
				return null;
			}
		}

		public static HtmlElement SearchAncestor(HtmlElement target, string tag) {
			while (target != null) {
				// Tag names compare case-insensitively. The walk ends at the first match, or with
				// null once Parent is null or refers back to the same element.
				if (String.Compare(target.TagName, tag, true) == 0) break;
				if (target == target.Parent) {
					target = null;
				} else {
					target = target.Parent;
				}
			}
			return target;
		}

		public static string GetRawHref(HtmlElement target) {
			// Flag 2 asks MSHTML's getAttribute for the value as written in the source, rather
			// than a resolved absolute URL.
			return target.InvokeMember("getAttribute", new object[]{"href", 2}) as string;
		}

		/// <summary>
		/// Inserts &lt;br&gt; before each line break and keeps the break itself. A CR LF pair
		/// counts as one break, and a lone CR or LF is kept after its own &lt;br&gt;.
		/// </summary>
		public static string AppendBr(string text) {
			StringBuilder bu = new StringBuilder();
			char[] newLine = new char[]{'\r', '\n'};
			int start = 0;
			int length = text.Length;
			while (start < length) {
				int index = text.IndexOfAny(newLine, start);
				if (index < 0) {
					bu.Append(text.Substring(start));
					break;
				}
				bu.Append(text.Substring(start, index - start));
				bu.Append("<br>");
				if (text[index] == '\r' && index + 1 < length && text[index + 1] == '\n') {
					bu.Append("\r\n");
					start = index + 2;
				} else {
					bu.Append(text[index]);
					start = index + 1;
				}
			}
			
			return bu.ToString();
		}
	}

}
