/*
 * Runs the registration dialog, where a user either signs in as a member or enters a product key.
 * The constructor reads the designer label texts as format strings and passes each through
 * StrUtil.CopyIf with the matching AppInfo text. Load reactivates any stored membership and then
 * refreshes every status area through UpdateRegistState. The three registration buttons run their
 * work through DlgUtil.UpdateData. A successful registration refreshes the status, shows a
 * FormRegistered confirmation and closes this dialog with OK.
 */
using System;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace BELLERO {


/// <summary>
/// FormRegist の概要の説明です。
/// </summary>
public class FormRegist : Form {

	//=========================================================================
	// コンストラクタ
	//=========================================================================

	public FormRegist() {
		//
		// Windows フォーム デザイナ サポートに必要です。
		//
		InitializeComponent();

		// The original caption is kept because UpdateRegistState swaps in a Close caption once
		// registered and needs this text to restore it otherwise.
		cancelBtnText   = buttonCancel.Text;
		// Each format must be read before the label is rewritten below: labelTitle and labelTrial0
		// are overwritten with formatted text a few lines later.
		titleFormat     = labelTitle.Text;
		StrUtil.CopyIf(ref titleFormat, AppInfo.TitleText);
		memberInfoFormat = labelMemberInfo.Text;
		StrUtil.CopyIf(ref memberInfoFormat, AppInfo.MemberInfoText);
		periodFormat    = labelTrial0.Text;
		StrUtil.CopyIf(ref periodFormat, AppInfo.PeriodText);
		expiredText     = Properties.Resources.StringRegistExpired;
		StrUtil.CopyIf(ref expiredText,  AppInfo.ExpiredText);
		remainFormat    = labelTrial2.Text;
		StrUtil.CopyIf(ref remainFormat, AppInfo.RemainText);

		// 会員専用バージョンの場合
		if (AppInfo.MemberLevel > 0) {
			// The title format's {0} receives the member level name.
			labelTitle.Text = string.Format(titleFormat, AppInfo.MemberLevelName);
		}
		// 期限付きバージョンの場合
		if (AppInfo.TestDays > 0) {
			// {0} receives the trial length, so with TestDays 30 the label shows the format filled
			// with 30.
			labelTrial0.Text =
				string.Format(periodFormat, AppInfo.TestDays);
		}

		// The pooled font is requested at the form's current point size.
		FontUtil.ChangeFontNoSize(this, FontPool.Get.GetFont(this.Font.SizeInPoints));
	}

	//=========================================================================
	// フィールド変数
	//=========================================================================

	#region member フィールド変数

	protected string titleFormat;
	protected string memberInfoFormat;
	protected string periodFormat;
	protected string remainFormat;
	/// <summary>
	/// Shown both when PeriodManager reports IsCrack and when no remaining time is left.
	/// </summary>
	protected string expiredText;
	protected string cancelBtnText;

	#endregion

	//=========================================================================
	// メソッド
	//=========================================================================

	private void UpdateRegistState() {
		// siginLevel is the signed-in member level, and membLevel is the level this build
		// requires. Comparing them decides whether the membership alone counts as registered.
		int    siginLevel = ActivateManager_Member.Get.Info.Level;
		int    membLevel  = AppInfo.MemberLevel;

		// Re-checking the membership only makes sense once signed in, so the button is enabled
		// only when IsSign is true.
		buttonUpdateMember.Enabled = ActivateManager_Member.Get.IsSign;

		// 会員情報欄
		if (siginLevel > 0) { // 登録済の場合
			// EndTime is converted to local time so the displayed expiry matches the user's clock.
			DateTime expire = ActivateManager_Member.Get.Info.EndTime.ToLocalTime();

			labelMemberInfo.Text = string.Format(memberInfoFormat,
				AppInfo.MemberLevelToString(siginLevel), expire.ToString());
		} else { // 未登録の場合
			labelMemberInfo.Text = Properties.Resources.StringRegistMemberInfoNone;
		}

		// 体験版情報欄
		string  remainText  = PeriodManager.Get.CalcRemainText();
		// Either a registered product key or a sign-in level at or above the required one counts
		// as registered. For example, level 2 against required 2 passes, but level 1 does not.
		// This test comes first, so a registered user never sees the expired text.
		if (RegistManager.Get.Registered || (siginLevel >= membLevel)) { // 登録済の場合
			labelTrial2.Text = Properties.Resources.StringRegistered;
		} else if (PeriodManager.Get.IsCrack) { // クラックされている場合
			labelTrial2.Text = expiredText;
		} else if (remainText == null) { // 既に期限切れの場合
			labelTrial2.Text = expiredText;
		} else { // 残り時間を表示する場合
			labelTrial2.Text = string.Format(
                remainFormat, remainText);
		}

		// 終了ボタンの文字があえて変わる場合がある
		if (RegistManager.Get.Registered || (siginLevel >= membLevel)) {
			buttonCancel.Text = Properties.Resources.StringClose;
		} else {
			buttonCancel.Text = cancelBtnText;
		}

		// 製品情報欄
		pictureBoxMember.Image  = ActivateManager_Member.Get.MemberMark;
		pictureBoxProduct.Image = RegistManager.Get.RegisteredMark;
	}

	private void RegistMember() {
		// A parameterless wrapper, so it fits the DlgUtil.UpdateDataImpl delegate used by the
		// button handler.
		_RegistMember(false);
	}

	private void UpdateMember() {
		_RegistMember(true);
	}

	/// <summary>
	/// reactivate true re-checks the stored membership, while false signs in with the typed
	/// username and password.
	/// </summary>
	private void _RegistMember(bool reactivate) {
		// 会員認証
		if (reactivate) {
			ActivateManager_Member.Get.LoadAndReactivate(this);
		} else {
			string  username	= DlgUtil.GetText(
				this.textBoxUsername, Properties.Resources.StringErrEmptyUsername, true);
			string  password	= DlgUtil.GetText(
				this.textBoxPassword, Properties.Resources.StringErrEmptyPassword, true);
			ActivateManager_Member.Get.Activate(this, username, password);
		}

		// The status is refreshed before the level check, so a sign-in that yields level 0 still
		// updates the labels while the dialog stays open.
		UpdateRegistState();

		int    siginLevel = ActivateManager_Member.Get.Info.Level;
		int    membLevel  = AppInfo.MemberLevel;

		// 会員の場合
		if (siginLevel > 0) {
			string	message;
			// There are three outcomes: full level, lower level with a registered product, or
			// lower level only. Each uses its own message resource.
			if (siginLevel >= membLevel) {
				message = Properties.Resources.StringMemberRegistered;
			} else if (RegistManager.Get.Registered) {
				message = Properties.Resources.StringMemberRegisteredLowButProduct;
			} else {
				message = Properties.Resources.StringMemberRegisteredLow;
			}
			FormRegistered  dlg = new FormRegistered();
			// {0} is the signed-in level as text and {1} is the required level name.
			dlg.Message = string.Format(message,
				AppInfo.MemberLevelToString(siginLevel), AppInfo.MemberLevelName);
			dlg.ShowDialog(this);

			// 会員登録が済んだら、ダイアログを閉じる。
			CloseDialog(DialogResult.OK);
		}
	}

	private void RegistProduct() {
		// Strips ASCII spaces, ideographic (full-width) spaces, tabs, CR and LF anywhere in the
		// key, so a pasted "ABCD EFGH" plus a line break becomes "ABCDEFGH".
		Regex   re  = new Regex(@"[ 　\t\r\n]");
		string  key = re.Replace(textBoxProductKey.Text, "");

		// エラーの場合...
		if (RegistManager.Get.SetPassword(key, this) == false) {
			// On a rejected key the exception names the key box, and nothing below runs: no
			// refresh, no confirmation and no close.
			throw new ControlException(this.textBoxProductKey,
				Properties.Resources.StringErrWrongProductKey);
		}

		UpdateRegistState();

		// OKの場合...
		// 登録ダイアログ
		FormRegistered  dlgDone = new FormRegistered();
		// No Message is set, so the confirmation keeps its designer text.
		dlgDone.ShowDialog(this);

		// 登録が済んだら、ダイアログを閉じる。
		CloseDialog(DialogResult.OK);
	}

	//=========================================================================
	// UI イベント通知
	//=========================================================================

	private void FormRegist_Load(object sender, EventArgs e) {
		if (AppInfo.FormIcon != null)
			this.Icon = AppInfo.FormIcon;

		// 会員認証
		ActivateManager_Member.Get.LoadAndReactivate(this);

		// サンドボックスモードなら（ローカルURL一時変更）
		if (ActivateManager_Member.Get.AdminInfo.SandBox) {
			// In sandbox mode the member-join link is rebuilt. UriUtil.FolderPath splits it into a
			// path and a file name, and the file name is appended back with a leading underscore.
			string  url;
			string  file;
			url = UriUtil.FolderPath(this.linkLabelMemberJoin.Text, out file);
			UriUtil.Append(ref url, "_" + file);
			this.linkLabelMemberJoin.Text = url;
		}
		this.linkLabelProductBuy.Text  = AppInfo.RegistUrl;

		// Runs after LoadAndReactivate so the labels reflect the membership just loaded.
		UpdateRegistState();
	}

	/// <summary>
	/// Hides Form.ShowDialog with new, so the ModalCounter reference is held only while the dialog
	/// is open. It is released even if showing throws. Calls made through a Form-typed reference
	/// bypass this counting.
	/// </summary>
	public new DialogResult ShowDialog() {
		using (new ReferenceCounter(ModalCounter.Get)) {
			return base.ShowDialog();
		}
	}

	public new DialogResult ShowDialog(IWin32Window owner) {
		using (new ReferenceCounter(ModalCounter.Get)) {
			return base.ShowDialog(owner);
		}
	}

	private void CloseDialog(DialogResult result) {
		this.DialogResult = result;
		this.Close();
	}

	/// <summary>
	/// Handlers can set Cancel to keep the dialog open when the cancel button is clicked.
	/// </summary>
	public event CancelEventHandler Skipping;

	private void buttonCancel_Click(object sender, EventArgs e) {
		if (Skipping != null) {
			CancelEventArgs eArg = new CancelEventArgs();
			Skipping(this, eArg);
			if (eArg.Cancel)
				return;
		}

		CloseDialog(DialogResult.Cancel);
	}

	private void LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
		ShellUtil.OpenUrl(this, sender as LinkLabel);
	}

	private void FormRegist_Shown(object sender, EventArgs e) {
		textBoxUsername.Focus();
	}

	private void buttonRegistMember_Click(object sender, EventArgs e) {
		// All three registration handlers go through DlgUtil.UpdateData, each with its own
		// parameterless worker.
		DlgUtil.UpdateData(this, new DlgUtil.UpdateDataImpl(RegistMember));
	}

	private void buttonUpdateMember_Click(object sender, EventArgs e) {
		DlgUtil.UpdateData(this, new DlgUtil.UpdateDataImpl(UpdateMember));
	}

	private void buttonRegistProduct_Click(object sender, EventArgs e) {
		DlgUtil.UpdateData(this, new DlgUtil.UpdateDataImpl(RegistProduct));
	}

	/// <summary>
	/// 使用されているリソースに後処理を実行します。
	/// </summary>
	protected override void Dispose(bool disposing) {
		if (disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Windows フォーム デザイナで生成されたコード
	/// <summary>
	/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
	/// コード エディタで変更しないでください。
	/// </summary>
	private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = 
				new System.ComponentModel.ComponentResourceManager(typeof(FormRegist));
			this.textBoxProductKey = new System.Windows.Forms.TextBox();
			this.buttonRegistProduct = new System.Windows.Forms.Button();
			this.groupBoxA = new System.Windows.Forms.GroupBox();
			this.labelMemberInfo = new System.Windows.Forms.Label();
			this.pictureBoxMember = new System.Windows.Forms.PictureBox();
			this.buttonUpdateMember = new System.Windows.Forms.Button();
			this.labelMember2 = new System.Windows.Forms.Label();
			this.buttonRegistMember = new System.Windows.Forms.Button();
			this.labelPassword = new System.Windows.Forms.Label();
			this.labelUsername = new System.Windows.Forms.Label();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.textBoxUsername = new System.Windows.Forms.TextBox();
			this.labelMember1 = new System.Windows.Forms.Label();
			this.labeMember0 = new System.Windows.Forms.Label();
			this.linkLabelMemberJoin = new System.Windows.Forms.LinkLabel();
			this.groupBoxB = new System.Windows.Forms.GroupBox();
			this.pictureBoxProduct = new System.Windows.Forms.PictureBox();
			this.label1Product1 = new System.Windows.Forms.Label();
			this.labelProduct0 = new System.Windows.Forms.Label();
			this.linkLabelProductBuy = new System.Windows.Forms.LinkLabel();
			this.labelProduct2 = new System.Windows.Forms.Label();
			this.groupBoxC = new System.Windows.Forms.GroupBox();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.labelTrial1 = new System.Windows.Forms.Label();
			this.labelTrial0 = new System.Windows.Forms.Label();
			this.labelTrial2 = new System.Windows.Forms.Label();
			this.labelTitle = new System.Windows.Forms.Label();
			this.groupBoxA.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMember)).BeginInit();
			this.groupBoxB.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxProduct)).BeginInit();
			this.groupBoxC.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBoxProductKey
			// 
			resources.ApplyResources(this.textBoxProductKey, "textBoxProductKey");
			this.textBoxProductKey.Name = "textBoxProductKey";
			// 
			// buttonRegistProduct
			// 
			resources.ApplyResources(this.buttonRegistProduct, "buttonRegistProduct");
			this.buttonRegistProduct.Name = "buttonRegistProduct";
			this.buttonRegistProduct.UseVisualStyleBackColor = true;
			this.buttonRegistProduct.Click += new System.EventHandler(this.buttonRegistProduct_Click);
			// 
			// groupBoxA
			// 
			this.groupBoxA.Controls.Add(this.labelMemberInfo);
			this.groupBoxA.Controls.Add(this.pictureBoxMember);
			this.groupBoxA.Controls.Add(this.buttonUpdateMember);
			this.groupBoxA.Controls.Add(this.labelMember2);
			this.groupBoxA.Controls.Add(this.buttonRegistMember);
			this.groupBoxA.Controls.Add(this.labelPassword);
			this.groupBoxA.Controls.Add(this.labelUsername);
			this.groupBoxA.Controls.Add(this.textBoxPassword);
			this.groupBoxA.Controls.Add(this.textBoxUsername);
			this.groupBoxA.Controls.Add(this.labelMember1);
			this.groupBoxA.Controls.Add(this.labeMember0);
			this.groupBoxA.Controls.Add(this.linkLabelMemberJoin);
			resources.ApplyResources(this.groupBoxA, "groupBoxA");
			this.groupBoxA.Name = "groupBoxA";
			this.groupBoxA.TabStop = false;
			// 
			// labelMemberInfo
			// 
			resources.ApplyResources(this.labelMemberInfo, "labelMemberInfo");
			this.labelMemberInfo.Name = "labelMemberInfo";
			// 
			// pictureBoxMember
			// 
			resources.ApplyResources(this.pictureBoxMember, "pictureBoxMember");
			this.pictureBoxMember.Name = "pictureBoxMember";
			this.pictureBoxMember.TabStop = false;
			// 
			// buttonUpdateMember
			// 
			resources.ApplyResources(this.buttonUpdateMember, "buttonUpdateMember");
			this.buttonUpdateMember.Name = "buttonUpdateMember";
			this.buttonUpdateMember.UseVisualStyleBackColor = true;
			this.buttonUpdateMember.Click += new System.EventHandler(this.buttonUpdateMember_Click);
			// 
			// labelMember2
			// 
			resources.ApplyResources(this.labelMember2, "labelMember2");
			this.labelMember2.Name = "labelMember2";
			// 
			// buttonRegistMember
			// 
			resources.ApplyResources(this.buttonRegistMember, "buttonRegistMember");
			this.buttonRegistMember.Name = "buttonRegistMember";
			this.buttonRegistMember.UseVisualStyleBackColor = true;
			this.buttonRegistMember.Click += new System.EventHandler(this.buttonRegistMember_Click);
			// 
			// labelPassword
			// 
			resources.ApplyResources(this.labelPassword, "labelPassword");
			this.labelPassword.Name = "labelPassword";
			// 
			// labelUsername
			// 
			resources.ApplyResources(this.labelUsername, "labelUsername");
			this.labelUsername.Name = "labelUsername";
			// 
			// textBoxPassword
			// 
			resources.ApplyResources(this.textBoxPassword, "textBoxPassword");
			this.textBoxPassword.Name = "textBoxPassword";
			// 
			// textBoxUsername
			// 
			resources.ApplyResources(this.textBoxUsername, "textBoxUsername");
			this.textBoxUsername.Name = "textBoxUsername";
			// 
			// labelMember1
			// 
			resources.ApplyResources(this.labelMember1, "labelMember1");
			this.labelMember1.Name = "labelMember1";
			// 
			// labeMember0
			// 
			resources.ApplyResources(this.labeMember0, "labeMember0");
			this.labeMember0.Name = "labeMember0";
			// 
			// linkLabelMemberJoin
			// 
			resources.ApplyResources(this.linkLabelMemberJoin, "linkLabelMemberJoin");
			this.linkLabelMemberJoin.Name = "linkLabelMemberJoin";
			this.linkLabelMemberJoin.TabStop = true;
			this.linkLabelMemberJoin.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkClicked);
			// 
			// groupBoxB
			// 
			this.groupBoxB.Controls.Add(this.pictureBoxProduct);
			this.groupBoxB.Controls.Add(this.label1Product1);
			this.groupBoxB.Controls.Add(this.labelProduct0);
			this.groupBoxB.Controls.Add(this.linkLabelProductBuy);
			this.groupBoxB.Controls.Add(this.labelProduct2);
			this.groupBoxB.Controls.Add(this.textBoxProductKey);
			this.groupBoxB.Controls.Add(this.buttonRegistProduct);
			resources.ApplyResources(this.groupBoxB, "groupBoxB");
			this.groupBoxB.Name = "groupBoxB";
			this.groupBoxB.TabStop = false;
			// 
			// pictureBoxProduct
			// 
			resources.ApplyResources(this.pictureBoxProduct, "pictureBoxProduct");
			this.pictureBoxProduct.Name = "pictureBoxProduct";
			this.pictureBoxProduct.TabStop = false;
			// 
			// label1Product1
			// 
			resources.ApplyResources(this.label1Product1, "label1Product1");
			this.label1Product1.Name = "label1Product1";
			// 
			// labelProduct0
			// 
			resources.ApplyResources(this.labelProduct0, "labelProduct0");
			this.labelProduct0.Name = "labelProduct0";
			// 
			// linkLabelProductBuy
			// 
			resources.ApplyResources(this.linkLabelProductBuy, "linkLabelProductBuy");
			this.linkLabelProductBuy.Name = "linkLabelProductBuy";
			this.linkLabelProductBuy.TabStop = true;
			this.linkLabelProductBuy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkClicked);
			// 
			// labelProduct2
			// 
			resources.ApplyResources(this.labelProduct2, "labelProduct2");
			this.labelProduct2.Name = "labelProduct2";
			// 
			// groupBoxC
			// 
			this.groupBoxC.Controls.Add(this.buttonCancel);
			this.groupBoxC.Controls.Add(this.labelTrial1);
			this.groupBoxC.Controls.Add(this.labelTrial0);
			this.groupBoxC.Controls.Add(this.labelTrial2);
			resources.ApplyResources(this.groupBoxC, "groupBoxC");
			this.groupBoxC.Name = "groupBoxC";
			this.groupBoxC.TabStop = false;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// labelTrial1
			// 
			resources.ApplyResources(this.labelTrial1, "labelTrial1");
			this.labelTrial1.Name = "labelTrial1";
			// 
			// labelTrial0
			// 
			resources.ApplyResources(this.labelTrial0, "labelTrial0");
			this.labelTrial0.Name = "labelTrial0";
			// 
			// labelTrial2
			// 
			resources.ApplyResources(this.labelTrial2, "labelTrial2");
			this.labelTrial2.Name = "labelTrial2";
			// 
			// labelTitle
			// 
			resources.ApplyResources(this.labelTitle, "labelTitle");
			this.labelTitle.Name = "labelTitle";
			// 
			// FormRegist
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.groupBoxC);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.groupBoxB);
			this.Controls.Add(this.groupBoxA);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormRegist";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.FormRegist_Load);
			this.Shown += new System.EventHandler(this.FormRegist_Shown);
			this.groupBoxA.ResumeLayout(false);
			this.groupBoxA.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMember)).EndInit();
			this.groupBoxB.ResumeLayout(false);
			this.groupBoxB.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxProduct)).EndInit();
			this.groupBoxC.ResumeLayout(false);
			this.groupBoxC.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

	}
	#endregion

	private IContainer components;
	private TextBox textBoxProductKey;
	private Button buttonRegistProduct;
	/// <summary>
	/// groupBoxA holds the member sign-in controls, groupBoxB the product key controls, and
	/// groupBoxC the trial labels and the cancel button.
	/// </summary>
	private GroupBox groupBoxA;
	private GroupBox groupBoxB;
	private Label labeMember0;
	private LinkLabel linkLabelMemberJoin;
	private Label labelProduct2;
	private GroupBox groupBoxC;
	private Label labelTrial1;
	private Label labelTrial0;
	private Label labelTrial2;
	private Label labelTitle;
	private Button buttonCancel;
	private TextBox textBoxUsername;
	private Label labelMember1;
	private Button buttonUpdateMember;
	private Label labelMember2;
	private Button buttonRegistMember;
	private Label labelPassword;
	private Label labelUsername;
	private TextBox textBoxPassword;
	private Label label1Product1;
	private Label labelProduct0;
	private LinkLabel linkLabelProductBuy;
	private PictureBox pictureBoxMember;
	private PictureBox pictureBoxProduct;
	private Label labelMemberInfo;

}
}
