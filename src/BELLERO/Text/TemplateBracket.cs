using System;
namespace BELLERO.Text {
	/// <summary>
	/// html のテンプレート変数の表記に使用する括弧を保持する。
	/// </summary>
	public class TemplateBracket {
		/** 左括弧 */
		public char Begin = '【';
		/** 右括弧 */
		public char End = '】';
		/** 適用先の変数のタイプ */
		public TemplateVariableType Type;

		/// <summary>
		/// Constructor values replace the field defaults, so the 【】 pair applies only if passed
		/// explicitly.
		/// </summary>
		public TemplateBracket(char begin, char end, TemplateVariableType type) {
			this.Begin = begin;
			this.End = end;
			this.Type = type;
		}
		/// <summary>
		/// このテンプレート変数の値が改行をまたげるかどうか。
		/// </summary>
		/// <returns>値が改行をまたげる場合は true、またげない場合は false 。</returns>
		public bool CanNewLine() {
			// Whether a value may span lines is decided by the variable type alone, not by the
			// brackets.
			return TemplateVariable.CanNewLine(this.Type);
		}
	}
}
