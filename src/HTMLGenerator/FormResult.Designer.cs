namespace HTMLGenerator
{
	partial class FormResult
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormResult));
			this.listView = new System.Windows.Forms.ListView();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.OpenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.OpenFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.OnlyUpdatedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.TopMostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.buttonClose = new System.Windows.Forms.Button();
			this.buttonRun = new System.Windows.Forms.Button();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.contextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// listView
			// 
			this.listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listView.ContextMenuStrip = this.contextMenuStrip;
			this.listView.FullRowSelect = true;
			this.listView.HideSelection = false;
			this.listView.Location = new System.Drawing.Point(8, 8);
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size(276, 196);
			this.listView.TabIndex = 0;
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.View = System.Windows.Forms.View.Details;
			this.listView.VirtualMode = true;
			this.listView.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.listView_RetrieveVirtualItem);
			this.listView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView_KeyDown);
			this.listView.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.listView_PreviewKeyDown);
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.OpenToolStripMenuItem,
			this.OpenFolderToolStripMenuItem,
			this.toolStripSeparator1,
			this.OnlyUpdatedToolStripMenuItem,
			this.TopMostToolStripMenuItem});
			this.contextMenuStrip.Name = "contextMenuStrip";
			this.contextMenuStrip.Size = new System.Drawing.Size(201, 98);
			this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
			// 
			// OpenToolStripMenuItem
			// 
			this.OpenToolStripMenuItem.Name = "OpenToolStripMenuItem";
			this.OpenToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
			this.OpenToolStripMenuItem.Text = "開く(&O)";
			// 
			// OpenFolderToolStripMenuItem
			// 
			this.OpenFolderToolStripMenuItem.Name = "OpenFolderToolStripMenuItem";
			this.OpenFolderToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
			this.OpenFolderToolStripMenuItem.Text = "フォルダを開く(&F)";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(197, 6);
			// 
			// OnlyUpdatedToolStripMenuItem
			// 
			this.OnlyUpdatedToolStripMenuItem.Name = "OnlyUpdatedToolStripMenuItem";
			this.OnlyUpdatedToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
			this.OnlyUpdatedToolStripMenuItem.Text = "更新されたファイルのみ(&U)";
			this.OnlyUpdatedToolStripMenuItem.Click += new System.EventHandler(this.OnlyUpdatedToolStripMenuItem_Click);
			// 
			// TopMostToolStripMenuItem
			// 
			this.TopMostToolStripMenuItem.Name = "TopMostToolStripMenuItem";
			this.TopMostToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
			this.TopMostToolStripMenuItem.Text = "常に手前に表示(&T)";
			this.TopMostToolStripMenuItem.Click += new System.EventHandler(this.TopMostToolStripMenuItem_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(149, 210);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(135, 25);
			this.buttonClose.TabIndex = 2;
			this.buttonClose.Text = "閉じる";
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.Close_Click);
			// 
			// buttonRun
			// 
			this.buttonRun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonRun.Location = new System.Drawing.Point(8, 210);
			this.buttonRun.Name = "buttonRun";
			this.buttonRun.Size = new System.Drawing.Size(135, 25);
			this.buttonRun.TabIndex = 1;
			this.buttonRun.Text = "実行";
			this.buttonRun.UseVisualStyleBackColor = true;
			this.buttonRun.Click += new System.EventHandler(this.Run_Click);
			// 
			// progressBar
			// 
			this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.progressBar.Location = new System.Drawing.Point(8, 241);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(276, 10);
			this.progressBar.TabIndex = 3;
			// 
			// FormResult
			// 
			this.AcceptButton = this.buttonClose;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(292, 259);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.listView);
			this.Controls.Add(this.buttonRun);
			this.Controls.Add(this.buttonClose);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormResult";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "結果";
			this.Load += new System.EventHandler(this.FormResult_Load);
			this.contextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.ListView listView;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem OnlyUpdatedToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem TopMostToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem OpenToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem OpenFolderToolStripMenuItem;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Button buttonRun;
		private System.Windows.Forms.ProgressBar progressBar;
	}
}
