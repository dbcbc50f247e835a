namespace HTMLGenerator
{
	partial class FormMain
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
			this.labelTemplate = new System.Windows.Forms.Label();
			this.checkBoxUseTemplate = new System.Windows.Forms.CheckBox();
			this.comboBoxTemplateCodePage = new System.Windows.Forms.ComboBox();
			this.comboBoxTemplate = new System.Windows.Forms.ComboBox();
			this.buttonTemplate = new System.Windows.Forms.Button();
			this.labelIndexTemplate = new System.Windows.Forms.Label();
			this.checkBoxUseIndex = new System.Windows.Forms.CheckBox();
			this.comboBoxIndexTemplateCodePage = new System.Windows.Forms.ComboBox();
			this.comboBoxIndexTemplate = new System.Windows.Forms.ComboBox();
			this.buttonIndexTemplate = new System.Windows.Forms.Button();
			this.labelIndexFname = new System.Windows.Forms.Label();
			this.comboBoxIndexFname = new System.Windows.Forms.ComboBox();
			this.checkBoxUseFirstRowAsIndex = new System.Windows.Forms.CheckBox();
			this.labelData = new System.Windows.Forms.Label();
			this.comboBoxDataCodePage = new System.Windows.Forms.ComboBox();
			this.comboBoxData = new System.Windows.Forms.ComboBox();
			this.buttonData = new System.Windows.Forms.Button();
			this.labelSave = new System.Windows.Forms.Label();
			this.comboBoxSave = new System.Windows.Forms.ComboBox();
			this.buttonSave = new System.Windows.Forms.Button();
			this.labelFnameCol = new System.Windows.Forms.Label();
			this.numericUpDownFnameCol = new System.Windows.Forms.NumericUpDown();
			this.labelFnamePostfix = new System.Windows.Forms.Label();
			this.comboBoxFnamePostfix = new System.Windows.Forms.ComboBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.OpenSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SaveSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparatorMru = new System.Windows.Forms.ToolStripSeparator();
			this.ExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.optionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.TopMostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.UseLocalBrowserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.RegistToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.HomepageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.timer = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFnameCol)).BeginInit();
			this.menuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelTemplate
			// 
			this.labelTemplate.AutoSize = true;
			this.labelTemplate.Location = new System.Drawing.Point(8, 32);
			this.labelTemplate.Name = "labelTemplate";
			this.labelTemplate.TabIndex = 0;
			this.labelTemplate.Text = "テンプレート(&T)";
			// 
			// checkBoxUseTemplate
			// 
			this.checkBoxUseTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.checkBoxUseTemplate.AutoSize = true;
			this.checkBoxUseTemplate.Location = new System.Drawing.Point(250, 30);
			this.checkBoxUseTemplate.Name = "checkBoxUseTemplate";
			this.checkBoxUseTemplate.TabIndex = 1;
			this.checkBoxUseTemplate.Text = "使用する";
			this.checkBoxUseTemplate.UseVisualStyleBackColor = true;
			this.checkBoxUseTemplate.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			// 
			// comboBoxTemplateCodePage
			// 
			this.comboBoxTemplateCodePage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxTemplateCodePage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTemplateCodePage.FormattingEnabled = true;
			this.comboBoxTemplateCodePage.Location = new System.Drawing.Point(380, 28);
			this.comboBoxTemplateCodePage.Name = "comboBoxTemplateCodePage";
			this.comboBoxTemplateCodePage.Size = new System.Drawing.Size(92, 20);
			this.comboBoxTemplateCodePage.TabIndex = 2;
			// 
			// comboBoxTemplate
			// 
			this.comboBoxTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxTemplate.FormattingEnabled = true;
			this.comboBoxTemplate.Location = new System.Drawing.Point(8, 50);
			this.comboBoxTemplate.Name = "comboBoxTemplate";
			this.comboBoxTemplate.Size = new System.Drawing.Size(432, 20);
			this.comboBoxTemplate.TabIndex = 3;
			// 
			// buttonTemplate
			// 
			this.buttonTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonTemplate.Location = new System.Drawing.Point(444, 49);
			this.buttonTemplate.Name = "buttonTemplate";
			this.buttonTemplate.Size = new System.Drawing.Size(28, 22);
			this.buttonTemplate.TabIndex = 4;
			this.buttonTemplate.Text = "...";
			this.buttonTemplate.UseVisualStyleBackColor = true;
			this.buttonTemplate.Click += new System.EventHandler(this.buttonTemplate_Click);
			// 
			// labelIndexTemplate
			// 
			this.labelIndexTemplate.AutoSize = true;
			this.labelIndexTemplate.Location = new System.Drawing.Point(8, 82);
			this.labelIndexTemplate.Name = "labelIndexTemplate";
			this.labelIndexTemplate.TabIndex = 5;
			this.labelIndexTemplate.Text = "インデックステンプレート(&I)";
			// 
			// checkBoxUseIndex
			// 
			this.checkBoxUseIndex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.checkBoxUseIndex.AutoSize = true;
			this.checkBoxUseIndex.Location = new System.Drawing.Point(250, 80);
			this.checkBoxUseIndex.Name = "checkBoxUseIndex";
			this.checkBoxUseIndex.TabIndex = 6;
			this.checkBoxUseIndex.Text = "使用する";
			this.checkBoxUseIndex.UseVisualStyleBackColor = true;
			this.checkBoxUseIndex.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			// 
			// comboBoxIndexTemplateCodePage
			// 
			this.comboBoxIndexTemplateCodePage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxIndexTemplateCodePage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxIndexTemplateCodePage.FormattingEnabled = true;
			this.comboBoxIndexTemplateCodePage.Location = new System.Drawing.Point(380, 78);
			this.comboBoxIndexTemplateCodePage.Name = "comboBoxIndexTemplateCodePage";
			this.comboBoxIndexTemplateCodePage.Size = new System.Drawing.Size(92, 20);
			this.comboBoxIndexTemplateCodePage.TabIndex = 7;
			// 
			// comboBoxIndexTemplate
			// 
			this.comboBoxIndexTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxIndexTemplate.FormattingEnabled = true;
			this.comboBoxIndexTemplate.Location = new System.Drawing.Point(8, 100);
			this.comboBoxIndexTemplate.Name = "comboBoxIndexTemplate";
			this.comboBoxIndexTemplate.Size = new System.Drawing.Size(432, 20);
			this.comboBoxIndexTemplate.TabIndex = 8;
			// 
			// buttonIndexTemplate
			// 
			this.buttonIndexTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonIndexTemplate.Location = new System.Drawing.Point(444, 99);
			this.buttonIndexTemplate.Name = "buttonIndexTemplate";
			this.buttonIndexTemplate.Size = new System.Drawing.Size(28, 22);
			this.buttonIndexTemplate.TabIndex = 9;
			this.buttonIndexTemplate.Text = "...";
			this.buttonIndexTemplate.UseVisualStyleBackColor = true;
			this.buttonIndexTemplate.Click += new System.EventHandler(this.buttonIndexTemplate_Click);
			// 
			// labelIndexFname
			// 
			this.labelIndexFname.AutoSize = true;
			this.labelIndexFname.Location = new System.Drawing.Point(24, 129);
			this.labelIndexFname.Name = "labelIndexFname";
			this.labelIndexFname.TabIndex = 10;
			this.labelIndexFname.Text = "インデックスファイル名";
			// 
			// comboBoxIndexFname
			// 
			this.comboBoxIndexFname.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
			this.comboBoxIndexFname.FormattingEnabled = true;
			this.comboBoxIndexFname.Location = new System.Drawing.Point(160, 126);
			this.comboBoxIndexFname.Name = "comboBoxIndexFname";
			this.comboBoxIndexFname.Size = new System.Drawing.Size(140, 20);
			this.comboBoxIndexFname.TabIndex = 11;
			// 
			// checkBoxUseFirstRowAsIndex
			// 
			this.checkBoxUseFirstRowAsIndex.AutoSize = true;
			this.checkBoxUseFirstRowAsIndex.Location = new System.Drawing.Point(310, 128);
			this.checkBoxUseFirstRowAsIndex.Name = "checkBoxUseFirstRowAsIndex";
			this.checkBoxUseFirstRowAsIndex.TabIndex = 12;
			this.checkBoxUseFirstRowAsIndex.Text = "先頭行をインデックスに使う";
			this.checkBoxUseFirstRowAsIndex.UseVisualStyleBackColor = true;
			this.checkBoxUseFirstRowAsIndex.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			// 
			// labelData
			// 
			this.labelData.AutoSize = true;
			this.labelData.Location = new System.Drawing.Point(8, 158);
			this.labelData.Name = "labelData";
			this.labelData.TabIndex = 13;
			this.labelData.Text = "データファイル(&D)";
			// 
			// comboBoxDataCodePage
			// 
			this.comboBoxDataCodePage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxDataCodePage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDataCodePage.FormattingEnabled = true;
			this.comboBoxDataCodePage.Location = new System.Drawing.Point(380, 154);
			this.comboBoxDataCodePage.Name = "comboBoxDataCodePage";
			this.comboBoxDataCodePage.Size = new System.Drawing.Size(92, 20);
			this.comboBoxDataCodePage.TabIndex = 14;
			// 
			// comboBoxData
			// 
			this.comboBoxData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxData.FormattingEnabled = true;
			this.comboBoxData.Location = new System.Drawing.Point(8, 176);
			this.comboBoxData.Name = "comboBoxData";
			this.comboBoxData.Size = new System.Drawing.Size(432, 20);
			this.comboBoxData.TabIndex = 15;
			// 
			// buttonData
			// 
			this.buttonData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonData.Location = new System.Drawing.Point(444, 175);
			this.buttonData.Name = "buttonData";
			this.buttonData.Size = new System.Drawing.Size(28, 22);
			this.buttonData.TabIndex = 16;
			this.buttonData.Text = "...";
			this.buttonData.UseVisualStyleBackColor = true;
			this.buttonData.Click += new System.EventHandler(this.buttonData_Click);
			// 
			// labelSave
			// 
			this.labelSave.AutoSize = true;
			this.labelSave.Location = new System.Drawing.Point(8, 208);
			this.labelSave.Name = "labelSave";
			this.labelSave.TabIndex = 17;
			this.labelSave.Text = "保存先フォルダ(&S)";
			// 
			// comboBoxSave
			// 
			this.comboBoxSave.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxSave.FormattingEnabled = true;
			this.comboBoxSave.Location = new System.Drawing.Point(8, 226);
			this.comboBoxSave.Name = "comboBoxSave";
			this.comboBoxSave.Size = new System.Drawing.Size(432, 20);
			this.comboBoxSave.TabIndex = 18;
			// 
			// buttonSave
			// 
			this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSave.Location = new System.Drawing.Point(444, 225);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(28, 22);
			this.buttonSave.TabIndex = 19;
			this.buttonSave.Text = "...";
			this.buttonSave.UseVisualStyleBackColor = true;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// labelFnameCol
			// 
			this.labelFnameCol.AutoSize = true;
			this.labelFnameCol.Location = new System.Drawing.Point(8, 261);
			this.labelFnameCol.Name = "labelFnameCol";
			this.labelFnameCol.TabIndex = 20;
			this.labelFnameCol.Text = "ファイル名の列(&C)";
			// 
			// numericUpDownFnameCol
			// 
			this.numericUpDownFnameCol.Location = new System.Drawing.Point(120, 258);
			this.numericUpDownFnameCol.Maximum = new decimal(new int[] {
			999,
			0,
			0,
			0});
			this.numericUpDownFnameCol.Name = "numericUpDownFnameCol";
			this.numericUpDownFnameCol.Size = new System.Drawing.Size(60, 19);
			this.numericUpDownFnameCol.TabIndex = 21;
			// 
			// labelFnamePostfix
			// 
			this.labelFnamePostfix.AutoSize = true;
			this.labelFnamePostfix.Location = new System.Drawing.Point(200, 261);
			this.labelFnamePostfix.Name = "labelFnamePostfix";
			this.labelFnamePostfix.TabIndex = 22;
			this.labelFnamePostfix.Text = "拡張子(&E)";
			// 
			// comboBoxFnamePostfix
			// 
			this.comboBoxFnamePostfix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
			this.comboBoxFnamePostfix.FormattingEnabled = true;
			this.comboBoxFnamePostfix.Location = new System.Drawing.Point(270, 258);
			this.comboBoxFnamePostfix.Name = "comboBoxFnamePostfix";
			this.comboBoxFnamePostfix.Size = new System.Drawing.Size(90, 20);
			this.comboBoxFnamePostfix.TabIndex = 23;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Location = new System.Drawing.Point(352, 294);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(120, 25);
			this.buttonOK.TabIndex = 24;
			this.buttonOK.Text = "実行";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// menuStrip
			// 
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.fileToolStripMenuItem,
			this.optionToolStripMenuItem,
			this.helpToolStripMenuItem});
			this.menuStrip.Location = new System.Drawing.Point(0, 0);
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.Size = new System.Drawing.Size(480, 24);
			this.menuStrip.TabIndex = 25;
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.OpenSettingToolStripMenuItem,
			this.SaveSettingToolStripMenuItem,
			this.toolStripSeparator1,
			this.toolStripSeparatorMru,
			this.ExitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Text = "ファイル(&F)";
			// 
			// OpenSettingToolStripMenuItem
			// 
			this.OpenSettingToolStripMenuItem.Name = "OpenSettingToolStripMenuItem";
			this.OpenSettingToolStripMenuItem.Text = "設定ファイルを開く(&O)...";
			this.OpenSettingToolStripMenuItem.Click += new System.EventHandler(this.OpenSettingToolStripMenuItem_Click);
			// 
			// SaveSettingToolStripMenuItem
			// 
			this.SaveSettingToolStripMenuItem.Name = "SaveSettingToolStripMenuItem";
			this.SaveSettingToolStripMenuItem.Text = "設定ファイルを保存(&S)...";
			this.SaveSettingToolStripMenuItem.Click += new System.EventHandler(this.SaveSettingToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// toolStripSeparatorMru
			// 
			this.toolStripSeparatorMru.Name = "toolStripSeparatorMru";
			// 
			// ExitToolStripMenuItem
			// 
			this.ExitToolStripMenuItem.Name = "ExitToolStripMenuItem";
			this.ExitToolStripMenuItem.Text = "終了(&X)";
			this.ExitToolStripMenuItem.Click += new System.EventHandler(this.ExitToolStripMenuItem_Click);
			// 
			// optionToolStripMenuItem
			// 
			this.optionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.TopMostToolStripMenuItem,
			this.UseLocalBrowserToolStripMenuItem});
			this.optionToolStripMenuItem.Name = "optionToolStripMenuItem";
			this.optionToolStripMenuItem.Text = "オプション(&O)";
			this.optionToolStripMenuItem.DropDownOpening += new System.EventHandler(this.optionToolStripMenuItem_DropDownOpening);
			// 
			// TopMostToolStripMenuItem
			// 
			this.TopMostToolStripMenuItem.Name = "TopMostToolStripMenuItem";
			this.TopMostToolStripMenuItem.Text = "常に手前に表示(&T)";
			this.TopMostToolStripMenuItem.Click += new System.EventHandler(this.TopMostToolStripMenuItem_Click);
			// 
			// UseLocalBrowserToolStripMenuItem
			// 
			this.UseLocalBrowserToolStripMenuItem.Name = "UseLocalBrowserToolStripMenuItem";
			this.UseLocalBrowserToolStripMenuItem.Text = "ローカルブラウザを使う(&L)";
			this.UseLocalBrowserToolStripMenuItem.Click += new System.EventHandler(this.UseLocalBrowserToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.RegistToolStripMenuItem,
			this.HomepageToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Text = "ヘルプ(&H)";
			// 
			// RegistToolStripMenuItem
			// 
			this.RegistToolStripMenuItem.Name = "RegistToolStripMenuItem";
			this.RegistToolStripMenuItem.Text = "登録(&R)...";
			this.RegistToolStripMenuItem.Click += new System.EventHandler(this.RegistToolStripMenuItem_Click);
			// 
			// HomepageToolStripMenuItem
			// 
			this.HomepageToolStripMenuItem.Name = "HomepageToolStripMenuItem";
			this.HomepageToolStripMenuItem.Text = "ホームページ(&H)";
			this.HomepageToolStripMenuItem.Click += new System.EventHandler(this.HomepageToolStripMenuItem_Click);
			// 
			// timer
			// 
			this.timer.Interval = 100;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// FormMain
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(480, 327);
			this.Controls.Add(this.labelTemplate);
			this.Controls.Add(this.checkBoxUseTemplate);
			this.Controls.Add(this.comboBoxTemplateCodePage);
			this.Controls.Add(this.comboBoxTemplate);
			this.Controls.Add(this.buttonTemplate);
			this.Controls.Add(this.labelIndexTemplate);
			this.Controls.Add(this.checkBoxUseIndex);
			this.Controls.Add(this.comboBoxIndexTemplateCodePage);
			this.Controls.Add(this.comboBoxIndexTemplate);
			this.Controls.Add(this.buttonIndexTemplate);
			this.Controls.Add(this.labelIndexFname);
			this.Controls.Add(this.comboBoxIndexFname);
			this.Controls.Add(this.checkBoxUseFirstRowAsIndex);
			this.Controls.Add(this.labelData);
			this.Controls.Add(this.comboBoxDataCodePage);
			this.Controls.Add(this.comboBoxData);
			this.Controls.Add(this.buttonData);
			this.Controls.Add(this.labelSave);
			this.Controls.Add(this.comboBoxSave);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.labelFnameCol);
			this.Controls.Add(this.numericUpDownFnameCol);
			this.Controls.Add(this.labelFnamePostfix);
			this.Controls.Add(this.comboBoxFnamePostfix);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.menuStrip);
			this.MainMenuStrip = this.menuStrip;
			this.MinimumSize = new System.Drawing.Size(400, 367);
			this.Name = "FormMain";
			this.Text = "HTMLGenerator";
			this.Load += new System.EventHandler(this.FormMain_Load);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFnameCol)).EndInit();
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.Windows.Forms.Label labelTemplate;
		private System.Windows.Forms.CheckBox checkBoxUseTemplate;
		private System.Windows.Forms.ComboBox comboBoxTemplateCodePage;
		private System.Windows.Forms.ComboBox comboBoxTemplate;
		private System.Windows.Forms.Button buttonTemplate;
		private System.Windows.Forms.Label labelIndexTemplate;
		private System.Windows.Forms.CheckBox checkBoxUseIndex;
		private System.Windows.Forms.ComboBox comboBoxIndexTemplateCodePage;
		private System.Windows.Forms.ComboBox comboBoxIndexTemplate;
		private System.Windows.Forms.Button buttonIndexTemplate;
		private System.Windows.Forms.Label labelIndexFname;
		private System.Windows.Forms.ComboBox comboBoxIndexFname;
		private System.Windows.Forms.CheckBox checkBoxUseFirstRowAsIndex;
		private System.Windows.Forms.Label labelData;
		private System.Windows.Forms.ComboBox comboBoxDataCodePage;
		private System.Windows.Forms.ComboBox comboBoxData;
		private System.Windows.Forms.Button buttonData;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.ComboBox comboBoxSave;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Label labelFnameCol;
		private System.Windows.Forms.NumericUpDown numericUpDownFnameCol;
		private System.Windows.Forms.Label labelFnamePostfix;
		private System.Windows.Forms.ComboBox comboBoxFnamePostfix;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.MenuStrip menuStrip;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem OpenSettingToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem SaveSettingToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparatorMru;
		private System.Windows.Forms.ToolStripMenuItem ExitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem optionToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem TopMostToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem UseLocalBrowserToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem RegistToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem HomepageToolStripMenuItem;
		private System.Windows.Forms.Timer timer;
	}
}
