using System;
using System.Windows.Forms;

namespace BELLERO
{
	/// <summary>
	/// Asks the user to acknowledge a text.
	/// </summary>
	public partial class FormQuery : Form
	{
		public FormQuery()
		{
			InitializeComponent();
			FontUtil.ChangeFontUseAscent(this, FontPool.Get.GetFont(this.Font.SizeInPoints));
		}

		/// <summary>
		/// Shows text with an OK button; true when the user pressed OK.
		/// </summary>
		public bool QueryOK(IWin32Window owner, string text)
		{
			labelMessage.Text = text;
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
				return ShowDialog(owner) == DialogResult.OK;
			}
		}
	}
}
