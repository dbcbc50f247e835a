/*
 * Shows the outcome of a generation run in a virtual list and lets the user rerun, open outputs or
 * close the window. Assigning Task copies that task's Result entries into the form's own results
 * list, filtered by the only-updated setting, while holding the same lock the task takes when
 * adding results. The list view then pulls its rows from that copy on demand. Closing only hides
 * the window, after saving column widths and window placement, so the instance stays alive to be
 * shown again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using BELLERO;

namespace HTMLGenerator
{
	partial class FormResult : Form
	{
		// Task は実行中に参照するとエラーが起こりかねない。
		public GenerateTask Task
		{
			get
			{
				return task;
			}

			set
			{
				task = value;
				// Each assignment rebuilds the displayed list and the title, so assigning the same
				// task again after it finishes refreshes the view.
				UpdateCtrl();
			}
		}

		public ProgressBar ProgressBar
		{
			get
			{
				return progressBar;
			}
		}

		public Results Results
		{
			get
			{
				return results;
			}
		}

		public ListView ListView
		{
			get
			{
				return listView;
			}
		}

		//------------
		
		protected Results results = new Results();
		protected GenerateTask task;
		protected FullscreenManager fullscreenManager;

		protected ChangeResultCommand changeResultCommand;
		protected OpenResultCommand openResultCommand;
		/// <summary>
		/// Same command type as openResultCommand, built with true as its second argument for the
		/// folder menu item.
		/// </summary>
		protected OpenResultCommand openFolderCommand;
		
		/// <summary>
		/// Stays false until the constructor has captured the initial sizes, so OnLayout ignores
		/// the layout passes that run before then.
		/// </summary>
		protected bool initialized;
		protected Size initialSize;
		protected Rectangle initialRunBounds;
		protected Rectangle initialCloseBounds;
		
		//----------

		public FormResult()
		{
			InitializeComponent();

			listView.Columns.AddRange(Result.CreateColumns());
			ListViewUtil.ApplyColumnWidthes(listView, Settings.Get.ResultColumnWidthes);

			changeResultCommand = new ChangeResultCommand(this, false);
			openResultCommand = new OpenResultCommand(this, false);
			openFolderCommand = new OpenResultCommand(this, true);
			
			listView.MouseClick += new MouseEventHandler(changeResultCommand.MouseDownL);
			listView.MouseDoubleClick += new MouseEventHandler(openResultCommand.Click);
			OpenToolStripMenuItem.Click += new EventHandler(openResultCommand.Click);
			OpenFolderToolStripMenuItem.Click += new EventHandler(openFolderCommand.Click);
			
			FontUtil.ChangeFontUseAscent(this, FontPool.Get.GetFont(this.Font.SizeInPoints));
			
			// Captured after the font change, so OnLayout measures width changes from the form as
			// it stands here.
			initialSize = this.Size;
			initialRunBounds = buttonRun.Bounds;
			initialCloseBounds = buttonClose.Bounds;
			
			initialized = true;
			
			fullscreenManager = new FullscreenManager(this);
		}

		/// <summary>
		/// 静かに表示する。
		/// </summary>
		public void Show(Form form)
		{
			Rectangle parentBounds = form.Bounds;
			// Centers on the owner's bounds first; the stored window settings are restored after
			// that.
			this.Location = SizeUtil.Centering(parentBounds, Size);
			fullscreenManager.RestoreSettings(Settings.Get.ResultWindowSetting);

			UpdateTopMost();

			base.Show(form);
		}

		public void UpdateTopMost()
		{
			bool value = Settings.Get.ResultTopMost;
			// The global TopMost setting overrides the window's own choice: with TopMost on and
			// ResultTopMost off, the window is still kept in front.
			if (Settings.Get.TopMost)
			{
				value = true;
			}
			TopMost = value;
		}

		private void UpdateCtrl()
		{
			bool onlyUpdated = Settings.Get.ShowOnlyUpdatedResult;

			listView.BeginUpdate();
			try
			{
				if (task == null)
				{
					// With no task, the list is emptied by setting its size to zero; results keeps
					// its previous entries.
					listView.VirtualListSize = 0;
					return;
				}

				results.Clear();
				// Locks the same Results object that GenerateTask.PushResult locks while adding,
				// so the copy is not taken in the middle of an insert.
				lock  (task.Results)
				{
					foreach (Result r in task.Results)
					{
						if (!onlyUpdated || r.Updated)
						{
							results.Add(r);
						}
					}
				}

				// The title shows how many output files the task actually rewrote.
				Text = string.Format(Properties.Resources.StringMsgFinished, task.UpdateCount);

				// The virtual size must match results.Count, because RetrieveVirtualItem indexes
				// results directly.
				listView.VirtualListSize = results.Count;
			}
			finally
			{
				listView.EndUpdate();
			}
		}

		// 実行ボタンのエナ条件の更新。
		public void UpdateEnables(bool run)
		{
			// Disabled while a run is in progress (run true), enabled otherwise.
			buttonRun.Enabled = !run;
		}

		//--------
		// ウィンドウイベント

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);

			// まだ初期化してないのに呼ばれるなー・・・・
			if (!initialized)
			{
				return;
			}

			// dx is split between the two bottom buttons: widening by 100 makes a 135-wide Run 185
			// wide, moves Close from x 149 to 199 and widens it to 185; an odd dx loses one pixel
			// to integer division.
			int dx = Size.Width - initialSize.Width;

			buttonRun.Size = new Size(initialRunBounds.Width + dx / 2, initialRunBounds.Height);
			buttonClose.Bounds = new Rectangle(
				initialCloseBounds.X + dx / 2,
				buttonClose.Bounds.Y,
				initialCloseBounds.Width + dx / 2,
				initialCloseBounds.Height
			);
		}

		protected override void OnClosing (CancelEventArgs e)
		{
			ListViewUtil.StoreColumnWidthes(listView, Settings.Get.ResultColumnWidthes);
			fullscreenManager.StoreSettings(Settings.Get.ResultWindowSetting);

			// Cancelling and hiding keeps the form and its results for the next Show; Close_Click
			// also ends up here.
			e.Cancel = true;
			Hide();
		}

		//-----------
		// リストビューイベント

		private void listView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
		{
			int i = e.ItemIndex;
			// Indices outside the copied list get no item.
			if (i < 0 || i >= results.Count)
			{
				return;
			}
			e.Item = results[i].CreateListViewItem();
		}

		//-----------
		// コントロールイベント

		private void FormResult_Load(object sender, EventArgs e)
		{
		}

		private void OnlyUpdatedToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Toggling rebuilds from the current task, so the filter applies immediately.
			Settings.Get.ShowOnlyUpdatedResult = !Settings.Get.ShowOnlyUpdatedResult;
			UpdateCtrl();
		}

		private void TopMostToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Settings.Get.ResultTopMost = !Settings.Get.ResultTopMost;
			UpdateTopMost();
		}

		/// <summary>
		/// Runs through the owning FormMain's OK handler, so the form has to be shown with a
		/// FormMain as its owner.
		/// </summary>
		private void Run_Click(object sender, EventArgs e)
		{
			(Owner as FormMain).buttonOK_Click(sender, e);
		}

		private void Close_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
		{
			// Check marks are read from settings each time the menu opens rather than kept in sync
			// on click.
			OnlyUpdatedToolStripMenuItem.Checked = Settings.Get.ShowOnlyUpdatedResult;
			TopMostToolStripMenuItem.Checked = Settings.Get.ResultTopMost;
		}

		private void listView_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
			case Keys.Return:
				// Enter opens the selected result, the same action as a double click.
				openResultCommand.Do();
				break;
			}
		}

		private void listView_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				// Treating Return as an input key lets the list see it in KeyDown; otherwise the
				// form's AcceptButton, the close button, would take Enter.
				e.IsInputKey = true;
			}
		}
	}
}
