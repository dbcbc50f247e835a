/*
 * Shows a registration confirmation with an image and a message. A caller may set Message before
 * ShowDialog. The constructor records labelMessage's size after the font change, and Load then
 * replaces the text and grows the form by any increase in the label's height. Showing is counted
 * through ModalCounter in the same way as FormRegist.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BELLERO {


/// <summary>
/// FormRegistered の概要の説明です。
/// </summary>
public class FormRegistered : Form {

	/// <summary>
	/// 必要なデザイナ変数です。
	/// </summary>
	private System.ComponentModel.IContainer components;

	//=========================================================================
	// コンストラクタ
	//=========================================================================

	public FormRegistered() {
		//
		// Windows フォーム デザイナ サポートに必要です。
		//
		InitializeComponent();

		// The font is changed before orgSize is captured, so the baseline height already reflects
		// the new font.
		BELLERO.FontUtil.ChangeFontUseAscent(this, FontPool.Get.GetFont(this.Font.SizeInPoints));

        // labelMessageの高さの差分を、フォーム全体にも適用させます。
		this.orgSize = labelMessage.Size;
	}

	//=========================================================================
	// フィールド変数
	//=========================================================================

	#region member フィールド変数
	public Size orgSize;
	/// <summary>
	/// When left null, the label keeps its designer text and the form keeps its height.
	/// </summary>
	public string Message;

	#endregion

	//=========================================================================
	// メソッド
	//=========================================================================

	new public DialogResult ShowDialog() {
		// Holds a ModalCounter reference for the lifetime of the modal loop. As with any new
		// method, it applies only when called through a FormRegistered reference.
		using (new ReferenceCounter(ModalCounter.Get)) {
			return base.ShowDialog();
		}
	}

	new public DialogResult ShowDialog(IWin32Window owner) {
		using (new ReferenceCounter(ModalCounter.Get)) {
			return base.ShowDialog(owner);
		}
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

	//=========================================================================
	// UI イベント通知
	//=========================================================================

	private void FormRegistered_Load(object sender, EventArgs e) {
		if (AppInfo.FormIcon != null)
			this.Icon  = AppInfo.FormIcon;

		// An image configured in AppInfo replaces the designer image.
		if (AppInfo.RegisteredImage != null)
			this.pictureBox.Image  = AppInfo.RegisteredImage;

		if (Message != null) {
			labelMessage.Text = Message;
			Size    newSize = labelMessage.Size;
			// The form only grows, never shrinks. For example, a label that goes from 40 to 64
			// pixels high adds 24 to the form, while a shorter label leaves it unchanged.
			int     diff    = newSize.Height - orgSize.Height; 
			if (diff > 0)
				this.Height += diff;
		}
	}

	/// <summary>
	/// buttonOk carries DialogResult.Cancel, so ShowDialog returns Cancel after this close.
	/// </summary>
	private void buttonOk_Click(object sender, System.EventArgs e) {
		this.Close();
	}

	#region Windows フォーム デザイナで生成されたコード
	/// <summary>
	/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
	/// コード エディタで変更しないでください。
	/// </summary>
	private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = 
				new System.ComponentModel.ComponentResourceManager(typeof(FormRegistered));
			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.labelMessage = new System.Windows.Forms.Label();
			this.buttonOk = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox
			// 
			resources.ApplyResources(this.pictureBox, "pictureBox");
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.TabStop = false;
			// 
			// labelMessage
			// 
			resources.ApplyResources(this.labelMessage, "labelMessage");
			this.labelMessage.Name = "labelMessage";
			// 
			// buttonOk
			// 
			resources.ApplyResources(this.buttonOk, "buttonOk");
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// FormRegistered
			// 
			resources.ApplyResources(this, "$this");
			this.AcceptButton = this.buttonOk;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonOk;
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.pictureBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormRegistered";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.FormRegistered_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

	}
	#endregion

	private System.Windows.Forms.PictureBox pictureBox;
	private System.Windows.Forms.Label labelMessage;
	private System.Windows.Forms.Button buttonOk;
}}
