using System;
using System.Text;
using System.Windows.Forms;

namespace BELLERO
{
	/// <summary>
	/// Shows an error: the caller's message, then the exception's message and those of its inner
	/// exceptions that the text does not hold yet.
	/// </summary>
	public partial class FormError : Form
	{
		public FormError()
		{
			InitializeComponent();
			FontUtil.ChangeFontUseAscent(this, FontPool.Get.GetFont(this.Font.SizeInPoints));
		}

		/// <summary>
		/// owner may be null; message may be null or empty, and e may be null.
		/// </summary>
		public DialogResult ShowDialog(IWin32Window owner, string message, Exception e)
		{
			textBoxMessage.Text = MakeText(message, e);
			if (AppInfo.FormIcon != null)
			{
				Icon = AppInfo.FormIcon;
			}
			if (!string.IsNullOrEmpty(AppInfo.DisplayName))
			{
				Text = AppInfo.DisplayName;
			}
			using (new ReferenceCounter(ModalCounter.Get))
			{
				return base.ShowDialog(owner);
			}
		}

		static string MakeText(string message, Exception e)
		{
			StringBuilder sb = new StringBuilder();
			if (!string.IsNullOrEmpty(message))
			{
				sb.Append(message.Replace("\r\n", "\n").Replace("\n", "\r\n"));
			}
			for (; e != null; e = e.InnerException)
			{
				// A wrapper's text often holds its cause's message already: show it once.
				if (sb.ToString().Contains(e.Message.Replace("\r\n", "\n").Replace("\n", "\r\n")))
				{
					continue;
				}
				if (sb.Length > 0)
				{
					sb.Append("\r\n\r\n");
				}
				sb.Append(e.Message.Replace("\r\n", "\n").Replace("\n", "\r\n"));
			}
			return sb.ToString();
		}

		private void FormError_Shown(object sender, EventArgs e)
		{
			buttonOK.Focus();
		}
	}
}
