/*
 * Opens the single selected generated page, whose path is the task's save path joined with the
 * result's file name, either through the shell or through a local browser. For the local browser
 * it first asks a running instance over IPC and, only if that fails, starts the configured
 * executable, prompting for it when the stored path is empty or missing.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using BELLERO;

namespace HTMLGenerator
{
	internal class OpenResultCommand : ListViewCommand
	{
		public OpenResultCommand(FormResult form, bool openByExplorer)
			: base(form, form.ListView, form.Results)
		{
			this.form = form;
			this.openByExplorer = openByExplorer;
		}

		/// <summary>
		/// When exec is false the selection is still checked, but the local-browser path returns
		/// without acting; the shell path passes exec on to ShellOpenCommand.
		/// </summary>
		public override void DoImpl(bool exec)
		{
			int count = this.listView.SelectedIndices.Count;
			if (count <= 0)
			{
				throw new Exception(Properties.Resources.StringErrOpenResultNoSelection);
			}
			if (count != 1)
			{
				throw new Exception(Properties.Resources.StringErrOpenResultMultiple);
			}
			int index = this.listView.SelectedIndices[0];
			Result result = this.form.Results[index];
			string path = PathUtil.Append(this.form.Task.SavePath, result.Fname);
			// An explicit Explorer request, or a disabled local browser, sends the page to
			// ShellOpenCommand.
			if (this.openByExplorer || !Settings.Get.UseLocalBrowser)
			{
				new ShellOpenCommand(this.parent, path, this.openByExplorer).DoImpl(exec);
				return;
			}
			if (!exec)
			{
				return;
			}
			LocalBrowserIpcClient localBrowserIpcClient = new LocalBrowserIpcClient();
			// A return value of zero or less from the IPC client counts as failure, so the browser
			// executable is started directly.
			if (localBrowserIpcClient.Open(path, 1) <= 0)
			{
				string browserPath = Settings.Get.LocalBrowserPath;
				if (string.IsNullOrEmpty(browserPath) || !File.Exists(browserPath))
				{
					// The chosen file is stored in the settings for later runs; cancelling the
					// dialog opens nothing.
					OpenFileDialog openFileDialog = OpenResultCommand.CreateOpenFileDialog();
					if (openFileDialog.ShowDialog(this.parent) != DialogResult.OK)
					{
						return;
					}
					Settings.Get.LocalBrowserPath = (browserPath = openFileDialog.FileName);
				}
				StringBuilder stringBuilder = new StringBuilder();
				// Quotes keep a path that contains spaces together as a single argument.
				stringBuilder.Append("\"");
				stringBuilder.Append(path);
				stringBuilder.Append("\"");
				Process.Start(browserPath, stringBuilder.ToString());
			}
		}

		private static OpenFileDialog CreateOpenFileDialog()
		{
			return new OpenFileDialog
			{
				Filter = "実行可能形式(*.exe)|*.exe",
				Title = "LocalBrowser.exe を選択してください"
			};
		}

		protected FormResult form;

		protected bool openByExplorer;
	}
}
