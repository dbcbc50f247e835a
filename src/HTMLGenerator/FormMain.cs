/*
 * Keeps a window's controls and a shared Settings object in step, and starts, watches and stops
 * one GenerateTask at a time. UpdateCtrl copies Settings into the controls, and StoreCtrl copies
 * them back, so StoreCtrl runs before anything that reads Settings: a run, a saved setting file or
 * closing. Run copies Settings into a new GenerateTask and starts it. A timer then polls the task
 * until it ends and hands it to FormResult. Setting files are XML forms of FileSetting, and each
 * file opened or saved heads the recent-files list in the File menu.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using BELLERO;
using BELLERO.Text;

namespace HTMLGenerator
{
	/// <summary>
	/// The main window: the job's files and options, the Run button and the setting files.
	/// </summary>
	partial class FormMain : Form
	{
		/// <summary>
		/// The current or last job. It is read by the OK button, the timer and closing, and
		/// replaced only when a new run starts.
		/// </summary>
		protected GenerateTask task;
		/// <summary>
		/// Created on the first run and kept afterwards, so later runs reuse the same result
		/// window.
		/// </summary>
		protected FormResult formResult;
		protected FullscreenManager fullscreenManager;
		/// <summary>
		/// Holds the button's caption from the designer, so it can be put back after a run has
		/// shown the terminate caption.
		/// </summary>
		protected string okButtonText;
		/// <summary>
		/// Holds the recent-file items added to the File menu, so the next refresh can remove and
		/// dispose exactly those items.
		/// </summary>
		protected List<ToolStripItem> mruItems = new List<ToolStripItem>();

		//----------

		public FormMain()
		{
			InitializeComponent();

			buttonTemplate.Image = Properties.Resources.OpenFile;
			buttonIndexTemplate.Image = Properties.Resources.OpenFile;
			buttonData.Image = Properties.Resources.OpenFile;
			buttonSave.Image = Properties.Resources.OpenFolder;

			// Each code page combo lists the entries in NamedCodePages order, so a combo index
			// maps straight to NamedCodePages.Get[index].
			NamedCodePages.Get.AddRange(comboBoxTemplateCodePage);
			NamedCodePages.Get.AddRange(comboBoxIndexTemplateCodePage);
			NamedCodePages.Get.AddRange(comboBoxDataCodePage);

			FontUtil.ChangeFontUseAscent(this, FontPool.Get.GetFont(this.Font.SizeInPoints));

			// Read before any run changes the caption.
			okButtonText = buttonOK.Text;
			fullscreenManager = new FullscreenManager(this);
		}

		//----------
		// コントロールと設定の受け渡し

		/// <summary>
		/// Fills every control from Settings.
		/// </summary>
		private void UpdateCtrl()
		{
			Settings s = Settings.Get;
			s.TemplateHistory.UpdateItemsAndSelect(comboBoxTemplate);
			s.IndexTemplateHistory.UpdateItemsAndSelect(comboBoxIndexTemplate);
			s.DataHistory.UpdateItemsAndSelect(comboBoxData);
			s.SaveHistory.UpdateItemsAndSelect(comboBoxSave);
			s.FnamePostfixHistory.UpdateItemsAndSelect(comboBoxFnamePostfix);
			s.IndexFnameHistory.UpdateItemsAndSelect(comboBoxIndexFname);

			// FindIndex gives the stored code page's position in the shared list, and that
			// position is the combo's index.
			comboBoxTemplateCodePage.SelectedIndex = NamedCodePages.Get.FindIndex(s.TemplateCodePage);
			comboBoxIndexTemplateCodePage.SelectedIndex = NamedCodePages.Get.FindIndex(s.IndexTemplateCodePage);
			comboBoxDataCodePage.SelectedIndex = NamedCodePages.Get.FindIndex(s.DataCodePage);

			checkBoxUseTemplate.Checked = s.UseTemplate;
			checkBoxUseIndex.Checked = s.UseIndex;
			checkBoxUseFirstRowAsIndex.Checked = s.UseFirstRowAsIndex;
			numericUpDownFnameCol.Value = s.FnameCol;

			// Runs after the check boxes are set, so the enabled state matches the loaded
			// settings.
			UpdateEnables();
			UpdateMruMenu();
		}

		/// <summary>
		/// Copies the controls into Settings; each text goes to the head of its history.
		/// </summary>
		private void StoreCtrl()
		{
			Settings s = Settings.Get;
			PushPath(s.TemplateHistory, comboBoxTemplate);
			PushPath(s.IndexTemplateHistory, comboBoxIndexTemplate);
			PushPath(s.DataHistory, comboBoxData);
			PushPath(s.SaveHistory, comboBoxSave);
			PushText(s.IndexFnameHistory, comboBoxIndexFname);
			// An empty postfix is a real choice: no extension.
			s.FnamePostfixHistory.Push(comboBoxFnamePostfix.Text.Trim(), Default.MaxHistory);
			s.FnamePostfixHistory.UpdateItemsAndSelect(comboBoxFnamePostfix);

			s.TemplateCodePage = SelectedCodePage(comboBoxTemplateCodePage, s.TemplateCodePage);
			s.IndexTemplateCodePage = SelectedCodePage(comboBoxIndexTemplateCodePage, s.IndexTemplateCodePage);
			s.DataCodePage = SelectedCodePage(comboBoxDataCodePage, s.DataCodePage);

			s.UseTemplate = checkBoxUseTemplate.Checked;
			s.UseIndex = checkBoxUseIndex.Checked;
			s.UseFirstRowAsIndex = checkBoxUseFirstRowAsIndex.Checked;
			s.FnameCol = (int)numericUpDownFnameCol.Value;
		}

		/// <summary>
		/// A blank or whitespace-only text changes neither the history nor the combo.
		/// </summary>
		private static void PushText(History<string> history, ComboBox cb)
		{
			string text = cb.Text.Trim();
			if (text.Length == 0)
			{
				return;
			}
			history.Push(text, Default.MaxHistory);
			history.UpdateItemsAndSelect(cb);
		}

		/// <summary>
		/// A path is kept with backslashes, as the program's path code cuts it; GenerateTask does
		/// the same for page names.
		/// </summary>
		private static void PushPath(History<string> history, ComboBox cb)
		{
			// This rewrites the combo's own text as well, so the control shows what was stored:
			// "out/a" becomes "out\a".
			cb.Text = cb.Text.Replace('/', '\\');
			PushText(history, cb);
		}

		private static int SelectedCodePage(ComboBox cb, int current)
		{
			// SelectedIndex is -1 when nothing is selected, and the stored value is then kept.
			int i = cb.SelectedIndex;
			return i < 0 ? current : NamedCodePages.Get[i].Value;
		}

		private static string TextOrNull(ComboBox cb)
		{
			string text = cb.Text.Trim();
			return text.Length == 0 ? null : text;
		}

		private void UpdateEnables()
		{
			bool useTemplate = checkBoxUseTemplate.Checked;
			comboBoxTemplate.Enabled = useTemplate;
			buttonTemplate.Enabled = useTemplate;
			comboBoxTemplateCodePage.Enabled = useTemplate;

			bool useIndex = checkBoxUseIndex.Checked;
			comboBoxIndexTemplate.Enabled = useIndex;
			buttonIndexTemplate.Enabled = useIndex;
			comboBoxIndexTemplateCodePage.Enabled = useIndex;
			comboBoxIndexFname.Enabled = useIndex;
			checkBoxUseFirstRowAsIndex.Enabled = useIndex;
		}

		//----------
		// 実行

		/// <summary>
		/// Runs the job, or stops it while it runs. FormResult's Run button comes here too.
		/// </summary>
		public void buttonOK_Click(object sender, EventArgs e)
		{
			// One button both starts and stops a run. While a task runs, a click only asks it to
			// stop, and the timer finishes the cleanup.
			if (task != null && task.IsRunning)
			{
				task.Terminate();
				return;
			}
			DlgUtil.UpdateData(this, new DlgUtil.UpdateDataImpl(Run));
		}

		private void Run()
		{
			// Settings must hold the current controls before they are copied into the task below.
			StoreCtrl();
			string savePath = DlgUtil.GetText(comboBoxSave, Properties.Resources.StringErrNoSavePath, true);
			Settings s = Settings.Get;

			GenerateTask t = new GenerateTask();
			// When a check box is off, that path is left unset on the task, whatever its combo
			// holds.
			if (s.UseTemplate)
			{
				t.TemplatePath = TextOrNull(comboBoxTemplate);
			}
			if (s.UseIndex)
			{
				t.IndexTemplatePath = TextOrNull(comboBoxIndexTemplate);
				t.IndexFname = TextOrNull(comboBoxIndexFname);
				t.UseFirstRowAsIndex = s.UseFirstRowAsIndex;
			}
			t.DataPath = TextOrNull(comboBoxData);
			t.SavePath = savePath;
			t.FnameCol = s.FnameCol;
			// The postfix is copied even when empty, to match what StoreCtrl keeps in the history.
			t.FnamePostfix = comboBoxFnamePostfix.Text.Trim();
			t.TemplateCodePage = s.TemplateCodePage;
			t.IndexTemplateCodePage = s.IndexTemplateCodePage;
			t.DataCodePage = s.DataCodePage;

			int maxRecord;
			// Only the value written to maxRecord is used here.
			ProductManager.Get.HasMaxRecord(out maxRecord, this);
			t.MaxRecord = maxRecord;

			if (formResult == null)
			{
				formResult = new FormResult();
			}
			// The list is emptied while the task runs, because the task must not be read then.
			formResult.Task = null;
			// Progress starts from zero for each run, because the result window is reused.
			formResult.ProgressBar.Value = 0;

			task = t;
			// The task is stored before it starts, so a click during the run finds it running and
			// stops it.
			task.Start();

			if (!formResult.Visible)
			{
				formResult.Show(this);
			}
			formResult.UpdateEnables(true);
			buttonOK.Text = Properties.Resources.StringTerminateButton;
			timer.Start();
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			ProgressBar bar = formResult.ProgressBar;
			long length = task.StreamLength;
			if (length > 0)
			{
				// The position is scaled in long arithmetic and clamped to Maximum. With Maximum
				// 100, position 512 and length 2048, the bar shows 25. The check for a positive
				// length avoids dividing by zero.
				bar.Value = (int)Math.Min(bar.Maximum, task.StreamPos * bar.Maximum / length);
			}
			if (task.IsRunning)
			{
				return;
			}
			// The timer stops once the task is no longer running, so this cleanup runs once per
			// run.
			timer.Stop();

			// The result window gets the task only after it has ended.
			formResult.Task = task;
			formResult.UpdateEnables(false);
			buttonOK.Text = okButtonText;

			if (task.Exception != null)
			{
				// An exception is reported in preference to the plain result.
				new FormError().ShowDialog(formResult, "", task.Exception);
			}
			else if (!task.Result)
			{
				// A false result with no exception is reported with the terminated message.
				new FormQuery().QueryOK(formResult, Properties.Resources.StringMsgTerminated);
			}
		}

		//----------
		// 設定ファイル

		private void OpenSettingFile(string path)
		{
			DlgUtil.UpdateData(this, delegate
			{
				FileSetting setting;
				// The file is closed before Restore runs.
				using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
				{
					setting = (FileSetting)new XmlSerializer(typeof(FileSetting)).Deserialize(stream);
				}
				// Restore also receives the file's path.
				setting.Restore(Settings.Get, path);
				RememberSettingPath(path);
				UpdateCtrl();
			});
		}

		private void SaveSettingFile(string path)
		{
			DlgUtil.UpdateData(this, delegate
			{
				// The controls are stored first, so the file holds what the window currently
				// shows.
				StoreCtrl();
				FileSetting setting = new FileSetting();
				setting.Store(Settings.Get, path);
				// append is false, so an existing file is overwritten.
				using (StreamWriter writer = new StreamWriter(path, false))
				{
					new XmlSerializer(typeof(FileSetting)).Serialize(writer, setting);
				}
				RememberSettingPath(path);
			});
		}

		private void RememberSettingPath(string path)
		{
			// LastSettingPath is where the open and save dialogs start next time.
			Settings.Get.LastSettingPath = path;
			Settings.Get.MruHistory.Push(path, Default.MaxMruHistory);
			UpdateMruMenu();
		}

		/// <summary>
		/// Lists the recent setting files between the two separators of the File menu.
		/// </summary>
		private void UpdateMruMenu()
		{
			foreach (ToolStripItem item in mruItems)
			{
				fileToolStripMenuItem.DropDownItems.Remove(item);
				// Removed items are disposed, so repeated refreshes do not leave old items behind.
				item.Dispose();
			}
			mruItems.Clear();

			History<string> mru = Settings.Get.MruHistory;
			for (int i = 0; i < mru.Count; ++i)
			{
				// The accelerator digit wraps: for i 0 to 8 it is 1 to 9, and for i 9 it is "&0".
				ToolStripMenuItem item = new ToolStripMenuItem(string.Format("&{0} {1}", (i + 1) % 10, mru[i]));
				// Tag holds the full path, which the click handler opens.
				item.Tag = mru[i];
				item.Click += new EventHandler(MruToolStripMenuItem_Click);
				mruItems.Add(item);
			}
			MenuUtil.InsertMenuItems(fileToolStripMenuItem.DropDown, toolStripSeparatorMru, mruItems);
			// The separator is hidden when the list is empty.
			toolStripSeparatorMru.Visible = mruItems.Count > 0;
		}

		//----------
		// ウィンドウイベント

		private void FormMain_Load(object sender, EventArgs e)
		{
			if (AppInfo.FormIcon != null)
			{
				Icon = AppInfo.FormIcon;
			}
			Text = AppInfo.DisplayName;

			// The controls are filled before the window position is restored.
			UpdateCtrl();

			WindowLocation location = Settings.Get.WindowLocation;
			// The position is applied only for Custom; any other type leaves the window where the
			// designer places it.
			if (location.Type == WindowLocationType.Custom)
			{
				fullscreenManager.RestoreSettings(location);
			}
			TopMost = Settings.Get.TopMost;
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// The base call runs first so its handlers can cancel. A cancelled close returns here
			// without stopping the job or saving.
			base.OnFormClosing(e);
			if (e.Cancel)
			{
				return;
			}
			if (task != null && task.IsRunning)
			{
				task.Terminate();
				// Join waits for the worker to end before the settings are saved and the window
				// goes.
				task.Join();
			}
			timer.Stop();

			StoreCtrl();
			fullscreenManager.StoreSettings(Settings.Get.WindowLocation);
			Settings.Get.SaveSettings(this);
		}

		//----------
		// コントロールイベント

		private void checkBox_CheckedChanged(object sender, EventArgs e)
		{
			UpdateEnables();
		}

		private void buttonTemplate_Click(object sender, EventArgs e)
		{
			BrowseFile(comboBoxTemplate, "HTML ファイル (*.html;*.htm)|*.html;*.htm|すべてのファイル (*.*)|*.*");
		}

		private void buttonIndexTemplate_Click(object sender, EventArgs e)
		{
			BrowseFile(comboBoxIndexTemplate, "テキストファイル (*.txt)|*.txt|すべてのファイル (*.*)|*.*");
		}

		private void buttonData_Click(object sender, EventArgs e)
		{
			BrowseFile(comboBoxData, "データファイル (*.csv;*.tsv;*.txt;*.xls)|*.csv;*.tsv;*.txt;*.xls|すべてのファイル (*.*)|*.*");
		}

		private void BrowseFile(ComboBox cb, string filter)
		{
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.Filter = filter;
				// The dialog opens at the path already typed, when there is one.
				DlgUtil.SetFilepath(dlg, cb.Text.Trim());
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					cb.Text = dlg.FileName;
				}
			}
		}

		private void buttonSave_Click(object sender, EventArgs e)
		{
			using (FolderBrowserDialog dlg = new FolderBrowserDialog())
			{
				dlg.Description = Properties.Resources.StringSelectSavePath;
				dlg.SelectedPath = comboBoxSave.Text.Trim();
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					comboBoxSave.Text = dlg.SelectedPath;
				}
			}
		}

		//----------
		// メニューイベント

		private void OpenSettingToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.Filter = "設定ファイル (*.xml)|*.xml|すべてのファイル (*.*)|*.*";
				DlgUtil.SetFilepath(dlg, Settings.Get.LastSettingPath);
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					// Slashes are turned into backslashes, as PushPath does for the combo paths.
					OpenSettingFile(dlg.FileName.Replace('/', '\\'));
				}
			}
		}

		private void SaveSettingToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (SaveFileDialog dlg = new SaveFileDialog())
			{
				dlg.Filter = "設定ファイル (*.xml)|*.xml|すべてのファイル (*.*)|*.*";
				DlgUtil.SetFilepath(dlg, Settings.Get.LastSettingPath);
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					SaveSettingFile(dlg.FileName.Replace('/', '\\'));
				}
			}
		}

		private void MruToolStripMenuItem_Click(object sender, EventArgs e)
		{
			OpenSettingFile((string)((ToolStripItem)sender).Tag);
		}

		private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void optionToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
		{
			// The check marks are read from Settings each time the menu opens.
			TopMostToolStripMenuItem.Checked = Settings.Get.TopMost;
			UseLocalBrowserToolStripMenuItem.Checked = Settings.Get.UseLocalBrowser;
		}

		private void TopMostToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Settings.Get.TopMost = !Settings.Get.TopMost;
			TopMost = Settings.Get.TopMost;
			if (formResult != null)
			{
				// The result window is updated only if a run has created it.
				formResult.UpdateTopMost();
			}
		}

		private void UseLocalBrowserToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Settings.Get.UseLocalBrowser = !Settings.Get.UseLocalBrowser;
		}

		private void RegistToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (FormRegist dlg = new FormRegist())
			{
				dlg.ShowDialog(this);
			}
		}

		private void HomepageToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ShellUtil.OpenUrl(this, AppInfo.HomepageUrl);
		}
	}
}
